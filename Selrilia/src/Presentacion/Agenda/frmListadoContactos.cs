/*
 * Shows a modal dialog for picking a contact from the agenda. The constructor builds the controls
 * in code and puts the received contact's name in the search box. The Load event runs the same
 * search as the Buscar button, so the grid is filled when the form opens. Each search replaces
 * contactos and rebinds the grid to it. Accepting copies the selected row from that collection
 * into dato and closes with OK.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Agenda
{
    /// <summary>
    /// Agenda de contactos para elegir un origen o un destino. Busca por el nombre del contacto
    /// recibido; al aceptar deja el elegido en dato.
    /// </summary>
    public class frmListadoContactos : Form
    {
        /// <summary>
        /// Set only when the user accepts with a row selected; Cancel closes without touching it.
        /// </summary>
        public Contacto dato;
        private ObservableCollection<Contacto> contactos;
        private TextBox txbNombre = new TextBox();
        private DataGridView grid = new DataGridView();
        private Button btnBuscar = new Button(), btnAceptar = new Button(), btnCancelar = new Button();

        /// <summary>
        /// contacto must not be null, because its Nombre fills the search box.
        /// </summary>
        public frmListadoContactos(Contacto contacto)
        {
            Text = "Agenda";
            ClientSize = new Size(520, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Nombre", Location = new Point(10, 13), AutoSize = true });
            txbNombre.Bounds = new Rectangle(70, 10, 340, 22);
            txbNombre.Text = contacto.Nombre;
            btnBuscar.Text = "Buscar";
            btnBuscar.Bounds = new Rectangle(420, 9, 90, 24);
            btnBuscar.Click += new EventHandler(btnBuscar_Click);
            grid.Bounds = new Rectangle(10, 40, 500, 245);
            // With generated columns off, only these four columns show, each bound to the contact
            // property named in its DataPropertyName.
            grid.AutoGenerateColumns = false;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.RowHeadersVisible = grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            string[] columnas = { "Nombre", "DNI", "Ciudad", "Cites" };
            foreach (string columna in columnas)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = columna, DataPropertyName = columna, Width = 120 });
            }
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Bounds = new Rectangle(350, 295, 75, 25);
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Bounds = new Rectangle(435, 295, 75, 25);
            btnCancelar.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txbNombre, btnBuscar, grid, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            Load += new EventHandler(btnBuscar_Click);
            Selrilia.Presentacion.Coleccion.Individuos.formAltaIndividuo.Nombrar(this);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            FiltroAgenda filtro = new FiltroAgenda();
            // When the box is empty, no name filter is added to the search.
            if (!string.IsNullOrEmpty(txbNombre.Text))
            {
                filtro.BuscarPorNombre(txbNombre.Text);
            }
            contactos = new NegocioContactos().Listar(filtro);
            grid.DataSource = contactos;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1, so only a double-click on a data row accepts.
            if (e.RowIndex >= 0)
            {
                btnAceptar_Click(sender, e);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open and dato keeps its value.
            if (grid.CurrentRow == null)
            {
                return;
            }
            // The grid's row index is used directly on contactos, so the rows must stay in the
            // collection's order.
            dato = contactos[grid.CurrentRow.Index];
            DialogResult = DialogResult.OK;
        }
    }
}

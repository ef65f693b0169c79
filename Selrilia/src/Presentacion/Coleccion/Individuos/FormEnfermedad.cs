using System;
using System.Drawing;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    /// <summary>
    /// Alta o modificación de una enfermedad de un individuo. Rellena la enfermedad recibida al
    /// aceptar; la guarda quien la muestra, junto con el individuo.
    /// </summary>
    public class FormEnfermedad : Form
    {
        private Enfermedad enfermedad;
        private ItemsLista listaEnfermedades;
        private ComboBox cmbEnfermedad = new ComboBox();
        private DateTimePicker dtInicio = new DateTimePicker(), dtFin = new DateTimePicker();
        private TextBox txbTratamiento = new TextBox(), txbResolucion = new TextBox();
        private Button btnAceptar = new Button(), btnCancelar = new Button();

        public FormEnfermedad(Enfermedad enfermedad)
        {
            this.enfermedad = enfermedad;
            Text = "Enfermedad";
            ClientSize = new Size(380, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            string[] etiquetas = { "Enfermedad", "Inicio", "Fin", "Tratamiento", "Resolución" };
            Control[] campos = { cmbEnfermedad, dtInicio, dtFin, txbTratamiento, txbResolucion };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(10, 13 + i * 28), AutoSize = true });
                campos[i].Bounds = new Rectangle(100, 10 + i * 28, 270, 22);
                Controls.Add(campos[i]);
            }
            cmbEnfermedad.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEnfermedad.DisplayMember = "Texto";
            dtInicio.Format = dtFin.Format = DateTimePickerFormat.Short;
            dtFin.ShowCheckBox = true;
            btnAceptar.Text = "Aceptar";
            btnAceptar.Bounds = new Rectangle(214, 165, 75, 25);
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Bounds = new Rectangle(295, 165, 75, 25);
            btnCancelar.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            Load += new EventHandler(FormEnfermedad_Load);
            formAltaIndividuo.Nombrar(this);
        }

        private void FormEnfermedad_Load(object sender, EventArgs e)
        {
            using (NegocioMaestros negocio = new NegocioMaestros())
            {
                listaEnfermedades = negocio.ListarEnfermedades();
            }
            cmbEnfermedad.DataSource = listaEnfermedades;
            cmbEnfermedad.SelectedIndex = listaEnfermedades.BuscarID(enfermedad.DatosEnfermedad.ID);
            if (enfermedad.FechaInicio > dtInicio.MinDate)
            {
                dtInicio.Value = enfermedad.FechaInicio;
            }
            dtFin.Checked = enfermedad.FechaFin.HasValue;
            if (enfermedad.FechaFin.HasValue)
            {
                dtFin.Value = enfermedad.FechaFin.Value;
            }
            txbTratamiento.Text = enfermedad.Tratamiento;
            txbResolucion.Text = enfermedad.Resolucion;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbEnfermedad.SelectedIndex < 0)
            {
                MessageBox.Show("Debe elegir la enfermedad", "Faltan datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            enfermedad.DatosEnfermedad = listaEnfermedades[cmbEnfermedad.SelectedIndex];
            enfermedad.FechaInicio = dtInicio.Value.Date;
            enfermedad.FechaFin = dtFin.Checked ? dtFin.Value.Date : (DateTime?)null;
            enfermedad.Tratamiento = txbTratamiento.Text;
            enfermedad.Resolucion = txbResolucion.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

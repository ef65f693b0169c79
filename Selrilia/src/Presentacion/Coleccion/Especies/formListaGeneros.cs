using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Especies
{
    /// <summary>
    /// Lists the genera of the active collection to pick one, and adds new ones.
    /// </summary>
    public partial class formListaGeneros : Form
    {
        private NegocioEspecies negocio = new NegocioEspecies();
        private ItemsLista generos;

        public formListaGeneros()
        {
            InitializeComponent();
            // Callers read Genero even when the dialog is cancelled.
            Genero = new Item();
        }

        /// <summary>
        /// The genus chosen; an empty Item (ID -1) when none was.
        /// </summary>
        public Item Genero { get; private set; }

        private void formListaGeneros_Load(object sender, EventArgs e)
        {
            try
            {
                Cargar(-1);
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error al cargar el Formulario", "", ex).ShowDialog();
                Close();
            }
        }

        /// <summary>
        /// Reloads the list and selects the genus with that ID.
        /// </summary>
        private void Cargar(int id)
        {
            generos = negocio.ListarGeneros(UsuarioActivo.IDColeccionActiva.Value);
            lstGeneros.DataSource = generos;
            lstGeneros.DisplayMember = "Texto";
            if (generos.BuscarID(id) >= 0)
            {
                lstGeneros.SelectedIndex = generos.BuscarID(id);
            }
        }

        private void btnAnadir_Click(object sender, EventArgs e)
        {
            try
            {
                string texto = txbNuevo.Text.Trim();
                if (texto.Length == 0)
                {
                    return;
                }
                // A name already in the list is selected instead of added twice.
                int posicion = generos.BuscarTexto(texto);
                if (posicion >= 0)
                {
                    lstGeneros.SelectedIndex = posicion;
                    return;
                }
                Item nuevo = new Item { Texto = texto, Editable = true };
                if (negocio.NuevoGenero(nuevo, UsuarioActivo.IDColeccionActiva.Value) == EResultados.OK)
                {
                    txbNuevo.Clear();
                    Cargar(nuevo.ID);
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (lstGeneros.SelectedIndex >= 0)
            {
                Genero = generos[lstGeneros.SelectedIndex];
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

using System;
using System.Resources;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Datos;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Aviarios
{
    /// <summary>
    /// Creates or edits an enclosure; DialogResult OK once it is saved.
    /// </summary>
    public partial class formCrearRecinto : Form
    {
        private Recinto recinto;
        private ItemsLista tipos;
        private NegocioRecintos negocio = new NegocioRecintos();
        private ResourceManager resxMensajesResultados = new ResourceManager(
            "Selrilia.Clases.IU.Recursos.MensajesResultados", typeof(formCrearRecinto).Assembly);

        /// <summary>
        /// A new enclosure (formMostrarRecintos passes modo 1).
        /// </summary>
        public formCrearRecinto(ToolStrip menu, int modo)
            : this(new Recinto(), menu)
        {
        }

        /// <summary>
        /// Edits the given enclosure; its fields change only when it is saved.
        /// </summary>
        public formCrearRecinto(Recinto recinto, ToolStrip menu)
        {
            InitializeComponent();
            this.recinto = recinto;
        }

        private void formCrearRecinto_Load(object sender, EventArgs e)
        {
            try
            {
                tipos = new NegocioMaestros().ListarTiposRecintos();
                cmbTipo.DataSource = tipos;
                cmbTipo.DisplayMember = "Texto";
                if (recinto.ID > 0)
                {
                    txbCodigo.Text = recinto.Codigo;
                    txbNombre.Text = recinto.Nombre;
                    dtFechaAlta.Value = recinto.FechaAlta;
                    if (recinto.DatosTipo != null && tipos.BuscarID(recinto.DatosTipo.ID) >= 0)
                    {
                        cmbTipo.SelectedIndex = tipos.BuscarID(recinto.DatosTipo.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error al cargar el Formulario", "", ex).ShowDialog();
                Close();
            }
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                epErrores.Clear();
                // The code is what the enclosure list shows and searches by.
                if (txbCodigo.Text.Trim().Length == 0)
                {
                    epErrores.SetError(txbCodigo, "Hay que indicar el código");
                    return;
                }
                recinto.Codigo = txbCodigo.Text.Trim();
                recinto.Nombre = txbNombre.Text.Trim();
                recinto.FechaAlta = dtFechaAlta.Value.Date;
                if (cmbTipo.SelectedIndex >= 0)
                {
                    recinto.DatosTipo = tipos[cmbTipo.SelectedIndex];
                }
                EResultados resultado = EResultados.OK;
                if (recinto.ID > 0)
                {
                    // NegocioRecintos only inserts (Nuevo resets the ID); the data layer's Guardar
                    // updates an existing ID.
                    using (DatosRecintos datos = new DatosRecintos())
                    {
                        datos.Guardar(recinto, UsuarioActivo.IDColeccionActiva.Value);
                    }
                }
                else
                {
                    resultado = negocio.Nuevo(recinto, UsuarioActivo.IDColeccionActiva.Value);
                }
                if (resultado == EResultados.OK)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show(resxMensajesResultados.GetString(resultado.ToString()), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

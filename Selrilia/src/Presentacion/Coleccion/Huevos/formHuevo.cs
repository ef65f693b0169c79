using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Huevos
{
    /// <summary>
    /// Shows an egg and edits it. Accepting fills the egg in; an egg already in the database
    /// (ID above 0) is saved too, while a new one is saved later with its clutch.
    /// </summary>
    public partial class formHuevo : Form
    {
        private HuevoCompleto huevo;
        private int idHuevo;
        private NegocioPuestas negocio = new NegocioPuestas();
        private ItemsLista tiposIncubacion;
        private ItemsLista resultados;

        /// <summary>
        /// An egg of the clutch in formPuesta; editable false shows it read-only.
        /// </summary>
        public formHuevo(HuevoCompleto huevo, bool editable)
        {
            InitializeComponent();
            this.huevo = huevo;
            foreach (Control control in Controls)
            {
                control.Enabled = editable || control == btnCancelar;
            }
        }

        /// <summary>
        /// A stored egg, such as a bird's source egg opened from formAltaIndividuo (modo 3); it is
        /// read again in full from the database.
        /// </summary>
        public formHuevo(Huevo huevo, int modo, ToolStrip menu)
        {
            InitializeComponent();
            this.idHuevo = huevo.ID;
        }

        private void formHuevo_Load(object sender, EventArgs e)
        {
            try
            {
                if (huevo == null)
                {
                    huevo = negocio.ObtenerHuevoCompleto(idHuevo);
                }
                NegocioMaestros maestros = new NegocioMaestros();
                tiposIncubacion = Cargar(cmbIncubacion, maestros.ListarTiposIncubacion(), huevo.TipoIncubacion);
                resultados = Cargar(cmbResultado, maestros.ListarTiposResultado(), huevo.Resultado);

                txbNumero.Text = huevo.Numero.ToString();
                txbEspecie.Text = huevo.NombreCientifico;
                txbRecinto.Text = huevo.strRecinto;
                dtPuesta.Value = huevo.FechaPuesta;
                dtIncubacion.Value = huevo.FechaIncubacion;
                dtNacimiento.Checked = huevo.FechaNacimiento.HasValue;
                dtNacimiento.Value = huevo.FechaNacimiento ?? DateTime.Today;
                dtBaja.Checked = huevo.FechaBaja.HasValue;
                dtBaja.Value = huevo.FechaBaja ?? DateTime.Today;
                txbObservaciones.Text = huevo.Observaciones;
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error al cargar el Formulario", "", ex).ShowDialog();
                Close();
            }
        }

        /// <summary>
        /// Binds a lookup list, with a blank first entry for "none", and selects the item given.
        /// </summary>
        private static ItemsLista Cargar(ComboBox combo, ItemsLista lista, Item actual)
        {
            lista.Insert(0, new Item { ID = -1, Texto = string.Empty });
            combo.DataSource = lista;
            combo.DisplayMember = "Texto";
            combo.SelectedIndex = actual == null ? 0 : Math.Max(0, lista.BuscarID(actual.ID));
            return lista;
        }

        private static Item Elegido(ComboBox combo, ItemsLista lista)
        {
            return combo.SelectedIndex > 0 ? lista[combo.SelectedIndex] : null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                huevo.FechaPuesta = dtPuesta.Value.Date;
                huevo.FechaIncubacion = dtIncubacion.Value.Date;
                huevo.TipoIncubacion = Elegido(cmbIncubacion, tiposIncubacion);
                huevo.Resultado = Elegido(cmbResultado, resultados);
                huevo.FechaNacimiento = dtNacimiento.Checked ? dtNacimiento.Value.Date : (DateTime?)null;
                huevo.FechaBaja = dtBaja.Checked ? dtBaja.Value.Date : (DateTime?)null;
                huevo.Observaciones = txbObservaciones.Text.Trim();
                if (huevo.ID > 0)
                {
                    negocio.EditarHuevoCompleto(huevo, UsuarioActivo.IDColeccionActiva.Value, huevo.IDPuesta);
                }
                DialogResult = DialogResult.OK;
                Close();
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

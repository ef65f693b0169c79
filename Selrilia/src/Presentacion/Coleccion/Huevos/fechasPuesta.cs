using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases_Auxiliares;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Huevos
{
    /// <summary>
    /// Sets up in the given clsCofigPuesta how the next eggs of a clutch are generated: the
    /// mode, one laying date per egg, the incubation date, the origin and the incubation type.
    /// </summary>
    public partial class fechasPuesta : Form
    {
        private clsCofigPuesta config;
        private ProcedenciaLista origenes;
        private ItemsLista tiposIncubacion;

        public fechasPuesta(clsCofigPuesta config)
        {
            InitializeComponent();
            this.config = config;
        }

        private void fechasPuesta_Load(object sender, EventArgs e)
        {
            try
            {
                NegocioMaestros negocio = new NegocioMaestros();
                origenes = negocio.ListarTiposProcedencias();
                tiposIncubacion = negocio.ListarTiposIncubacion();
                cmbOrigen.DataSource = origenes;
                cmbOrigen.DisplayMember = "Texto";
                cmbIncubacion.DataSource = tiposIncubacion;
                cmbIncubacion.DisplayMember = "Texto";
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error al cargar el Formulario", "", ex).ShowDialog();
                Close();
            }
        }

        private void rbFechaComun_CheckedChanged(object sender, EventArgs e)
        {
            dtIncubacion.Enabled = rbFechaComun.Checked;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            config.modoPuesta = rbMismoDia.Checked ? 1 : rbFechaComun.Checked ? 2 : 3;
            // One date per egg, from the first laying date, nudIntervalo days apart.
            config.fecha.Clear();
            for (int i = 0; i < nudHuevos.Value; i++)
            {
                config.fecha.Add(dtPuesta.Value.Date.AddDays(i * (int)nudIntervalo.Value));
            }
            config.fechaIncubacion = rbFechaComun.Checked ? dtIncubacion.Value.Date : (DateTime?)null;
            if (cmbOrigen.SelectedIndex >= 0)
            {
                config.TipoOrigen = origenes[cmbOrigen.SelectedIndex];
            }
            if (cmbIncubacion.SelectedIndex >= 0)
            {
                config.TipoIncubacion = tiposIncubacion[cmbIncubacion.SelectedIndex];
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

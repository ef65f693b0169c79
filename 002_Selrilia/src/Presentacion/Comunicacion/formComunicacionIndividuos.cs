using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases_Auxiliares;
using Selrilia.Negocio;
using Selrilia.Presentacion.VisorInformes;

namespace Selrilia.Presentacion.Comunicacion
{
    /// <summary>
    /// Un comunicado abierto desde formListarComunicados: los individuos (o los huevos) que
    /// remite, y su informe en frmVisorReport.
    /// </summary>
    public partial class formComunicacionIndividuos : Form
    {
        /// <summary>
        /// Informe de comunicación de individuos que abre frmVisorReport.
        /// </summary>
        public enum ETipoRemitir
        {
            RemitirBaja,
            RemitirAnillado,
            RemitirNacimiento
        }

        private Comunicado comunicado;
        private List<clsIndividuoReport> listaIndividuos = new List<clsIndividuoReport>();
        private List<ExppotarPuesta> listaHuevos = new List<ExppotarPuesta>();

        public formComunicacionIndividuos(Comunicado _comunicado)
        {
            InitializeComponent();
            comunicado = _comunicado;
            this.Text = comunicado.strTipo + " " + comunicado.fecha.ToShortDateString();
            lblObservaciones.Text = comunicado.Observaciones;

            // El comunicado solo trae los ID: cada individuo o huevo se lee completo.
            if (comunicado.listaHuevos != null)
            {
                NegocioPuestas negocio_puestas = new NegocioPuestas();
                foreach (Huevo huevo in comunicado.listaHuevos)
                {
                    listaHuevos.Add(new ExppotarPuesta(negocio_puestas.ObtenerHuevoCompleto(huevo.ID)));
                }
                gridIndividuos.DataSource = listaHuevos;
            }
            else if (comunicado.Individuos != null)
            {
                NegocioIndividuos negocio_individuos = new NegocioIndividuos();
                foreach (Individuo individuo in comunicado.Individuos)
                {
                    IndividuoCompleto completo = negocio_individuos.Obtener(individuo.ID);
                    if (completo != null)
                    {
                        listaIndividuos.Add(new clsIndividuoReport(completo));
                    }
                }
                gridIndividuos.DataSource = listaIndividuos;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                List<clsCriterioReport> criterios = new List<clsCriterioReport>();
                criterios.Add(new clsCriterioReport { Formula = "{@CriteriosNombreCriador}", valor = UsuarioActivo.NombreCompleto });
                frmVisorReport visor;
                if (comunicado.listaHuevos != null)
                    visor = new frmVisorReport(listaHuevos, criterios);
                else if (comunicado.EtipoTipo == Comunicado.ETipoRemitir.Baja)
                    visor = new frmVisorReport(listaIndividuos, criterios, ETipoRemitir.RemitirBaja);
                else if (comunicado.EtipoTipo == Comunicado.ETipoRemitir.Anillado)
                    visor = new frmVisorReport(listaIndividuos, criterios, ETipoRemitir.RemitirAnillado);
                else if (comunicado.EtipoTipo == Comunicado.ETipoRemitir.Nacimiento)
                    visor = new frmVisorReport(listaIndividuos, criterios, ETipoRemitir.RemitirNacimiento);
                else if (comunicado.EtipoTipo == Comunicado.ETipoRemitir.Cesion)
                    visor = new frmVisorReport(listaIndividuos, criterios, true);
                else
                    visor = new frmVisorReport(listaIndividuos, criterios);
                visor.ShowDialog();
            }
            catch (Exception ex)
            {
                frmMensajeError f_error = new frmMensajeError("", "", ex);
                f_error.ShowDialog();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Clases_Auxiliares;
using Selrilia.Negocio;
using Selrilia.Presentacion.VisorInformes;

namespace Selrilia.Presentacion.Comunicacion
{
    /// <summary>
    /// Un comunicado abierto desde formListarComunicados: los individuos (o los huevos) que
    /// remite, y su informe en frmVisorReport. Abierto desde el menú Comunicados con un modo,
    /// remite los individuos elegidos en un comunicado nuevo.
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
        private ETipoRemitir modo;
        private Comunicado.ETipoRemitir tipo;
        private FiltroIndividuos filtro = new FiltroIndividuos();
        private List<IndividuoCompleto> pendientes = new List<IndividuoCompleto>();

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

        /// <summary>
        /// Los individuos de la colección activa cuya especie pide el comunicado del modo y que
        /// aún no lo tienen remitido; en bajas, los dados de baja, y en anillado, los anillados.
        /// </summary>
        public formComunicacionIndividuos(ETipoRemitir _modo)
        {
            InitializeComponent();
            modo = _modo;
            if (modo == ETipoRemitir.RemitirNacimiento)
            {
                tipo = Comunicado.ETipoRemitir.Nacimiento;
                filtro.BuscarRemiteNacimiento(true);
                filtro.BuscarRemitoNacimiento(false);
            }
            else if (modo == ETipoRemitir.RemitirAnillado)
            {
                tipo = Comunicado.ETipoRemitir.Anillado;
                filtro.BuscarRemiteAnillado(true);
                filtro.BuscarRemitidoAnillado(false);
            }
            else
            {
                tipo = Comunicado.ETipoRemitir.Baja;
                filtro.BuscarRemiteBaja(true);
                filtro.BuscarRemitidoBaja(false);
                filtro.BuscarPorEstadeBaja(true);
            }
            this.Text = "Remitir " + tipo;
            btnImprimir.Visible = false;
            btnRemitir.Visible = true;
            gridIndividuos.ReadOnly = false;
            gridIndividuos.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Remitir", HeaderText = "Remitir" });
            Cargar();
        }

        /// <summary>
        /// Lee los individuos pendientes; solo la casilla de cada uno se puede cambiar.
        /// </summary>
        private void Cargar()
        {
            NegocioIndividuos negocio_individuos = new NegocioIndividuos();
            pendientes.Clear();
            listaIndividuos = new List<clsIndividuoReport>();
            foreach (Individuo individuo in negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value))
            {
                pendientes.Add(negocio_individuos.Obtener(individuo.ID));
                listaIndividuos.Add(new clsIndividuoReport(pendientes[pendientes.Count - 1]));
            }
            gridIndividuos.DataSource = listaIndividuos;
            foreach (DataGridViewColumn columna in gridIndividuos.Columns)
            {
                columna.ReadOnly = columna.Name != "Remitir";
            }
        }

        /// <summary>
        /// Guarda un comunicado de hoy con los individuos elegidos, los marca como remitidos hoy,
        /// como la ficha del individuo, y abre su informe; la lista ya no los muestra.
        /// </summary>
        private void btnRemitir_Click(object sender, EventArgs e)
        {
            try
            {
                Comunicado nuevo = new Comunicado { Tipo = (int)tipo, fecha = DateTime.Today, Individuos = new IndividuoLista() };
                List<clsIndividuoReport> elegidos = new List<clsIndividuoReport>();
                // La última casilla marcada puede seguir en edición.
                gridIndividuos.EndEdit();
                foreach (DataGridViewRow fila in gridIndividuos.Rows)
                {
                    if (Convert.ToBoolean(fila.Cells["Remitir"].Value))
                    {
                        nuevo.Individuos.Add(pendientes[fila.Index]);
                        elegidos.Add(listaIndividuos[fila.Index]);
                    }
                }
                if (nuevo.Individuos.Count == 0)
                {
                    MessageBox.Show("Marque los individuos que se remiten.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                new NegocioComunicados().Nueva(nuevo, UsuarioActivo.IDColeccionActiva.Value);
                NegocioIndividuos negocio_individuos = new NegocioIndividuos();
                foreach (IndividuoCompleto individuo in nuevo.Individuos)
                {
                    if (modo == ETipoRemitir.RemitirNacimiento)
                    {
                        individuo.RemitidoNacimiento = true;
                        individuo.FechaRemitidoNacimiento = DateTime.Today;
                    }
                    else if (modo == ETipoRemitir.RemitirAnillado)
                    {
                        individuo.RemitidoAnillado = true;
                        individuo.FechaRemitidoAnillado = DateTime.Today;
                    }
                    else
                    {
                        individuo.RemitidoBaja = true;
                        individuo.FechaRemitidoBaja = DateTime.Today;
                    }
                    negocio_individuos.Editar(individuo, UsuarioActivo.IDColeccionActiva.Value);
                }
                Cargar();
                new frmVisorReport(elegidos, formPrincipal.Criterios(), modo).ShowDialog();
            }
            catch (Exception ex)
            {
                frmMensajeError f_error = new frmMensajeError("", "", ex);
                f_error.ShowDialog();
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                List<clsCriterioReport> criterios = formPrincipal.Criterios();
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

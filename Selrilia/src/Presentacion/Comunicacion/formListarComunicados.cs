using System;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Comunicacion
{
    public partial class formListarComunicados : System.Windows.Forms.Form
    {
        /// <summary>
        /// Last search result. The double-click handlers index it by grid row, so it must be the
        /// same list bound to the grid.
        /// </summary>
        private ComunicadosLista listaComunicados;
        private FiltroComunicado filtroComunicado;

        private NegocioComunicados negocio_comunicados = new NegocioComunicados();
        public formListarComunicados()
        {
            InitializeComponent();
        }

        private void formListarComunicados_Load(object sender, EventArgs e)
        {
            Buscar();
        }

        private void Buscar()
        {
            try
            {
                // A new filter on every search, so types added by an earlier search don't carry
                // over.
                filtroComunicado=new FiltroComunicado();

                FiltroComunicado.VentanaFecha ventana = new FiltroComunicado.VentanaFecha();
                // From the start of the day, so the notices dated that day (at 0:00) are listed.
                ventana.Inicio = dtInicio.Value.Date;
                // End keeps the time of day held by the picker; it is not cut to a date like the
                // start.
                ventana.Fin = dtfin.Value;
                filtroComunicado.BuscarFecha(ventana);

                // Each ticked box adds its type, passed as the enum's number (GetHashCode of an
                // int-based enum is its value). If no box is ticked, BuscarTipo is never called.
                if (chPuesta.Checked)
                {
                    filtroComunicado.BuscarTipo(Comunicado.ETipoRemitir.Puesta.GetHashCode());
                }
                if (chNacimiento.Checked)
                {
                    filtroComunicado.BuscarTipo(Comunicado.ETipoRemitir.Nacimiento.GetHashCode());
                }
                if (chAltaExterno.Checked)
                {
                    filtroComunicado.BuscarTipo(Comunicado.ETipoRemitir.AltaOrigenExterno.GetHashCode());
                }
                if (chAnillado.Checked)
                {
                    filtroComunicado.BuscarTipo(Comunicado.ETipoRemitir.Anillado.GetHashCode());
                }
                if (chBaja.Checked)
                {
                    filtroComunicado.BuscarTipo(Comunicado.ETipoRemitir.Baja.GetHashCode());
                }

                // Value on the nullable collection id throws if no collection is active; that
                // exception goes up to the caller like any other here.
                listaComunicados = negocio_comunicados.Listar(filtroComunicado, UsuarioActivo.IDColeccionActiva.Value);

                CargarGrid();
            }
            catch (Exception ex)
            {
                // Rethrown so the caller decides how to report it; btnBuscar_Click shows it in the
                // error window.
                throw ex;
            }
        }


        private void CargarGrid()
        {
            try
            {
                gridComuncaciones.AutoGenerateColumns = false;

                // Columns are set by position, matching the designer's order Fecha, Tipo,
                // NRegistros, Observaciones; moving a column in the designer changes which
                // property it shows.
                gridComuncaciones.Columns[0].DataPropertyName = "fecha";
                gridComuncaciones.Columns[1].DataPropertyName = "strTipo";
                gridComuncaciones.Columns[2].DataPropertyName = "Registros";
                gridComuncaciones.Columns[3].DataPropertyName = "Observaciones";

                // Clearing first makes the grid drop its old binding and build its rows again from
                // the new list.
                gridComuncaciones.DataSource = null;
                gridComuncaciones.DataSource = listaComunicados;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                Buscar();
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void gridComuncaciones_CellContentDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the column header, which has no notice.
                if (e.RowIndex < 0)
                {
                    return;
                }
                // The grid is bound straight to the list and has no new-row line, so the row index
                // is the list index.
                formComunicacionIndividuos ventanaComunicacionIndividuos = new formComunicacionIndividuos(listaComunicados[e.RowIndex]);
                ventanaComunicacionIndividuos.ShowDialog();
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void gridComuncaciones_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Same action as the content double-click handler, for a double click anywhere in the
            // cell.
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                formComunicacionIndividuos ventanaComunicacionIndividuos = new formComunicacionIndividuos(listaComunicados[e.RowIndex]);
                ventanaComunicacionIndividuos.ShowDialog();
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void chTodos_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chTodos.Checked)
                {
                    chAltaExterno.Checked = true;
                    chNacimiento.Checked = true;
                    chPuesta.Checked = true;
                    chAnillado.Checked = true;
                    chBaja.Checked = true;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void chAltaExterno_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chAltaExterno.Checked == false)
                {
                    chTodos.Checked = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void chPuesta_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chPuesta.Checked == false)
                {
                    chTodos.Checked = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void chNacimiento_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chNacimiento.Checked == false)
                {
                    chTodos.Checked = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        private void chAnillado_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chAnillado.Checked == false)
                {
                    chTodos.Checked = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }

        /// <summary>
        /// Same rule as the other type boxes, for Baja.
        /// </summary>
        private void chBaja_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chBaja.Checked == false)
                {
                    chTodos.Checked = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError f_error_grabar = new frmMensajeError("", "", ex);
                f_error_grabar.ShowDialog();
            }
        }
    }
}

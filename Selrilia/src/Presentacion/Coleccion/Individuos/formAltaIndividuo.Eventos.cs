/*
 * Event handlers for the form that registers or edits an individual, with `individuo` as the
 * record they all read and change. Deleting documents or diseases removes the stored row through
 * `negocio_individuos`, deletes any matching file under the configured documents folder, and then
 * drops the entry from the in-memory list before the grid is reloaded. Contact handlers copy
 * fields between the agenda and the origin or destination text boxes. The photo handlers release
 * the current image before the stored photo file is replaced or removed. The date pickers keep the
 * CITES notification flags in step with their check boxes, asking the user before a flag changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Selrilia.Negocio;
using Selrilia.Clases;
using Excepciones;
using System.IO;
using System.Collections.Generic;
using Selrilia.Clases.IU;
using Selrilia.Interface;
using System.Configuration;
using System.Resources;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    public partial class formAltaIndividuo : Form, itfHijoMdi
    {
        /// <summary>
        /// Deletes only the first selected document after the user confirms. The row index is read
        /// from the grid at each step, so the file, the database row and the list entry must all be
        /// handled before the list changes and the grid is reloaded.
        /// </summary>
        private void btnDelDocumentacion_Click(object sender, EventArgs e)
        {
            try
            {
                String msgConfirmacion = RecursosLocales.GetString("zzzBorrarDocumento");
                // The confirmation text is the message and the other resource string is the
                // caption. Only a Yes answer deletes anything.
                if (MessageBox.Show(RecursosLocales.GetString("zzzmsgBorrarDocumento"), msgConfirmacion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The `RUTA_Documentos` setting is a format string whose `{0}` is replaced by
                    // the executable's folder. The document's file name is then appended after a
                    // backslash.
                    String rutaAplicacion = System.Configuration.ConfigurationManager.AppSettings["RUTA_Documentos"].ToString(); 
                    String RutaExe = System.Windows.Forms.Application.StartupPath;
                    String ruta = String.Format(rutaAplicacion, RutaExe)  + @"\" + individuo.ListaDocumentos[gridDocumentacion.SelectedRows[0].Index].Nombre;
                    // The file is deleted only if it exists, so a document whose file is already
                    // gone is still removed from the database and the list.
                    if (File.Exists(ruta))
                    {
                        File.Delete(ruta);
                    }
                    negocio_individuos.EliminarDocumento(individuo.ListaDocumentos[gridDocumentacion.SelectedRows[0].Index].ID);

                    // The entry is removed by object rather than by position. The same selected
                    // index is read a third time here, before the grid is rebuilt.
                    individuo.ListaDocumentos.Remove(individuo.ListaDocumentos[gridDocumentacion.SelectedRows[0].Index]);
                    CargarGridDocumentacion();
                }

            }
            catch (Exception ex)
            {
                // Any failure in the steps above, whether from the file system, the business layer
                // or a bad index, is shown in the error dialog. Steps that already ran are not
                // undone.
                frmMensajeError msgerr = new frmMensajeError("", "", ex);
                msgerr.ShowDialog();
            }
        }

        #region comprobar botones borrar
       
        /// <summary>
        /// Enables the modify and delete disease buttons only when a row is selected and the list
        /// has entries. It never disables them, so turning them off must happen elsewhere.
        /// </summary>
        void ComprobarBotonborrarEnfemedad()
        {
            try
            {
                if (gridEnfermedades.SelectedRows.Count > 0 && individuo.ListaEnfermedades.Count>0)
                {
                    btnModifEnf.Enabled = true;
                    btnDelEnf.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region borrado

        /// <summary>
        /// Deletes every selected disease, both in the database and in
        /// `individuo.ListaEnfermedades`, without reloading the grid.
        /// </summary>
        private void borrarEnfermedad()
        {
            try
            {
                List<int> indices = new List<int>();
                for (int i = 0; i < gridEnfermedades.SelectedRows.Count; i++)
                {
                    indices.Add(gridEnfermedades.SelectedRows[i].Index);
                }
                // Indices are removed from highest to lowest so each `RemoveAt` leaves the
                // positions still to be removed unchanged. With rows 1 and 3 selected, 3 goes
                // first; removing 1 first would shift the old item 3 to position 2.
                indices.Sort();
                indices.Reverse();
                foreach (int ind in indices)
                {
                    // Each database delete runs before its list removal, so a failure partway
                    // leaves earlier rows already deleted in both places.
                    negocio_individuos.EliminarEnfermedad(individuo.ListaEnfermedades[ind].ID);
                    individuo.ListaEnfermedades.RemoveAt(ind);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every selected document when there is a selection and the list is not empty. It
        /// works in two passes: stored rows and files first, then list entries, and finally the
        /// grid is reloaded.
        /// </summary>
        void borrarDocumento()
        {
            try
            {
                if (gridDocumentacion.SelectedRows.Count > 0 && individuo.ListaDocumentos.Count > 0)
                {
                    List<int> index = new List<int>();

                    String rutaAplicacion = System.Configuration.ConfigurationManager.AppSettings["RUTA_Documentos"].ToString();
                    String RutaExe = System.Windows.Forms.Application.StartupPath;
                    // The folder is resolved once here with the same `{0}` substitution used in
                    // `btnDelDocumentacion_Click`.
                    rutaAplicacion = String.Format(rutaAplicacion, RutaExe);

                    // In this pass the list is not modified, so each grid row index still points
                    // at the matching document.
                    for (int i = 0; i < gridDocumentacion.SelectedRows.Count; i++)
                    {
                        negocio_individuos.EliminarDocumento(individuo.ListaDocumentos[gridDocumentacion.SelectedRows[i].Index].ID);
                        
                        if (File.Exists(rutaAplicacion+"\\"+individuo.ListaDocumentos[gridDocumentacion.SelectedRows[i].Index].Nombre))
                        {
                            File.Delete(rutaAplicacion + "\\" + individuo.ListaDocumentos[gridDocumentacion.SelectedRows[i].Index].Nombre);
                        }
                        int ind = gridDocumentacion.SelectedRows[i].Index;
                        index.Add(ind);
                    }

                    // Removal runs in descending order for the same reason as in
                    // `borrarEnfermedad`: with indices 0 and 2, removing 2 first keeps index 0
                    // valid.
                    index.Sort();
                    index.Reverse();
                    foreach (int i in index)
                    {
                        individuo.ListaDocumentos.RemoveAt(i);
                    }
                    CargarGridDocumentacion();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region mostrar huevo
        /// <summary>
        /// Opens the egg form only when the individual has an egg ID. The full egg is loaded by ID
        /// and cast to `Huevo`, and the dialog is modal.
        /// </summary>
        private void btnIrHuevo_Click(object sender, EventArgs e)
        {
            if (individuo.IDHuevo.HasValue)
            {

                Huevos.formHuevo frmHuevo = new Huevos.formHuevo((Huevo)negocio_puestas.ObtenerHuevoCompleto(individuo.IDHuevo.Value), 3, menu);
                frmHuevo.ShowDialog();
            }
        }
        #endregion

        #region eventos gridviews
        /// <summary>
        /// Copies the reception date into the registration date on every change. A date typed into
        /// `dtFechAlta` afterwards stays until the reception date changes again.
        /// </summary>
        private void dtRecepcion_ValueChanged(object sender, EventArgs e)
        {
            dtFechAlta.Value = dtRecepcion.Value;
        }

        private void txbRCitesDestino_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Documentación

        /// <summary>
        /// Opens the document edit dialog for the first selected document, passing the list entry
        /// itself along with the individual's ID.
        /// </summary>
        private void btnEditar_Click(object sender, EventArgs e)
        {
            try
            {
                Presentacion.Documentacion.formGuardarDocumentacion frmGuardarDoc = new Documentacion.formGuardarDocumentacion(individuo.ID, individuo.ListaDocumentos[gridDocumentacion.SelectedRows[0].Index]);
                frmGuardarDoc.ShowDialog();

                // Setting `DataSource` to null and then back to the same list makes the grid
                // rebind, since rebinding the same list would not show the edited values.
                gridDocumentacion.DataSource = null;
                gridDocumentacion.DataSource = individuo.ListaDocumentos;

                // `Guardar` runs only after the dialog closes and the grid has been refreshed. Any
                // exception from these steps ends in the error dialog.
                Guardar();
            }
            catch (Exception ex)
            {
                frmMensajeError msgerr = new frmMensajeError("", "", ex);
                msgerr.ShowDialog();
            }
        }

        #endregion

        #region agenda

        /// <summary>
        /// Lets the user pick a contact from the agenda and copies its fields into the origin
        /// boxes. The fields are filled only when the dialog returns OK and a contact was chosen;
        /// otherwise nothing changes.
        /// </summary>
        private void btnAgendaOrigen_Click(object sender, EventArgs e)
        {
            Presentacion.Agenda.frmListadoContactos contactos = new Presentacion.Agenda.frmListadoContactos(new Contacto());
            DialogResult dr = contactos.ShowDialog();
            Contacto cont = contactos.dato;
            if (dr == System.Windows.Forms.DialogResult.OK && cont != null)
            {
                this.txbNombreOrigen.Text = cont.Nombre;
                this.txbDNIOrigen.Text = cont.DNI;
                this.txbTelefonoOrigen.Text = cont.Telefono;
                this.txbFaxOrigen.Text = cont.Fax;
                this.txbCitesOrig.Text = cont.Cites;
                this.txbDireccionOrigen.Text = cont.Direccion;
                this.txbCodigoPostalOrigen.Text = cont.CP;
                this.txbNucleoZOrigen.Text = cont.NucleoZoologico;
                this.txbCiudadOrigen.Text = cont.Ciudad;
                this.txbProvinciaOrigen.Text = cont.Provincia;
                // The country is selected by value, so it only shows if `cont.IDPais` is among the
                // combo's values.
                this.cmbOrigPais.SelectedValue = cont.IDPais;
                this.txbEmailOrigen.Text = cont.Email;
            }
        }
        #endregion

        #region Seleccionar especies

        /// <summary>
        /// Destination counterpart of `btnAgendaOrigen_Click`: same dialog and same OK-and-not-null
        /// check, writing into the destination boxes.
        /// </summary>
        private void btnAgendaDestino_Click(object sender, EventArgs e)
        {
            Presentacion.Agenda.frmListadoContactos contactos = new Presentacion.Agenda.frmListadoContactos(new Contacto());
            DialogResult dr = contactos.ShowDialog();
            Contacto cont = contactos.dato;
            if (dr == DialogResult.OK && cont != null)
            {
                this.txbNombreDest.Text = cont.Nombre;
                this.txbDniDest.Text = cont.DNI;
                this.txbTelefonoDest.Text = cont.Telefono;
                this.txbFaxDest.Text = cont.Fax;
                this.txbRCitesDestino.Text = cont.Cites;
                this.txbDireccionDest.Text = cont.Direccion;
                this.txbCodigoPostalDest.Text = cont.CP;
                this.txbNucleoZDest.Text = cont.NucleoZoologico;
                this.txbCiudadDest.Text = cont.Ciudad;
                this.txbProvinciaDest.Text = cont.Provincia;
                this.cmbDestPais.SelectedValue = cont.IDPais;
                this.txbEmailDest.Text = cont.Email;
            }

        }

        /// <summary>
        /// Stores the chosen species by combo position in `listadoEspecies` and then rebuilds the
        /// subspecies combo. The bounds check skips a cleared selection (-1) or an index beyond the
        /// list.
        /// </summary>
        private void cmbEspecie_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbEspecie.SelectedIndex > -1 && cmbEspecie.SelectedIndex < listadoEspecies.Count)
                {
                    especie = listadoEspecies[cmbEspecie.SelectedIndex];

                    SelecionarEspecie(especie);

                    #region subespecies
                    // When subspecies exist, an empty item with ID -1 is appended and selected so
                    // no real subspecies starts chosen. When there are none, the combo is bound to
                    // the empty list and disabled.
                    listadoSubEspecies = negocio_especies.ListarSubespecies(especie.ID);
                    if (listadoSubEspecies.Count > 0)
                    {
                        Item i = new Item();
                        i.ID = -1;
                        i.Texto = "";
                        listadoSubEspecies.Add(i);
                    }

                    cmbSupespecie.DataSource = listadoSubEspecies;
                    if (listadoSubEspecies.Count > 0)
                    {
                        cmbSupespecie.SelectedValue = -1;
                    }


                    if (listadoSubEspecies.Count > 0)
                    {
                        cmbSupespecie.Enabled = true;
                    }
                    else
                    {
                        cmbSupespecie.Enabled = false;
                    }


                }
                #endregion
            }
            catch (Exception ex)
            {
                frmMensajeError msgerr = new frmMensajeError("Error", "Error al seleccionar la especie", ex);
                msgerr.ShowDialog();
            }
        }


        #endregion

        /// <summary>
        /// Enables the second provenance combo only when the chosen type's `Codigo` is `I` or `O`,
        /// ignoring case. Any other code, or an empty one, clears that combo and disables it.
        /// </summary>
        private void cmbTiposIndividuo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo index is used directly as an index into `listadoProcedencias`, which
                // assumes the combo items are in the same order as that list.
                if (cmbTiposIndividuo.SelectedIndex > -1  &&
                    listadoProcedencias != null&& listadoProcedencias.Count>0 &&
                    listadoProcedencias.Count > cmbTiposIndividuo.SelectedIndex)
                {
                    String codigo = listadoProcedencias[cmbTiposIndividuo.SelectedIndex].Codigo;
                    if (!String.IsNullOrEmpty(codigo) && (codigo.ToUpper().Equals( "I") || codigo.ToUpper().Equals( "O")) )
                    {
                        cmbProdencia2.Enabled = true;
                    }
                    else
                    {
                        cmbProdencia2.SelectedIndex = -1;
                        cmbProdencia2.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                frmMensajeError msgerr = new frmMensajeError("Error", "Error seleccionado la procedencia");
                msgerr.ShowDialog();
            }
        }

        /// <summary>
        /// Adds a follow-up note with the picker's date. The note is saved to the database before
        /// it is added to the in-memory list, so a failed save leaves the list unchanged.
        /// </summary>
        private void btAddSeguimiento_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(this.txtSeguimiento.Text))
                {
                    Seguimiento tempSeguimiento = new Seguimiento(dtSeguimiento.Value, this.txtSeguimiento.Text);
                    using (NegocioIndividuos negInd = new NegocioIndividuos())
                    {
                        negInd.GuardarSeguimiento(tempSeguimiento, individuo.ID);
                        this.individuo.ListaSeguimientos.Add(tempSeguimiento);
                        // After the list is re-sorted by date, the grid's `DataSource` is set
                        // again so it shows the new entry.
                        individuo.ListaSeguimientos.OrdenarPorFecha(true);
                        this.gridSeguimiento.DataSource = individuo.ListaSeguimientos;
                    }
                }
                else
                {
                    // An empty note is rejected with a message, and nothing is saved.
                    MessageBox.Show("Debe escribir una nota para poder añadir", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                frmMensajeError msgerr = new frmMensajeError("Error", "Error seleccionado la procedencia");
                msgerr.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the user choose a photo file for an individual that already has a database ID
        /// (greater than zero). Afterwards it shows whatever photo `Util.BuscarFoto` finds.
        /// </summary>
        private void pictureFoto_Click(object sender, EventArgs e)
        {
            if (this.individuo != null && this.individuo.ID > 0) //solo permitimos guardar las fotos si ya existe el individuo en la bbdd para no complicar la cosa
            {
                // The current image is disposed before a new file is saved, because an image
                // loaded with `Image.FromFile` keeps its file locked until it is disposed.
                Image fotoAnterior = this.pictureFoto.Image;
                this.pictureFoto.Image = null;
                if (fotoAnterior != null)
                {
                    fotoAnterior.Dispose();
                }
               
                //seleccionamos el fichero
                OpenFileDialog ficheroFoto = new OpenFileDialog();                
                if(ficheroFoto.ShowDialog()==DialogResult.OK)
                {
                    Util.GuardarFoto(ficheroFoto.FileName, this.individuo.ID);
                }
                // This runs whether the dialog was accepted or cancelled, so a cancel reloads the
                // previously stored photo. An empty path hides the remove button and restores the
                // border.
                if (!String.IsNullOrEmpty(Util.BuscarFoto(individuo.ID)))
                {
                    pictureFoto.BorderStyle = BorderStyle.None;
                    pictureFoto.Image = Image.FromFile(Util.BuscarFoto(individuo.ID));
                    btnQuitarFoto.Visible = true;
                }
                else
                {
                    btnQuitarFoto.Visible = false;
                    pictureFoto.BorderStyle = BorderStyle.FixedSingle;
                }
            }
            else
            {
                MessageBox.Show("Debe guardar primero el individuo antes de asociarle una foto", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves the origin boxes as a new agenda contact. The name is required. `Convert.ToInt32`
        /// turns a null country selection into 0.
        /// </summary>
        private void btnAddOrigen_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txbNombreOrigen.Text))
                {
                    MessageBox.Show("El nombre es un campo obligatorio para guardar en la agenda", "Falan datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Contacto tempContacto = new Contacto();
                tempContacto.Nombre = txbNombreOrigen.Text;
                tempContacto.DNI = txbDNIOrigen.Text;
                tempContacto.Telefono = txbTelefonoOrigen.Text;
                tempContacto.Fax = txbFaxOrigen.Text;
                tempContacto.Cites = txbCitesOrig.Text;
                tempContacto.Direccion = txbDireccionOrigen.Text;
                tempContacto.CP = txbCodigoPostalOrigen.Text;
                tempContacto.NucleoZoologico = txbNucleoZOrigen.Text;
                tempContacto.Ciudad = txbCiudadOrigen.Text;
                tempContacto.Provincia = txbProvinciaOrigen.Text;
                tempContacto.IDPais = Convert.ToInt32(cmbOrigPais.SelectedValue);
                tempContacto.Email = txbEmailOrigen.Text;

                string msgRepetido;
                // `EstaRepetido` reports through its out parameter a text that is shown to the
                // user. The contact is saved only when it is not reported as repeated.
                if (negocio_contactos.EstaRepetido(tempContacto,out msgRepetido))
                {
                    MessageBox.Show("Atención",msgRepetido, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    negocio_contactos.Guardar(tempContacto);
                    MessageBox.Show("Guardada", "Contacto guardado correctamente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                frmMensajeError msgerr = new frmMensajeError("Error", "No se pudo añadir el origen a la agenda", ex);
                msgerr.ShowDialog();
            }
        }

        /// <summary>
        /// Destination counterpart of `btnAddOrigen_Click`. There is no try/catch here, so
        /// exceptions from the business layer leave this handler uncaught.
        /// </summary>
        private void btAddAgendaDestino_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txbNombreDest.Text))
            {
                MessageBox.Show("El nombre es un campo obligatorio para guardar en la agenda", "Falan datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Contacto tempContacto = new Contacto();
            tempContacto.Nombre = txbNombreDest.Text;
            tempContacto.DNI = txbDniDest.Text;
            tempContacto.Telefono = txbTelefonoDest.Text;
            tempContacto.Fax = txbFaxDest.Text;
            tempContacto.Cites = txbRCitesDestino.Text;
            tempContacto.Direccion = txbDireccionDest.Text;
            tempContacto.CP = txbCodigoPostalDest.Text;
            tempContacto.NucleoZoologico = txbNucleoZDest.Text;
            tempContacto.Ciudad = txbCiudadDest.Text;
            tempContacto.Provincia = txbProvinciaDest.Text;
            tempContacto.IDPais = Convert.ToInt32(cmbDestPais.SelectedValue);
            tempContacto.Email = txbEmailDest.Text;

            string nombre = "";
            if (negocio_contactos.EstaRepetido(tempContacto, out nombre))
            {
                // The out value from `EstaRepetido` is placed inside the warning sentence.
                MessageBox.Show("Este "+nombre+" ya existe en la base de datos", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                negocio_contactos.Guardar(tempContacto);
                MessageBox.Show("Guardada", "Contacto guardado correctamente", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          
        }


        #region eventos

        /// <summary>
        /// Disposes the displayed image first to release the file, then asks `Util` to delete the
        /// stored photo and resets the box to its no-photo look.
        /// </summary>
        private void btnQuitarFoto_Click(object sender, EventArgs e)
        {
            Image fotoActual = this.pictureFoto.Image;
            this.pictureFoto.Image = null;
            if (fotoActual != null)
            {
                fotoActual.Dispose();
            }
            Util.eliminarFoto(this.individuo.ID);
            this.pictureFoto.Image = null;
            this.btnQuitarFoto.Visible = false;
            this.pictureFoto.BorderStyle = BorderStyle.FixedSingle;

        }

        /// <summary>
        /// Keeps `RemitidoAnillado` in step with the picker's check box, asking for confirmation
        /// only when the two differ. An `individuo` is created if none exists yet, so the handler
        /// can run before a record is assigned.
        /// </summary>
        private void dtFechaRemiteMacado_ValueChanged(object sender, EventArgs e)
        {
            if (individuo == null) individuo = new IndividuoCompleto();
            if (individuo.RemitidoAnillado != dtFechaRemiteMacado.Checked)
            {
                if (!dtFechaRemiteMacado.Checked)
                {
                    if (MessageBox.Show("Si desmarca el individuo como comunicacdo volvera a intoducirse para comunicar al CITES ¿Esta seguro que desea continuar?", "Desmarcar Comunicación", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        // When the user answers No, the box is set back to match the flag, so a
                        // later run of this handler finds them equal and asks nothing.
                        dtFechaRemiteMacado.Checked = true; //mantenemos señalada
                        return;
                    }
                    individuo.RemitidoAnillado = false;
                }
                else
                {
                    if (MessageBox.Show("Si marca el individuo como comunicado este no aparecera a la hora de comunicar el marcado al CITES ¿Esta seguro que desea continuar?", "Marcar Comunicación", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        dtFechaRemiteMacado.Checked = false; // No marcamos
                        return;
                    }
                    individuo.RemitidoAnillado = true;
                }
            }
            // The date goes with the flag, also when it is picked after the box is ticked.
            if (individuo.RemitidoAnillado && dtFechaRemiteMacado.Checked)
            {
                individuo.FechaRemitidoAnillado = dtFechaRemiteMacado.Value;
            }
        }

        /// <summary>
        /// Same confirm-or-revert logic as `dtFechaRemiteMacado_ValueChanged`, applied to
        /// `RemitidoAltaExterno`. This handler stores no date.
        /// </summary>
        private void dtRemiteAltaExterno_ValueChanged(object sender, EventArgs e)
        {
            if (individuo == null) individuo = new IndividuoCompleto();
            if (individuo.RemitidoAltaExterno != dtRemiteAltaExterno.Checked)
            {
                if (!dtRemiteAltaExterno.Checked)
                {
                    if (MessageBox.Show("Si desmarca la comunicacion marcado el individuo volvera a intoducirse para comunicar al CITES ¿Esta seguro que desea continuar?", "Desmarcar Comunicación", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        dtRemiteAltaExterno.Checked = true; //mantenemos señalada
                        return;
                    }
                    individuo.RemitidoAltaExterno = false;
                }
                else
                {
                    if (MessageBox.Show("Si marca el individuo como comunicado este no aparecera a la hora de comunicar el marcado al CITES ¿Esta seguro que desea continuar?", "Marcar Comunicación", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        dtRemiteAltaExterno.Checked = false; // No marcamos
                        return;
                    }
                    individuo.RemitidoAltaExterno = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container, then lets the base `Form` release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

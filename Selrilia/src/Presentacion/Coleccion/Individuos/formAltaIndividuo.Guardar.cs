/*
 * Validates the specimen form and copies its values into the shared `individuo` object, then
 * either edits an existing record or creates a new one through `negocio_individuos` within the
 * active collection. Guardar runs in three stages: field and duplicate checks, mapping of the
 * controls onto `individuo`, and derivation of the CITES situation and status IDs. It reads
 * several form fields, including `especie`, `aviario`, `Padre`, `Madre`, `listaPadres`,
 * `listaMadres`, `huevoOrigen` and the country, procedence and cause lists that back the combo
 * boxes. Each failed check shows a message, usually switches `tabIndividuo` to the page holding
 * the problem field, and returns false before anything is saved.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Interface;
using Selrilia.Negocio;
using System.Data;
using System.Drawing;
using ComboBox = System.Windows.Forms.ComboBox;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    /// <summary>
    /// Formulario de alta y modificación de especímenes.
    /// </summary>
    
    
    public partial class formAltaIndividuo : Form, Selrilia.Interface.itfHijoMdi
    {
        #region Metodos

        /// <summary>
        /// Se guardan los datos
        /// </summary>
        /// <returns>Si ha terminado el proceso</returns>
        public bool Guardar()
        {
            // Starts as false, and every validation exit returns it unchanged. It becomes true
            // only after a save that ends the form's work.
            bool resultado = false;
            try
            {

                String titulo;
                // For a non-polygamous species with an internal father, one selected `Padre` with
                // a positive ID is required. Page 0 is shown so the user lands where the father is
                // chosen.
                if (rbInterno.Checked && especie.Poligama == false)
                {
                    if (Padre == null || Padre.ID < 1)
                    {
                        String err = RecursosLocales.GetString("zzzFaltaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        this.tabIndividuo.SelectedIndex = 0;
                        System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return resultado;
                    }
                }
                // For a polygamous species, the error fires only when both the father list is null
                // or empty and `Padre` is null. A non-null `Padre` with any ID therefore lets an
                // empty list pass this check.
                if (rbInterno.Checked && especie.Poligama == true && (listaPadres == null || listaPadres.Count < 1))
                {
                    {
                        if (Padre == null)
                        {
                            String err = RecursosLocales.GetString("zzzlistaPadres");
                            titulo = RecursosLocales.GetString("faltanDatos");
                            this.tabIndividuo.SelectedIndex = 1;
                            System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return resultado;
                        }
                    }
                }
                // Mirrors the father check for the mother: a non-polygamous species with an
                // internal mother needs `Madre` set with a positive ID.
                if (rbMadreInterna.Checked && especie.Poligama == false)
                {
                    if (Madre == null || Madre.ID < 1)
                    {
                        String err = RecursosLocales.GetString("zzzFaltaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        this.tabIndividuo.SelectedIndex = 0;
                        System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return resultado;
                    }
                }
                // Polygamous counterpart for mothers: an empty `listaMadres` is accepted when
                // `Madre` is not null.
                if (rbMadreInterna.Checked && especie.Poligama == true && (listaMadres == null || listaMadres.Count < 1))
                {
                    if (Madre == null)
                    {
                        String err = RecursosLocales.GetString("zzzlistaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        this.tabIndividuo.SelectedIndex = 1;
                        System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return resultado;
                    }
                }
                // An external mother requires a trimmed, non-blank origin name. Page 1 is shown
                // for this error.
                if (rbMadreExterna.Checked && txbNombreOrigen.Text.Trim() == String.Empty)
                {
                    String err = RecursosLocales.GetString("zzzIndentificarOrigen");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    this.tabIndividuo.SelectedIndex = 1;
                    System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // An external mother also needs at least one identifying mark. The check passes if
                // any one of ring, second ring or microchip is filled; it fails only when all
                // three are blank.
                if (rbMadreExterna.Checked && txbAnilla.Text.Trim() == String.Empty && txbMicrochip.Text.Trim() == String.Empty && txbAnilla2.Text.Trim() == String.Empty)
                {
                    String err = RecursosLocales.GetString("zzzSinAnilla");
                    
                    titulo = RecursosLocales.GetString("faltanDatos");
                    this.tabIndividuo.SelectedIndex = 0;
                    System.Windows.Forms.MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // For an external father, the error fires only when both the origin name and the
                // microchip are blank. A microchip alone satisfies this check, unlike the mother's
                // check above, which demands the name.
                if (rbExterno.Checked && txbNombreOrigen.Text.Trim() == String.Empty && txbMicrochip.Text.Trim() == String.Empty)
                {
                    String err = RecursosLocales.GetString("zzzIndentificarOrigen");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    this.tabIndividuo.SelectedIndex = 1;
                    MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // Same mark requirement as for the external mother: at least one of ring, second
                // ring or microchip must be non-blank.
                if (rbExterno.Checked && txbAnilla.Text.Trim() == String.Empty && txbMicrochip.Text.Trim() == String.Empty && txbAnilla2.Text.Trim() == String.Empty)
                {
                    String err = RecursosLocales.GetString("zzzSinAnilla");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    this.tabIndividuo.SelectedIndex = 0;
                    MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // An enclosure with a code and a positive ID, plus a species with a positive ID,
                // are required before anything is written.
                if (aviario == null || aviario.Codigo==null || aviario.ID < 1 || especie == null || especie.ID < 1)
                {
                    String err = RecursosLocales.GetString("zzzSinEspecie");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    this.tabIndividuo.SelectedIndex = 0;
                    MessageBox.Show(err, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // A new `IndividuoCompleto` is created when none is loaded. Its ID decides at the
                // end whether the record is edited or inserted.
                if (individuo == null)
                {
                    individuo = new IndividuoCompleto();
                }
                // The CITES situation ID comes from the combo's SelectedValue and is written only
                // when an item is selected; otherwise the stored situation is kept.
                if (cmbEstadosCites.SelectedIndex >= 0)
                {
                    if (individuo.DatosSituacionCITES == null)
                    {
                        individuo.DatosSituacionCITES = new SituacionCITES();
                    }
                    individuo.DatosSituacionCITES.ID = Convert.ToInt32(cmbEstadosCites.SelectedValue);
                }
                // The reason text is only overwritten when the box has text, so clearing the box
                // leaves the stored reason in place.
                if (!String.IsNullOrEmpty(txbMotivoSituacion.Text))
                {
                    individuo.MotivoSituacionCITES = txbMotivoSituacion.Text;
                }
                // The picker's Checked state means the date is in use; unchecked stores null
                // rather than the picker's value.
                if (dtFechaEstadoCites.Checked)
                {
                    individuo.FechaSituacionCITES = dtFechaEstadoCites.Value;
                }
                else
                {
                    individuo.FechaSituacionCITES = null;
                }
                // The source egg is linked by its ID only.
                if (huevoOrigen != null)
                {
                    if (individuo.DatosHuevo == null)
                    {
                        individuo.DatosHuevo = new Huevo();
                    }
                    // These CITES, reason, date and egg fields are set before the duplicate checks
                    // below, so a rejected save still leaves them changed on `individuo`.
                    individuo.DatosHuevo.ID = huevoOrigen.ID;
                }
                // Runs an exact-ring search in the active collection. One match that is this same
                // record, as when editing, is allowed. Example: while editing ID 12, a single hit
                // with ID 12 passes; a single hit with ID 30 is rejected; two hits are rejected
                // even if one of them is ID 12.
                if (!txbAnilla.Text.Equals(string.Empty))
                {
                    FiltroIndividuos filtroAnillaExacta = new FiltroIndividuos();
                    filtroAnillaExacta.BuscarAnillaExacta(txbAnilla.Text.Trim());
                    IndividuoLista listaRepetido =
                        negocio_individuos.Listar(filtroAnillaExacta, (int)UsuarioActivo.IDColeccionActiva);
                    if (listaRepetido.Count == 1)
                    {
                        if (listaRepetido[0].ID != individuo.ID)
                        {
                            titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                            String mens = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                            MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return resultado;
                        }
                    }
                    else if (listaRepetido.Count > 1)
                    {
                        titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                        string mens = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                        MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return resultado;
                    }
                }
                // When both parents are external, the father and mother texts may not be the same
                // non-empty value after trimming. For example, "M-5" in both boxes is rejected.
                if (rbExterno.Checked && rbMadreExterna.Checked && txbMadreExterna.Text.Trim().Equals(txbPadreExterno.Text.Trim()) &&
                    !txbPadreExterno.Text.Trim().Equals(string.Empty) && !txbMadreExterna.Text.Trim().Equals(string.Empty))
                {
                    titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                    String mens = RecursosLocales.GetString("zzzMsgMadreYPadreRepetidos");
                    MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return resultado;
                }
                // One filter object is shared by both ring searches below.
                FiltroIndividuos filtro = new FiltroIndividuos();
                // For each record found by the second ring, both of its ring fields are compared
                // with both entered rings using exact equality. This way neither entered ring can
                // match either ring slot of a different specimen. Example: typing second ring "A7"
                // while specimen 30 has Anilla "A7" gives the second-ring error.
                if (!txbAnilla2.Text.Trim().Equals(string.Empty))
                {
                    filtro.BuscarAnilla(txbAnilla2.Text.Trim());
                    foreach (Individuo indAux in negocio_individuos.Listar(filtro, (int)UsuarioActivo.IDColeccionActiva))
                    {
                        if ((indAux.Anilla != null && indAux.Anilla.Equals(txbAnilla2.Text.Trim())) ||
                            (indAux.Anilla2 != null && indAux.Anilla2.Equals(txbAnilla2.Text.Trim())))
                        {
                            // A match on the record's own ID is ignored, so saving an unchanged
                            // record does not collide with itself.
                            if (individuo.ID != indAux.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnilla2Repetida");
                                string mens = RecursosLocales.GetString("zzzMsgAnilla2Repetida");
                                MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                txbAnilla2.Focus();
                                return resultado;
                            }
                        }
                        if ((indAux.Anilla != null && indAux.Anilla.Equals(txbAnilla.Text.Trim())) ||
                            (indAux.Anilla2 != null && indAux.Anilla2.Equals(txbAnilla.Text.Trim())))
                        {
                            if (individuo.ID != indAux.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                                String mens = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                                txbAnilla.Focus();
                                MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return resultado;
                            }
                        }
                    }
                }
                // Repeats the cross-check for records found by the main ring. A value that only
                // matches in the other ring slot is still caught even if the first search did not
                // return it.
                if (!txbAnilla.Text.Trim().Equals(string.Empty))
                {
                    filtro.BuscarAnilla(txbAnilla.Text.Trim());
                    foreach (Individuo indAux in negocio_individuos.Listar(filtro, (int)UsuarioActivo.IDColeccionActiva))
                    {
                        if ((indAux.Anilla != null && indAux.Anilla.Equals(txbAnilla2.Text.Trim())) ||
                            (indAux.Anilla2 != null && indAux.Anilla2.Equals(txbAnilla2.Text.Trim())))
                        {
                            if (individuo.ID != indAux.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnilla2Repetida");
                                string mens = RecursosLocales.GetString("zzzMsgAnilla2Repetida");
                                txbAnilla2.Focus();
                                MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return resultado;
                            }
                        }
                        if ((indAux.Anilla != null && indAux.Anilla.Equals(txbAnilla.Text.Trim())) ||
                            (indAux.Anilla2 != null && indAux.Anilla2.Equals(txbAnilla.Text.Trim())))
                        {
                            if (individuo.ID != indAux.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                                string mens = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                                txbAnilla.Focus();
                                MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return resultado;
                            }
                        }
                    }
                    
                }

                // The microchip check uses a fresh filter, so no ring criteria carry over. A
                // candidate blocks the save only if its microchip equals the trimmed input exactly
                // and it belongs to a different record.
                if (!txbMicrochip.Text.Trim().Equals(string.Empty))
                {
                    filtro = new FiltroIndividuos();
                    filtro.BuscarMicrochip(txbMicrochip.Text.Trim());
                    foreach (Individuo indAux in negocio_individuos.Listar(filtro, (int)UsuarioActivo.IDColeccionActiva))
                    {
                        if (indAux.Microchip.Equals(txbMicrochip.Text.Trim()) && individuo.ID != indAux.ID)
                        {
                            titulo = RecursosLocales.GetString("zzzcabChipRepetido");
                            string mens = RecursosLocales.GetString("zzzMsgChipRepetido");
                            MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txbMicrochip.Focus();
                            return resultado;
                        }
                    }
                }
                // Si el identificador no esta vacío hay que comprobar que no esté repetido
                filtro = new FiltroIndividuos();
                // Identifiers are compared after trimming both sides, so " X1 " stored and "X1"
                // typed count as the same value.
                if (!txbIdentificador.Text.Trim().Equals(string.Empty))
                {
                    filtro.BuscarIdentificador(txbIdentificador.Text.Trim());
                    foreach (Individuo indAux in negocio_individuos.Listar(filtro, (int)UsuarioActivo.IDColeccionActiva))
                    {
                        if (indAux.Identificador.Trim().Equals(txbIdentificador.Text.Trim()) && indAux.ID != individuo.ID)
                        {
                            titulo = RecursosLocales.GetString("zzzcabIdentificadorRepetido");
                            string mens = RecursosLocales.GetString("zzzMsgIdentificadorRepetido");
                            MessageBox.Show(mens, titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txbIdentificador.Focus();
                            return resultado;
                        }
                    }
                }
                // From here on, no further checks of the earlier kind run, and the controls are
                // mapped onto `individuo`.
                individuo.ExentoRemision = chExento.Checked;
                individuo.DatosEspecie = especie;
                individuo.DatosGenero = genero;
                // When no subspecies is selected, it is cleared. When a subspecies is selected but
                // its value is 0 or less, the stored subspecies is kept unchanged.
                if (cmbSupespecie.SelectedIndex >= 0)
                {
                    if (Convert.ToInt32(cmbSupespecie.SelectedValue) > 0)
                    {
                        individuo.DatosSubespecie = new Item();
                        individuo.DatosSubespecie.ID = Convert.ToInt32(cmbSupespecie.SelectedValue);
                    }
                }
                else
                {
                    individuo.DatosSubespecie= null;
                }
                // A non-polygamous species stores a single internal father as an ID plus display
                // text, while a polygamous one takes the form's father list. An external father
                // stores only text, clears the internal ID and replaces the list with an empty
                // one.
                if (rbInterno.Checked)
                {
                    if (!especie.Poligama)
                    {
                        individuo.IDPadreInterno = Padre.ID;
                        individuo.PadreInterno = txbPadre.Text;
                    }
                    else
                    {
                        // Assigns the form's list itself, so `individuo` and the form refer to the
                        // same list object.
                        individuo.ListaPadres = listaPadres;
                    }
                }
                else
                {
                    individuo.PadreExterno = txbPadreExterno.Text;
                    individuo.IDPadreInterno = null;
                    individuo.ListaPadres = new ItemsLista();
                }
                // The birth-report flag and date follow the picker's Checked state.
                if (dtRemiteNacimiento.Checked)
                {
                    individuo.RemitidoNacimiento = true;
                    individuo.FechaRemitidoNacimiento = dtRemiteNacimiento.Value;
                }
                else
                {
                    individuo.RemitidoNacimiento = false;
                    individuo.FechaRemitidoNacimiento = null;
                }
                // The mother is handled the same way as the father: a single ID and text, or the
                // shared list for polygamous species, or external text with the internal links
                // cleared.
                if (rbMadreInterna.Checked)
                {
                    if (!especie.Poligama)
                    {
                        individuo.IDMadreInterno = Madre.ID;
                        individuo.MadreInterno = txbMadre.Text;
                    }
                    else
                    {
                        individuo.ListaMadres = listaMadres;
                    }  
                }
                else
                {
                    individuo.MadreExterno = txbMadreExterna.Text;
                    individuo.IDMadreInterno = null;
                    individuo.ListaMadres = new ItemsLista();
                }
                // Origin data is kept only when an origin name was entered; otherwise any stored
                // origin is dropped.
                if (!txbNombreOrigen.Text.Equals(String.Empty))
                {
                    if (individuo.DatosOrigen == null)
                    {
                        individuo.DatosOrigen = new Origen();
                    }
                    individuo.DatosOrigen.Ciudad = txbCiudadOrigen.Text;
                    individuo.DatosOrigen.CodigoPostal = txbCodigoPostalOrigen.Text;
                    // The country comes from the list backing the combo, at the same index, so the
                    // list's order must match the combo's items. Without a country, the method
                    // stops with false and `individuo` is left partly updated.
                    if (cmbOrigPais.SelectedIndex >= 0)
                    {
                        individuo.DatosOrigen.DatosPais = listaPaisesOrigen[cmbOrigPais.SelectedIndex];
                    }
                    else
                    {
                        var err = "Faltan datos";
                        var mensaje = "debe seleccionar el pais de datos ";
                        MessageBox.Show(mensaje, err, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                   
                    individuo.DatosOrigen.Direccion = txbDireccionOrigen.Text;
                    individuo.DatosOrigen.Cites = txbCitesOrig.Text;
                    individuo.DatosOrigen.FechaEntrada = dtRecepcion.Value.Date;
                    individuo.DatosOrigen.Nombre = txbNombreOrigen.Text;
                    individuo.DatosOrigen.Observaciones = txbObservacionOrigen.Text;
                    individuo.DatosOrigen.Region = txbProvinciaOrigen.Text;
                    individuo.DatosOrigen.DNI = txbDNIOrigen.Text;
                    individuo.DatosOrigen.email = txbEmailOrigen.Text;
                    individuo.DatosOrigen.Fax = txbFaxOrigen.Text;
                    individuo.DatosOrigen.NucleoZ = txbNucleoZOrigen.Text;
                    individuo.DatosOrigen.telefono = txbTelefonoOrigen.Text;
                    individuo.DatosOrigen.FechaEntrada = dtRecepcion.Value.Date;
                    // Only sets the report data when the picker is checked. The reconciliation
                    // further down handles the unchecked case.
                    if (dtRemiteAltaExterno.Checked)
                    {
                        individuo.RemitidoAltaExterno = true;
                        individuo.FechaRemitidoAltaExterno = dtRemiteAltaExterno.Value.Date;
                    }
                }
                else
                {
                    individuo.DatosOrigen = null;
                }
                // With neither male nor female checked, the sex is stored as not detected.
                if (rbMacho.Checked)
                {
                    individuo.Sexo = Individuo.ETipoSexo.Macho;
                }
                else if (rbHembra.Checked)
                {
                    individuo.Sexo = Individuo.ETipoSexo.Hembra;
                }
                else
                {
                    individuo.Sexo = Individuo.ETipoSexo.NoDetectado;
                }
                if (rbEjemplar.Checked)
                {
                    individuo.TipoEspecimen = Individuo.ETipoEspecimen.Ejemplar;
                }
                else
                {
                    individuo.TipoEspecimen = Individuo.ETipoEspecimen.Recien_nacido;
                }
                if (dtRemiteNacimiento.Checked)
                {
                    individuo.RemitidoNacimiento = true;
                }
                // The birth date is taken with its time part here. If the picker is checked, it is
                // replaced further down by the date part only.
                individuo.FechaNacimiento = dtFechNacimiento.Value;
                
                 { 
                    // This block runs before the ring and microchip are copied at the lines
                    // further down, so `individuo.Anilla` and `Microchip` still hold the stored
                    // values. A mark counts as new when the box has text and the stored field is
                    // empty. Example: stored Anilla empty, user types "B12", which sets
                    // FechaAnillamiento to now. Moving the copy above this block would hide the
                    // change.
                    if (!individuo.RemitidoAnillado)
                    {
                        if ((!string.IsNullOrEmpty(txbAnilla.Text) && string.IsNullOrEmpty(individuo.Anilla)) ||
                            (string.IsNullOrEmpty(individuo.Microchip) && !string.IsNullOrEmpty(txbMicrochip.Text)))
                        {

                            individuo.FechaAnillamiento = DateTime.Now;
                            {
                                // When a new mark appears and the birth or external entry was
                                // already reported, the CITES situation ID is set to 1.
                                if (individuo.RemitidoNacimiento || individuo.RemitidoAltaExterno)
                                {
                                    individuo.DatosSituacionCITES.ID = 1;
                                }
                            }
                        }
                    }
                    // If marking was reported but the report picker is now unchecked, the report
                    // flag and date are cleared. The CITES situation ID returns to 1 when a ring
                    // or microchip is present.
                    if (individuo.RemitidoAnillado && !dtFechaRemiteMacado.Checked)
                    {
                        individuo.RemitidoAnillado = false;
                        individuo.FechaRemitidoAnillado =  (DateTime?)null;
                        if (!String.IsNullOrEmpty(txbAnilla.Text) || !String.IsNullOrEmpty(txbMicrochip.Text))
                        {
                            individuo.DatosSituacionCITES.ID = 1;
                        }
                    }
                }
                // The flag is only synchronised when it differs from the picker. If the marking
                // was already reported and the picker stays checked, a changed date in the picker
                // is not written here.
                if (individuo.RemitidoAnillado != dtFechaRemiteMacado.Checked)
                {
                    individuo.RemitidoAnillado = dtFechaRemiteMacado.Checked;
                    if (dtFechaRemiteMacado.Checked)
                    {
                        individuo.FechaRemitidoAnillado =    dtFechaRemiteMacado.Value;
                    }
                    else
                    {
                        individuo.FechaRemitidoAnillado = null;
                    }
                }
                // Same synchronisation for the external-entry report. The date set here is
                // overwritten just below by the picker's date part or null.
                if (individuo.RemitidoAltaExterno != dtRemiteAltaExterno.Checked)
                {
                    individuo.RemitidoAltaExterno = dtRemiteAltaExterno.Checked;
                    if (dtRemiteAltaExterno.Checked)
                    {
                        individuo.FechaRemitidoAltaExterno =  dtRemiteAltaExterno.Value;
                    }
                    else
                    {
                        individuo.FechaRemitidoAltaExterno = null;
                    }
                }
                // The identifiers are copied only now, after the new-mark detection above has
                // compared the old values.
                individuo.Anilla = txbAnilla.Text.Trim();
                individuo.Marca = txbMarca.Text.Trim();
                individuo.Microchip = txbMicrochip.Text.Trim();
                // The first procedence is taken by combo index from its backing list, so an item
                // must be selected and the list order must match the combo.
                individuo.DatosProcedencia1 = listadoProcedencias[cmbTiposIndividuo.SelectedIndex];
                // The second procedence is stored as an ID-only object, and only while its combo
                // is enabled and has a selection; otherwise it is cleared.
                if (cmbProdencia2.Enabled && cmbProdencia2.SelectedIndex > -1)
                {
                    individuo.DatosProcedencia2 = new Procedencia();
                    individuo.DatosProcedencia2.ID = listadoProcedencias2[cmbProdencia2.SelectedIndex].ID;
                }
                else
                {
                    individuo.DatosProcedencia2 = null;
                }
                // Compared before the assignment below. A second ring that is non-empty and
                // differs from the stored one gets today as its ringing date.
                if (txbAnilla2.Text != String.Empty && individuo.Anilla2 != txbAnilla2.Text)
                {
                    individuo.FechaAnillamiento2 = DateTime.Today;
                }
                individuo.Anilla2 = txbAnilla2.Text;
                // A checked ringing-date picker overrides the automatic date set for a new mark
                // above.
                if (dtFechaAnillado.Checked)
                {
                    individuo.FechaAnillamiento = dtFechaAnillado.Value;
                }
                
                if (dtRemiteAltaExterno.Checked)
                {
                    individuo.FechaRemitidoAltaExterno = dtRemiteAltaExterno.Value.Date;
                }
                else
                {
                    individuo.FechaRemitidoAltaExterno = null;
                }
                if (dtFechNacimiento.Checked)
                {
                    individuo.FechaNacimiento = dtFechNacimiento.Value.Date;
                }
                else
                {
                    individuo.FechaRemitidoNacimiento = null;
                }
                // On a checked write-off, the cause is taken by combo index, and the CITES
                // situation ID follows from it. Cause ID 1 gives 5 when a destination CITES text
                // exists and 6 otherwise; any other cause gives 2.
                if (chBaja.Checked)
                {
                    individuo.DatosBaja = listatiposBaja[cmbCausaBaja.SelectedIndex];
                    individuo.FechaBaja = dtFechBaja.Value.Date;
                    if (individuo.DatosBaja != null && individuo.DatosBaja.ID == 1)
                    {
                        if (!string.IsNullOrEmpty(txbRCitesDestino.Text))
                        {
                            individuo.DatosSituacionCITES.ID = 5;
                        }
                        else
                        {
                            individuo.DatosSituacionCITES.ID = 6;
                        }
                    }
                    else
                    {
                        individuo.DatosSituacionCITES.ID = 2;
                    }
                    // The report flag and date for the write-off follow the picker's Checked
                    // state.
                    individuo.RemitidoBaja = dtFechRemiteBaja.Checked;
                    if (dtFechRemiteBaja.Checked)
                    {
                        individuo.FechaRemitidoBaja =  dtFechRemiteBaja.Value;
                        individuo.RemitidoBaja = true;
                    }
                    else
                    {
                        individuo.FechaRemitidoBaja = null;
                        individuo.RemitidoBaja = false;
                    }
                    // Every pairing still open, meaning it has no end date or ends after today, is
                    // closed at the write-off date. It is then removed through the business layer,
                    // identified by this specimen, the partner's ID and the pairing's start date.
                    if (individuo.ListaEmparejamientos.Count > 0)
                    {
                        individuo.Emparejado = false;
                        foreach (Emparejamiento emparejamiento in individuo.ListaEmparejamientos)
                        {
                            if (emparejamiento.FechaFin == null || emparejamiento.FechaFin.Value > DateTime.Today)
                            {
                                emparejamiento.FechaFin = individuo.FechaBaja.Value;
                                negocio_individuos.EliminarEmparejamiento(individuo.ID, 
                                    emparejamiento.DatosPareja.ID, emparejamiento.FechaInicio,(int) UsuarioActivo.IDColeccionActiva);
                            }
                        }
                    }
                }
                else
                {
                    // When the write-off box is unchecked, the stored cause is read before being
                    // cleared. A previous cause ID 1 that had been reported sets the CITES
                    // situation ID to 7. After that, the status ID resets to 1 and the write-off
                    // data is removed.
                    if (individuo.DatosBaja != null && individuo.DatosBaja.ID == 1 && individuo.RemitidoBaja)
                    {
                        individuo.DatosSituacionCITES.ID = 7;
                    }
                    individuo.DatosEstado.ID = 1;
                    individuo.DatosBaja = null;
                    individuo.FechaBaja = null;
                }
                // Destination data is kept only for a written-off specimen with a destination
                // name. Its country is taken by combo index from the destination country list.
                if (chBaja.Checked && !txbNombreDest.Text.Equals(String.Empty))
                {
                    if (individuo.DatosDestino == null)
                    {
                        individuo.DatosDestino = new Destino();
                    }
                    individuo.DatosDestino.Nombre = txbNombreDest.Text;
                    individuo.DatosDestino.CodigoPostal = txbCodigoPostalDest.Text;
                    individuo.DatosDestino.DatosPais = listaPaisesDestino[cmbDestPais.SelectedIndex];
                    individuo.DatosDestino.Direccion = txbDireccionDest.Text;
                    individuo.DatosDestino.FechaSalida = dtEnvio.Value.Date;
                    individuo.DatosDestino.Ciudad = txbCiudadDest.Text;
                    individuo.DatosDestino.Observaciones = txbObservacionDest.Text;
                    individuo.DatosDestino.Region = txbProvinciaDest.Text;
                    individuo.DatosDestino.DNI = txbDniDest.Text;
                    individuo.DatosDestino.email = txbEmailDest.Text;
                    individuo.DatosDestino.NucleoZ = txbNucleoZDest.Text;
                    individuo.DatosDestino.telefono = txbTelefonoDest.Text;
                    individuo.DatosDestino.Cites = txbRCitesDestino.Text;
                    individuo.DatosDestino.Fax = txbFaxDest.Text;
                    individuo.DatosDestino.FechaSalida = dtEnvio.Value.Date;
                }
                else
                {
                    individuo.DatosDestino = null;
                }
                // The second ring is assigned again, trimmed this time, replacing the untrimmed
                // value set earlier.
                individuo.DatosRecinto = aviario;
                individuo.Identificador = txbIdentificador.Text;
                individuo.Cites = this.txbCites.Text;
                individuo.Anilla2 = this.txbAnilla2.Text.Trim();
                // A CITES country is stored as an ID-only object from the combo's SelectedValue,
                // or cleared when nothing is selected.
                if (cmbPaisCites.SelectedIndex >= 0)
                {
                    individuo.DatosPaisCITES = new PaisCITES();
                    individuo.DatosPaisCITES.ID = Convert.ToInt32(cmbPaisCites.SelectedValue);
                }
                else
                {
                    individuo.DatosPaisCITES = null;
                }
                // The status ID is recomputed from scratch, starting at 1. A quarantine that has
                // started and either has no end or ends after today sets it to 3, and the first
                // such quarantine ends the loop.
                individuo.DatosEstado.ID = 1;
                if (individuo.ListaCuarentenas != null && individuo.ListaCuarentenas.Count > 0)
                {
                    foreach (Cuarentena cuarentena in individuo.ListaCuarentenas)
                    {
                        if (cuarentena.FechaInicio <= DateTime.Today && (cuarentena.FechaFin > DateTime.Today || cuarentena.FechaFin == null))
                        {
                            individuo.DatosEstado.ID = 3;
                            break;
                        }
                    }
                }
                // The write-off affects the status only when no active quarantine set it to 3.
                // Cause ID 1 gives status 2; any other cause gives 4 and stores the cause-of-death
                // text. Example: cause ID 3 with no active quarantine gives status 4, but with an
                // active quarantine the status stays 3.
                if (individuo.DatosEstado.ID == 1 && chBaja.Checked)
                {
                    if (listatiposBaja[cmbCausaBaja.SelectedIndex].ID == 1)
                    {
                        individuo.DatosEstado.ID = 2; 
                    }
                    else
                    {
                        individuo.DatosEstado.ID = 4;
                        individuo.MotivoBaja = txbCausasMuerte.Text;
                    }
                }
                // A positive ID means an existing record, so it is edited; an ID of 0 or less,
                // including the -1 set in continue mode, inserts a new one.
                if (individuo.ID > 0)
                {
                    negocio_individuos.Editar(individuo, (int)UsuarioActivo.IDColeccionActiva);
                }
                else
                {
                    negocio_individuos.NuevoCompleto(individuo, (int)UsuarioActivo.IDColeccionActiva);
                }
                // In continue mode, answering yes clears the identifying fields and resets the ID
                // to -1 so the next save inserts a new record; the pairings belong to the saved bird
                // and are cleared. Species, parents and the other data stay as a template. The method returns false so the form stays open.
                if (seguirCreando)
                {
                    titulo = RecursosLocales.GetString("zzzcabSeguir");
                    if (MessageBox.Show(RecursosLocales.GetString("zzzSeguir"), titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        txbAnilla.Text = string.Empty;
                        txbAnilla2.Text = string.Empty;
                        txbMicrochip.Text = string.Empty;
                        txbIdentificador.Text = string.Empty;
                        txbCites.Text = string.Empty;
                        txbMarca.Text = string.Empty;
                        individuo.ID = -1;
                        individuo.DatosOrigen = null;
                        individuo.DatosDestino = null;
                        individuo.ListaEmparejamientos.Clear();
                        txbEmparejamiento.Text = string.Empty;
                        return false;
                    }
                    // Answering no in continue mode reports success, the same as a normal save.
                    resultado = true;

                }
                else
                {
                    resultado = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not handled here. Failures in the lookups or in persistence
                // propagate to the caller, and no result is returned.
                throw ex;
            }
            // Returns true only when a save completed and continue mode was not chosen with yes.
            return resultado;
        }
        #endregion
    }
}

/*
 * Checks the individual-registration form, then writes it into `individuo` and saves it through
 * `negocio_individuos`, plus the small helpers and event handlers that support that form.
 * `GuardarParaDoc` runs in a fixed order: the parent, origin and identification checks come first,
 * then the uniqueness checks for rings, microchip and identifier against the active collection.
 * After that it copies the form fields, derives the state from quarantines and the discharge, and
 * finally calls `Editar` or `NuevoCompleto`. `CargarGridPadre` and `CargarGridMadre` fill
 * `listaPadres` and `listaMadres`, which the save checks for polygamous species. The discharge
 * helpers switch controls on or off to match the discharge checkbox and the selected discharge
 * type.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Selrilia.Clases;
using Selrilia.Negocio;
using Selrilia.Interface;
using Selrilia.Clases.Filtros;
using System.Linq;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    public partial class formAltaIndividuo : Form, itfHijoMdi
    {
        #region Métodos
        /// <summary>
        ///  Realiza una comprobación de consistencia de datos interno de los datos recogidos en el formulario y guarda el individuo
        /// </summary>
        /// <returns>True si son correctos. False, en caso contrario</returns>
        public bool GuardarParaDoc()
        {
            // Each failing check sets `resultado` to false and returns at once, so the user sees
            // only the first problem found and nothing is saved.
            string titulo;
            bool resultado;

            try
            {
                // An internal father of a species that is not polygamous needs a selected `Padre`
                // with an ID of 1 or more. Tab 0 is selected so the user lands where the missing
                // data is entered.
                if (rbInterno.Checked && !especie.Poligama)
                {
                    if ((Padre == null) || (Padre.ID < 1))
                    {

                        string msgError = RecursosLocales.GetString("zzzFaltaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        tabIndividuo.SelectedIndex = 0;
                        MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resultado = false;
                        return resultado;
                    }
                }
                // For a polygamous species the parents come from `listaPadres`, which
                // `CargarGridPadre` fills. A null or empty list is rejected, and tab 1 is shown.
                if (rbInterno.Checked && especie.Poligama)
                {
                    if ((listaPadres == null) || (listaPadres.Count < 1))
                    {

                        string msgError = RecursosLocales.GetString("zzzlistaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        tabIndividuo.SelectedIndex = 1;
                        MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resultado = false;
                        return resultado;
                    }

                }
                // This mirrors the father check for the mother. Both use the same message key, so
                // the user is not told which parent is missing.
                if (rbMadreInterna.Checked && !especie.Poligama)
                {
                    if ((Madre == null) || (Madre.ID < 1))
                    {

                        string msgError = RecursosLocales.GetString("zzzFaltaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        tabIndividuo.SelectedIndex = 0;
                        MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resultado = false;
                        return resultado;
                    }
                }
                // A polygamous internal mother needs at least one entry in `listaMadres`, which
                // `CargarGridMadre` fills.
                if (rbMadreInterna.Checked && especie.Poligama)
                {
                    if ((listaMadres == null) || (listaMadres.Count < 1))
                    {

                        string msgError = RecursosLocales.GetString("zzzlistaPadres");
                        titulo = RecursosLocales.GetString("faltanDatos");
                        tabIndividuo.SelectedIndex = 1;
                        MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resultado = false;
                        return resultado;
                    }

                }

                // An external mother needs an origin name. Only the trimmed text is tested, so a
                // name made only of spaces counts as empty.
                if (rbMadreExterna.Checked && txbNombreOrigen.Text.Trim() == string.Empty)
                {

                    string msgError = RecursosLocales.GetString("zzzIndentificarOrigen");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    tabIndividuo.SelectedIndex = 1;
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;
                }
                // An external mother also needs at least one identification: first ring, microchip
                // or second ring. The check fails only when all three are blank.
                if (rbMadreExterna.Checked && txbAnilla.Text.Trim() == string.Empty && txbMicrochip.Text.Trim() == string.Empty && txbAnilla2.Text.Trim() == string.Empty)
                {

                    string msgError = RecursosLocales.GetString("zzzSinAnilla");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    tabIndividuo.SelectedIndex = 0;
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;
                }

                // For an external father the check fails only when both the origin name and the
                // microchip are blank. If either one is filled in, the check passes.
                if (rbExterno.Checked && txbNombreOrigen.Text.Trim() == string.Empty && txbMicrochip.Text.Trim() == string.Empty)
                {

                    string msgError = RecursosLocales.GetString("zzzIndentificarOrigen");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    tabIndividuo.SelectedIndex = 1;
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;
                }
                // An external father, like an external mother, needs at least one of the three
                // identifications filled in.
                if (rbExterno.Checked && txbAnilla.Text.Trim() == string.Empty && txbMicrochip.Text.Trim() == string.Empty && txbAnilla2.Text.Trim() == string.Empty)
                {

                    string msgError = RecursosLocales.GetString("zzzSinAnilla");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    tabIndividuo.SelectedIndex = 0;
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;
                }

                // The enclosure (`aviario`) must have a code and a positive ID, and the species
                // must have a positive ID. Any one of the five conditions failing rejects the
                // save.
                if ((aviario == null) || (aviario.Codigo == null) || (aviario.ID < 1) || (especie == null) || (especie.ID < 1))
                {

                    string msgError = RecursosLocales.GetString("zzzSinEspecie");
                    titulo = RecursosLocales.GetString("faltanDatos");
                    tabIndividuo.SelectedIndex = 0;
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;
                }

                // When no individual has been loaded, a new object is created to collect the data.
                // Whether it is later inserted or updated depends only on its ID at the end of the
                // method.
                if (individuo == null)
                {
                    individuo = new IndividuoCompleto();
                }

                // When the individual comes from an egg, only the egg's ID is copied into
                // `DatosHuevo`. If no egg data exists yet, a new `Huevo` is created to hold it.
                if (huevoOrigen != null)
                {
                    if (individuo.DatosHuevo == null)
                    {
                        individuo.DatosHuevo = new Huevo();
                    }

                    individuo.DatosHuevo.ID = huevoOrigen.ID;
                }

                FiltroIndividuos filtro;
                IndividuoLista lista;

                //comprobar no existan anillas repetidas
                if (txbAnilla.Text.Equals(string.Empty) == false)
                {
                    // The first duplicate check uses an exact ring search within the active
                    // collection. Its result count decides the case below.
                    filtro = new FiltroIndividuos();
                    filtro.BuscarAnillaExacta(txbAnilla.Text.Trim());
                    lista = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                    //si está repetida
                    if (lista.Count == 1)
                    {
                        // A single match is allowed only when it is the record being edited. For
                        // example, when editing individual 12 whose ring is already stored, the
                        // search returns individual 12 and the save continues.
                        if (lista[0].ID != individuo.ID)
                        {
                            titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                            string msgError = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                            MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            resultado = false;
                            return resultado;
                        }
                    }
                    else
                        if (lista.Count > 1)
                    {
                        // Two or more matches are always rejected, even when one of them is the
                        // record being edited.
                        titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                        string msgError = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                        MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resultado = false;
                        return resultado;
                    }
                }

                // When both parents are external and their trimmed names are identical and not
                // empty, the save is rejected. Two blank names do not trigger this.
                if ((rbExterno.Checked) && (rbMadreExterna.Checked) && txbMadreExterna.Text.Trim().Equals(txbPadreExterno.Text.Trim()) &&
                    !txbPadreExterno.Text.Trim().Equals(string.Empty) && !txbMadreExterna.Text.Trim().Equals(string.Empty))
                {
                    titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                    string msgError = RecursosLocales.GetString("zzzMsgMadreYPadreRepetidos");
                    MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    resultado = false;
                    return resultado;

                }
                // This filter is shared by the second-ring and first-ring searches that follow.
                // The microchip and identifier checks each create their own filter.
                filtro = new FiltroIndividuos();
                //si la anilla 2 no está vacía
                if (txbAnilla2.Text.Trim().Equals(string.Empty) == false)
                {
                    //comprobar si hay otro individuo con la misma a2 ó a1
                    filtro.BuscarAnilla(txbAnilla2.Text.Trim());
                    // The search runs on the second ring within the active collection. Each result
                    // is then compared again field by field, so only an exact match counts.
                    lista = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);

                    // Each result is checked against both typed rings. A stored `Anilla` or
                    // `Anilla2` equal to the typed second ring, or to the typed first ring, on any
                    // other individual rejects the save.
                    foreach (Individuo individ in lista)
                    {
                        //si coincide con una anilla2 registrada
                        if ((individ.Anilla != null && individ.Anilla.Equals(txbAnilla2.Text.Trim())) ||
                            (individ.Anilla2 != null && individ.Anilla2.Equals(txbAnilla2.Text.Trim())))
                        {
                            //si no es un individuo se esta editando
                            if (individuo.ID != individ.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnilla2Repetida");
                                string msgError = RecursosLocales.GetString("zzzMsgAnilla2Repetida");
                                MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txbAnilla2.Focus();
                                resultado = false;
                                return resultado;
                            }
                        }
                        // The first ring typed in the form is also compared against the records
                        // found by the second-ring search. The record being edited is excluded by
                        // comparing IDs.
                        if ((individ.Anilla != null && individ.Anilla.Equals(txbAnilla.Text.Trim())) ||
                            (individ.Anilla2 != null && individ.Anilla2.Equals(txbAnilla.Text.Trim())))
                        {
                            //si no es un individuo se esta editando
                            if (individuo.ID != individ.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                                string msgError = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                                txbAnilla.Focus();
                                MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                resultado = false;
                                return resultado;
                            }
                        }
                    }
                }
                //si la anilla 1 no está vacía
                if ((txbAnilla.Text.Trim().Equals(string.Empty)) == false)
                {
                    //comprobar si hay otro individuo con la misma a2 ó a1
                    filtro.BuscarAnilla(txbAnilla.Text.Trim());
                    // This repeats the cross-check using the first ring as the search term. A ring
                    // used as either ring on any other individual is refused in either field.
                    lista = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                    foreach (Individuo individ in lista)
                    {
                        // A match on the second ring focuses `txbAnilla2`, and a match on the
                        // first ring focuses `txbAnilla`. This puts the cursor on the field in
                        // conflict.
                        if ((individ.Anilla != null && individ.Anilla.Equals(txbAnilla2.Text.Trim())) ||
                            (individ.Anilla2 != null && individ.Anilla2.Equals(txbAnilla2.Text.Trim())))
                        {
                            //si no es un individuo se esta editando
                            if (individuo.ID != individ.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnilla2Repetida");
                                string msgError = RecursosLocales.GetString("zzzMsgAnilla2Repetida");
                                txbAnilla2.Focus();
                                MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                resultado = false;
                                return resultado;
                            }
                        }
                        if ((individ.Anilla != null && individ.Anilla.Equals(txbAnilla.Text.Trim())) ||
                            (individ.Anilla2 != null && individ.Anilla2.Equals(txbAnilla.Text.Trim())))
                        {
                            //si no es un individuo se esta editando
                            if (individuo.ID != individ.ID)
                            {
                                titulo = RecursosLocales.GetString("zzzcabAnillaRepetida");
                                string msgError = RecursosLocales.GetString("zzzMsgAnillaRepetida");
                                txbAnilla.Focus();
                                MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                resultado = false;
                                return resultado;
                            }
                        }
                    }
                }

                // The microchip search is only done when a microchip was typed. A blank microchip
                // never counts as a duplicate.
                if (txbMicrochip.Text.Trim().Equals(string.Empty) == false)
                {
                    filtro = new FiltroIndividuos();
                    filtro.BuscarMicrochip(txbMicrochip.Text.Trim());
                    lista = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                    foreach (Individuo joven in lista)
                    {
                        // A match needs the exact trimmed microchip text and a different ID. The
                        // record being edited may keep its own microchip.
                        if (joven.Microchip.Equals(txbMicrochip.Text.Trim()) && (individuo.ID != joven.ID))
                        {
                            titulo = RecursosLocales.GetString("zzzcabChipRepetido");
                            string micro = RecursosLocales.GetString("zzzMsgChipRepetido");
                            MessageBox.Show(micro, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txbMicrochip.Focus();
                            resultado = false;
                            return resultado;
                        }
                    }
                }

                // The identifier check starts from a new filter, so it does not carry over the
                // ring search set earlier.
                filtro = new FiltroIndividuos();
                //comprobar no haya identificadores repetidos.
                if (txbIdentificador.Text.Trim().Equals(string.Empty) == false)
                {
                    //comprobar si hay otro individuo con el mismo identificador
                    filtro.BuscarIdentificador(txbIdentificador.Text.Trim());
                    // Both sides are trimmed before comparing, so a stored identifier with
                    // trailing spaces still counts as a duplicate of the typed one.
                    lista = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                    foreach (Individuo individ in lista)
                    {
                        //si coincide con una indentificador registrado y no es el mismo que se está editando
                        if ((individ.Identificador.Trim().Equals(txbIdentificador.Text.Trim())) && (individ.ID != individuo.ID))
                        {
                            titulo = RecursosLocales.GetString("zzzcabIdentificadorRepetido");
                            string msgError = RecursosLocales.GetString("zzzMsgIdentificadorRepetido");
                            MessageBox.Show(msgError, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txbIdentificador.Focus();
                            resultado = false;
                            return resultado;
                        }
                    }
                }



                // From this point on, all checks have passed and the form values are copied into
                // `individuo`. Nothing is stored until the final `Editar` or `NuevoCompleto` call.
                individuo.ExentoRemision = chExento.Checked;

                individuo.DatosEspecie = especie;
                //asignación de padre según sea interno o externo
                if (rbInterno.Checked)
                {
                    // Only the fields for the chosen father option are written. The other father
                    // fields keep whatever the object already held.
                    if (!especie.Poligama)
                    {
                        individuo.IDPadreInterno = Padre.ID;
                        individuo.Anilla = txbAnilla.Text;
                        individuo.DatosEspecie = especie;
                    }
                    else
                    {
                        individuo.ListaPadres = listaPadres;
                    }
                }
                else
                {
                    // Any option other than an internal father saves the father as free text.
                    individuo.PadreExterno = txbPadreExterno.Text;
                }

                // Mother fields follow the same rule as the father: an internal single mother, a
                // polygamous mother list, or an external name as text.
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
                }

                // Origin data is kept only when an origin name is entered. An empty name sets
                // `DatosOrigen` to null and drops any origin loaded before.
                if (!(txbNombreOrigen.Text.Equals(string.Empty)))
                {
                    if (individuo.DatosOrigen == null)
                    {
                        individuo.DatosOrigen = new Origen();
                    }
                    individuo.DatosOrigen.Ciudad = txbCiudadOrigen.Text;
                    individuo.DatosOrigen.CodigoPostal = txbCodigoPostalOrigen.Text;
                    // The country is picked by position, so the items of `cmbOrigPais` and
                    // `listaPaisesOrigen` must be in the same order.
                    individuo.DatosOrigen.DatosPais = listaPaisesOrigen[cmbOrigPais.SelectedIndex];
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
                    // A checked external-registration date marks the individual as sent. The date
                    // is written again after the origin block, and there it is cleared when
                    // unchecked.
                    if (dtRemiteAltaExterno.Checked)
                    {
                        individuo.RemitidoAltaExterno = true;
                        individuo.FechaRemitidoAltaExterno = dtRemiteAltaExterno.Value;
                    }

                }
                else
                {
                    individuo.DatosOrigen = null;
                }


                // Sex follows the radio buttons. When neither male nor female is checked it is
                // stored as unknown.
                if (rbMacho.Checked)
                {
                    individuo.Sexo = Individuo.ETipoSexo.Macho;
                }
                else
                    if (rbHembra.Checked)
                {
                    individuo.Sexo = Individuo.ETipoSexo.Hembra;
                }
                else
                {
                    individuo.Sexo = Individuo.ETipoSexo.Desconocido;
                }

                // The birth date is written here whatever the state of its checkbox. The block
                // after the discharge section writes it again only when the checkbox is checked.
                individuo.FechaNacimiento = dtFechNacimiento.Value;


                individuo.Anilla = txbAnilla.Text;
                individuo.Marca = txbMarca.Text;
                individuo.Microchip = txbMicrochip.Text;


                // The type is assigned only when a combo item is selected and that position exists
                // in `listadoProcedencias`. Otherwise the previous value stays.
                if ((cmbTiposIndividuo.SelectedIndex > -1) && (listadoProcedencias.Count > cmbTiposIndividuo.SelectedIndex))
                {
                    individuo.DatosProcedencia1 = listadoProcedencias[cmbTiposIndividuo.SelectedIndex];
                }

                // The second ringing date is set to today only when the typed second ring is not
                // empty and differs from the one already on the object. For example, stored "X"
                // and typed "Y" gives today's date, while typing "X" again keeps the old date. The
                // comparison must run before the next line overwrites `Anilla2`.
                if (txbAnilla2.Text != string.Empty && individuo.Anilla2 != txbAnilla2.Text)
                {
                    individuo.FechaAnillamiento2 = DateTime.Today;

                }
                individuo.Anilla2 = txbAnilla2.Text;

                // The ringing date is only written when its date picker is checked. An unchecked
                // picker leaves the previous value on the object.
                if (dtFechaAnillado.Checked)
                {
                    individuo.FechaAnillamiento = dtFechaAnillado.Value;
                }
                // Unlike the origin block above, this also sets the external-registration date to
                // null when the picker is unchecked.
                if (dtRemiteAltaExterno.Checked)
                {
                    individuo.FechaRemitidoAltaExterno = dtRemiteAltaExterno.Value;
                }
                else
                {
                    individuo.FechaRemitidoAltaExterno = null;
                }

                // When the birth-date picker is checked, the birth date is written again from the
                // picker.
                if (dtFechNacimiento.Checked)
                {
                    individuo.FechaNacimiento = dtFechNacimiento.Value;
                }
                else
                {
                    individuo.FechaRemitidoNacimiento = null;
                }
                // The discharge cause is picked by the position in `cmbCausaBaja`, so that combo
                // and `listatiposBaja` must be in the same order. The sent date and flag are only
                // set when their picker is checked.
                if (chBaja.Checked)
                {
                    // With the discharge checkbox checked, the cause, the discharge date and,
                    // optionally, the date it was sent are copied. With it unchecked, the
                    // discharge data is cleared.
                    individuo.DatosBaja = listatiposBaja[cmbCausaBaja.SelectedIndex];
                    individuo.FechaBaja = dtFechBaja.Value;
                    if (dtFechRemiteBaja.Checked)
                    {
                        individuo.FechaRemitidoBaja = dtFechRemiteBaja.Value;
                        individuo.RemitidoBaja = true;
                    }
                }
                else
                {
                    individuo.DatosBaja = null;
                }
                // Destination data is kept only for a discharged individual with a destination
                // name. In any other case it is cleared.
                if (chBaja.Checked && !txbNombreDest.Text.Equals(string.Empty))
                {
                    if (individuo.DatosDestino == null)
                    {
                        individuo.DatosDestino = new Destino();
                    }
                    individuo.DatosDestino.Nombre = txbNombreDest.Text;
                    individuo.DatosDestino.CodigoPostal = txbCodigoPostalDest.Text;
                    // The destination country uses the same position-based lookup as the origin,
                    // this time in `listaPaisesDestino`.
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

                // The enclosure checked at the start is attached here. The second ring is stored
                // trimmed, replacing the untrimmed value written earlier.
                individuo.DatosRecinto = aviario;
                individuo.Identificador = txbIdentificador.Text;
                individuo.Cites = txbCites.Text;
                individuo.Anilla2 = txbAnilla2.Text.Trim();

                //reseteo a vivo
                individuo.DatosEstado.ID = 1;
                // The state was reset to 1 just above, and is then raised to 3 when any quarantine
                // is running today. The first quarantine found stops the search.
                if ((individuo.ListaCuarentenas != null) && (individuo.ListaCuarentenas.Count > 0))
                {
                    foreach (Cuarentena cuaren in individuo.ListaCuarentenas)
                    {
                        // A quarantine is running when it started on or before today and either
                        // has no end date or ends after today. For example, one from yesterday
                        // with no end counts, while one ending today does not.
                        if (cuaren.FechaInicio <= DateTime.Today && (cuaren.FechaFin > DateTime.Today || cuaren.FechaFin == null))
                        {
                            individuo.DatosEstado.ID = 3;
                            break;
                        }
                    }
                }

                //comprobar si hay que marcarlo como baja.
                if (individuo.DatosEstado.ID == 1 && chBaja.Checked == true)
                {
                    // A discharge only changes the state when no quarantine set it to 3 first. A
                    // discharge type with ID 1 gives state 2, and any other type gives state 4 and
                    // saves the cause of death text as the discharge reason.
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
                // A positive ID updates the existing record and any other value inserts a new one.
                // Both calls use the active collection of the current user.
                if (individuo.ID > 0)
                {
                    negocio_individuos.Editar(individuo, UsuarioActivo.IDColeccionActiva.Value);
                }
                else
                {
                    negocio_individuos.NuevoCompleto(individuo, UsuarioActivo.IDColeccionActiva.Value);
                }

                // True is reached only after every check has passed and the business call returned
                // without an exception.
                resultado = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }

        /// <summary>
        /// Enables or disables the whole discharge group so that it matches the discharge checkbox.
        /// </summary>
        private void comprobarGbBaja()
        {
            try
            {
                gbBaja.Enabled = chBaja.Checked;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the discharge-related controls from the selected cause. The cause is looked up by
        /// the combo position in `listatiposBaja`, so a cause must be selected.
        /// </summary>
        private void ComprobarTipoBaja()
        {
            try
            {
                // The cause-of-death controls are hidden first. Only cause ID 2 can show them
                // again, so any other cause leaves them hidden.
                lblCausaMuerte.Visible = false;
                txbCausasMuerte.Visible = false;

                //el individuo ha obtenido un destino.
                if (listatiposBaja[cmbCausaBaja.SelectedIndex].ID == 1)
                {

                    // For cause ID 1 every control on the destination page is enabled. The page is
                    // brought to the front only when the discharge checkbox is checked. Causes
                    // other than 1 do not disable these controls again.
                    foreach (Control control in pagDestino.Controls)
                    {
                        control.Enabled = true;
                    }
                    if (chBaja.Checked)
                    {
                        tabIndividuo.SelectedTab = pagDestino;
                    }
                }
                else
                {
                    //el individuo ha muerto/eliminado
                    if (listatiposBaja[cmbCausaBaja.SelectedIndex].ID == 2)
                    {
                        // For cause ID 2 the label and the text box are shown only when the
                        // discharge is checked. The text can be edited only when `modo` is 0.
                        lblCausaMuerte.Visible = txbCausasMuerte.Visible = chBaja.Checked;
                        if (chBaja.Checked && modo == 0)
                        {
                            txbCausasMuerte.Enabled = true;
                        }
                        else
                        {
                            txbCausasMuerte.Enabled = false;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Binds the mothers grid to the `Texto` property of each item, with column generation
        /// turned off so the designed column layout stays.
        /// </summary>
        private void CargarGridMadre(ItemsLista lista)
        {
            gridMadres.Columns[0].DataPropertyName = "Texto";
            gridMadres.AutoGenerateColumns = false;
            gridMadres.DataSource = lista;
            // The same list object is bound to the grid and stored in `listaMadres`, which
            // `GuardarParaDoc` checks and saves for polygamous species.
            listaMadres = lista;

        }
        /// <summary>
        /// Does the same for fathers: the grid shows `Texto`, and the list becomes `listaPadres`
        /// for the save.
        /// </summary>
        private void CargarGridPadre(ItemsLista lista)
        {
            gridPadres.Columns[0].DataPropertyName = "Texto";
            gridPadres.AutoGenerateColumns = false;
            gridPadres.DataSource = lista;
            listaPadres = lista;

        }
        #endregion
        #region Eventos
        /// <summary>
        /// Quarantines are edited on a copy so the dialog does not work on the individual's own
        /// list. The copy replaces `ListaCuarentenas` only when the dialog returns OK, and a cancel
        /// leaves the stored list untouched.
        /// </summary>
        private void btnCuarentena_Click(object sender, EventArgs e)
        {
            // Each quarantine is copied field by field into a new `Cuarentena`. With no individual
            // loaded, the copy starts empty.
            CuarentenaLista cuarentenas = new CuarentenaLista();
            Cuarentena cuaren;

            //copialista local
            foreach (Cuarentena cuar in individuo == null ? new CuarentenaLista() : individuo.ListaCuarentenas)
            {
                cuaren = new Cuarentena();
                cuaren.ID = cuar.ID;
                cuaren.Observaciones = cuar.Observaciones;
                cuaren.FechaFin = cuar.FechaFin;
                cuaren.FechaInicio = cuar.FechaInicio;
                cuarentenas.Add(cuaren);
            }

            formEmparejamiento empModificados = new formEmparejamiento(cuarentenas);

            if (empModificados.ShowDialog() == DialogResult.OK)
            {
                // Confirming the dialog with no individual loaded creates one, so the quarantines
                // have an object to live on until the save.
                if (individuo == null)
                {
                    individuo = new IndividuoCompleto();
                }
                individuo.ListaCuarentenas = cuarentenas; ;
                // Shows the observations of the last quarantine in the list, or nothing once the
                // last one has been removed.
                txbCuarentena.Text = individuo.ListaCuarentenas.Count > 0 ? individuo.ListaCuarentenas[individuo.ListaCuarentenas.Count - 1].Observaciones : string.Empty;

            }
        }

        /// <summary>
        /// A change of discharge cause refreshes the destination and cause-of-death controls
        /// through `ComprobarTipoBaja`.
        /// </summary>
        private void cmbCausaBaja_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComprobarTipoBaja();
        }

        /// <summary>
        /// Errors while deleting a disease are shown in the error dialog instead of reaching the
        /// caller.
        /// </summary>
        private void btnDelEnf_Click(object sender, EventArgs e)
        {
            try
            {
                borrarEnfermedad();
            }
            catch (Exception eex)
            {
                frmMensajeError f = new frmMensajeError("", "", eex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// A row index below 0 means the header was clicked, so nothing is opened.
        /// </summary>
        private void gridEnfermedades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid row number indexes `listaEnfermedadesIndividuo` directly, so the grid rows
            // must be in the same order as that list. The grid is reloaded only when the edit is
            // confirmed.
            FormEnfermedad ef = new FormEnfermedad(listaEnfermedadesIndividuo[e.RowIndex]);
            if (ef.ShowDialog() == DialogResult.OK)
            {
                cargarGridEnfermedades();
            }
        }

        /// <summary>
        /// Header clicks are ignored. Any error while building the path or opening the file is
        /// shown in the error dialog.
        /// </summary>
        private void gridDocumentacion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            try
            {
                // The `RUTA_Documentos` setting is used as a format string, and its `{0}` is
                // replaced with the application's start folder. For example, the setting
                // "{0}\Docs" with a start folder of "C:\App" gives "C:\App\Docs".
                string rutaDest = System.Configuration.ConfigurationManager.AppSettings["RUTA_Documentos"].ToString();
                string exe = Application.StartupPath;
                // The document name comes from `individuo.ListaDocumentos` at the clicked row, so
                // the grid rows must follow the order of that list.
                string rutaDocumento = string.Format(rutaDest, exe) + "\\" + individuo.ListaDocumentos[e.RowIndex].Nombre;
                // The file is opened through the operating system, which launches the program
                // associated with its type.
                System.Diagnostics.Process.Start(rutaDocumento);
            }
            catch (Exception eex)
            {
                frmMensajeError f = new frmMensajeError("", "", eex);
                f.ShowDialog();
            }
        }

        #endregion


    }
}

/*
 * Fills the individual form when it opens, and deletes documents or diseases with the Delete key.
 * The load handler binds every combo to master lists from negocio_maestros. It then pre-fills
 * fields from huevoOrigen when the form is opened for an egg, and from individuo when a record is
 * being shown. The two blocks are independent ifs, so both run when both objects are set, and the
 * individual's values win where they overlap. Finally the mode, the species' Protegida flag and
 * the baja checks decide which controls are titled, enabled or visible; any exception along the
 * way goes to frmMensajeError.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Selrilia.Interface;
using Selrilia.Clases;
using Selrilia.Clases.IU;
using Excepciones;
using System.Drawing;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    public partial class formAltaIndividuo : Form, itfHijoMdi
    {
        /// <summary>
        /// Runs in a fixed order: defaults, master lists, egg data, individual data, then mode and
        /// visibility rules. Later steps overwrite earlier ones, so a new assignment must go after
        /// any step that sets the same control. The final especie.Protegida test reads the especie
        /// field, which this method sets only from an individual's species.
        /// </summary>
        void formAltaIndividuo_Load(object sender, EventArgs e)
        {
            // The whole load is wrapped, so an exception stops filling at that point and leaves
            // the form open with whatever was already set.
            try
            {
                // Defaults for a blank form: no remission date for the baja, no link to an egg,
                // specimen type set to ejemplar.
                dtFechRemiteBaja.Checked = false;
                btnIrHuevo.Visible = false;
                rbEjemplar.Checked = true;

                dtFechNacimiento.Value = DateTime.Today;
                // The state combo is read-only here; for a record it only shows the stored state,
                // selected further down.
                cmbEstado.Enabled = false;

                #region Cargamos todos los desplegables de la parte general
                // Every list is fetched before any combo is bound, so the BuscarID and BuscarTexto
                // lookups below can find positions in the bound lists.
                listadoProcedencias = negocio_maestros.ListarTiposProcedencias();

                // Countries are loaded twice so that origin and destination get separate list
                // objects. In WinForms, two combos bound to the same object share one
                // CurrencyManager, so choosing a country in one would also move the other.
                listaPaisesDestino = negocio_maestros.ListarPaises();
                listaPaisesOrigen = negocio_maestros.ListarPaises();

                listatiposBaja = negocio_maestros.ListarTiposBaja();
                listaEstados = negocio_maestros.ListarTiposEstado();

                cmbEstado.DataSource = listaEstados;
                cmbEstado.DisplayMember = "Texto";


                // The procedencia combos show the Codigo property, while the state, baja and
                // country combos show Texto.
                cmbTiposIndividuo.DataSource = listadoProcedencias;
                cmbTiposIndividuo.DisplayMember = "Codigo";

                // A second list holding the same Procedencia objects gives cmbProdencia2 its own
                // binding, so it can differ from cmbTiposIndividuo. Items are added in the same
                // order, which lets positions found in listadoProcedencias be used for either
                // combo. If the source is null or empty, the second combo is bound to an empty
                // list.
                listadoProcedencias2 = new ProcedenciaLista();
                if (listadoProcedencias != null)
                {
                    if (listadoProcedencias.Count > 0)
                    {
                        foreach (Procedencia p in listadoProcedencias)
                        {
                            listadoProcedencias2.Add(p);
                        }
                    }
                }
                cmbProdencia2.DataSource = listadoProcedencias2;
                cmbProdencia2.DisplayMember = "Codigo";

                // One index is looked up in the origin list and applied to both country combos.
                // This works because both lists come from the same ListarPaises call. If the text
                // is not found, the index goes to both combos unchanged.
                int i = listaPaisesOrigen.BuscarTexto("España");

                cmbCausaBaja.DataSource = listatiposBaja;
                cmbCausaBaja.DisplayMember = "Texto";

                cmbDestPais.DataSource = listaPaisesDestino;
                cmbDestPais.DisplayMember = "Texto";

                // The index is applied right after binding, because setting DataSource resets the
                // selection.
                cmbDestPais.SelectedIndex = i;

                cmbOrigPais.DataSource = listaPaisesOrigen;
                cmbOrigPais.DisplayMember = "Texto";

                cmbOrigPais.SelectedIndex = i;

                // Selects the CITES situation whose value is 1 as the default for a new
                // individual.
                listadoEstadosCites = negocio_maestros.ListarTiposSituacionActual();

                cmbEstadosCites.DataSource = listadoEstadosCites;
                cmbEstadosCites.SelectedValue = 1;


                // Remission and ringing dates start unchecked, so they mean no date until a record
                // or the user checks them.
                dtRemiteAltaExterno.Checked = false;
                dtRemiteNacimiento.Checked = false;
                dtFechaAnillado.Checked = false;

                // The baja checkbox and group stay disabled unless the baja mode enables them
                // later in this method.
                chBaja.Enabled = false;
                gbBaja.Enabled = false;
                rbDesconocido.Checked = true;

                this.WindowState = FormWindowState.Normal;

                // External mother and father are the defaults; the egg or individual data below
                // switch them to internal when a parent ID is known.
                rbMadreExterna.Checked = true;
                rbExterno.Checked = true;

                listadoPaisesCites = negocio_maestros.ListarPaisesCites();
                cmbPaisCites.DataSource = listadoPaisesCites;
                // The CITES country combo starts with no selection, and only an individual with
                // DatosPaisCITES gives it one.
                cmbPaisCites.SelectedIndex = -1;

                // The CITES situation list is fetched and bound a second time, again with value 1
                // as the default selection.
                listadoEstadosCites = negocio_maestros.ListarTiposSituacionActual();

                cmbEstadosCites.DataSource = listadoEstadosCites;
                cmbEstadosCites.SelectedValue = 1;

                #endregion

                #region Se carga el huevo origen
                // Egg path: the new individual inherits species, parents, type, enclosure, hatch
                // date and origin from huevoOrigen.
                if (huevoOrigen != null)
                {
                    // Coming from an egg means a bred individual, so the cría radio replaces the
                    // ejemplar default.
                    rbCria.Checked = true;

                    // seguirCreando is cleared in both the egg and the individual branch.
                    seguirCreando = false;


                    // Los datos del genero recibido se cargan en el objetvo individuo para que se cree el nuevo individuo a partir de los datos del huevo
                    SeleccionarGenero(huevoOrigen.DatosGenero);
                    // Species and subspecies are picked by ID after the genus, so cmbEspecie
                    // already holds the genus' species when the value is set. The subspecies is
                    // skipped when the egg has none.
                    cmbEspecie.SelectedValue = huevoOrigen.DatosEspecie.ID;
                    if (huevoOrigen.DatosSubespecie != null)
                    {
                        cmbSupespecie.SelectedValue = huevoOrigen.DatosSubespecie.ID;
                    }

                    // The genus button is disabled, so the user cannot change the genus inherited
                    // from the egg.
                    txbGenero.Text = huevoOrigen.Genero;
                    btnGenero.Enabled = false;

                    #region Madre
                    // Single-parent species use the text boxes with both grids hidden; a parent
                    // becomes internal only when its short data has an ID above zero. For example,
                    // DatosMadreCorto with ID 0 leaves the external default.
                    if (!huevoOrigen.DatosEspecie.Poligama)
                    {
                        gridPadres.Visible = false;
                        gridMadres.Visible = false;
                        if (huevoOrigen.DatosMadreCorto != null)
                        {
                            if (huevoOrigen.DatosMadreCorto.ID > 0)
                            {
                                // Madre.ID and Padre.ID keep the chosen parent's key, while the
                                // text box only shows its Texto.
                                Madre.ID = huevoOrigen.DatosMadreCorto.ID;
                                txbMadre.Text = huevoOrigen.DatosMadreCorto.Texto;
                                rbMadreInterna.Checked = true;
                            }
                        }

                        #region Padre
                        if (huevoOrigen.DatosPadreCorto != null)
                        {
                            if (huevoOrigen.DatosPadreCorto.ID > 0)
                            {
                                rbInterno.Checked = true;
                                Padre.ID = huevoOrigen.DatosPadreCorto.ID;
                                txbPadre.Text = huevoOrigen.DatosPadreCorto.Texto;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Polygamous species list several parents, so both radios go to internal.
                        // The lists are kept in listaMadres and listaPadres and shown in the
                        // grids.
                        rbInterno.Checked = true;
                        rbMadreInterna.Checked = true;


                        listaMadres = huevoOrigen.ListaMadres;
                        listaPadres = huevoOrigen.ListaPadres;

                        CargarGridMadre(huevoOrigen.ListaMadres);
                        CargarGridPadre(huevoOrigen.ListaPadres);
                    }
                    #endregion


                    #region Datos Comunes

                    // An individual hatched from an egg has no entry (alta) of its own, so the
                    // entry date, its remission picker and the label are hidden.
                    lblFAlta.Visible = false;
                    dtFechAlta.Visible = false;
                    dtRemiteAltaExterno.Visible = false;
                    lblComAlta.Visible = false;

                    if (huevoOrigen.DatosTipo != null)
                    {
                        if (huevoOrigen.DatosTipo.ID > 0)
                        {
                            // The type's position in listadoProcedencias is assigned to
                            // cmbTiposIndividuo without a range check.
                            int posicion = listadoProcedencias.BuscarID(huevoOrigen.DatosTipo.ID);
                            cmbTiposIndividuo.SelectedIndex = posicion;
                        }
                    }

                    if (huevoOrigen.DatosRecinto != null)
                    {
                        // The enclosure is copied only when the egg itself has a positive ID. Both
                        // the aviario field and the displayed name are set.
                        if (huevoOrigen.ID > 0)
                        {
                            aviario = huevoOrigen.DatosRecinto;
                            txbAviario.Text = huevoOrigen.DatosRecinto.Nombre;
                        }
                    }

                    // The birth date is the egg's hatching date; the clutch screen opens this form
                    // only for an egg that has one.
                    dtFechNacimiento.Value = huevoOrigen.FechaNacimiento.Value;

                    // The suggested ringing date is the hatch date plus the species' DiasAnillado.
                    // For example, hatching on day 0 with DiasAnillado 10 gives day 10. The picker
                    // is then unchecked, so the date is only proposed until the user checks it.
                    if (huevoOrigen.DatosEspecie != null)
                    {
                        if (huevoOrigen.DatosEspecie.ID > 0)
                        {
                            dtFechaAnillado.Value = huevoOrigen.FechaNacimiento.Value.AddDays(huevoOrigen.DatosEspecie.DiasAnillado);
                            dtFechaAnillado.Checked = false;
                        }
                    }


                    // An origin with a positive ID switches both parents to external and copies
                    // the origin's contact data. Its FechaEntrada fills both the reception date
                    // and the entry date, and its country selects the origin country combo.
                    if (huevoOrigen.DatosOrigen != null)
                    {
                        if (huevoOrigen.DatosOrigen.ID > 0)
                        {
                            rbMadreExterna.Checked = true;
                            rbExterno.Checked = true;

                            txbNombreOrigen.Text = huevoOrigen.DatosOrigen.Nombre;
                            txbDireccionOrigen.Text = huevoOrigen.DatosOrigen.Direccion;

                            txbCodigoPostalOrigen.Text = huevoOrigen.DatosOrigen.CodigoPostal;

                            txbCiudadOrigen.Text = huevoOrigen.DatosOrigen.Ciudad;

                            dtRecepcion.Value = huevoOrigen.DatosOrigen.FechaEntrada.Value;

                            txbObservacionOrigen.Text = huevoOrigen.DatosOrigen.Observaciones;

                            dtFechAlta.Value = huevoOrigen.DatosOrigen.FechaEntrada.Value;

                            int pos = listaPaisesOrigen.BuscarID(huevoOrigen.DatosOrigen.DatosPais.ID);
                            cmbOrigPais.SelectedIndex = pos;
                        }
                    }
                    #endregion
                }
                #endregion

                #region Se carga el individuo de origen
                // Record path: loads the stored individual into every tab. The mode blocks further
                // down then decide what stays editable.
                if (individuo != null)
                {

                    seguirCreando = false;

                    // The documentation grid is filled from the individual before the rest of the
                    // data.
                    CargarGridDocumentacion();



                    // The CITES situation date is checked only when the record has one, so an
                    // empty stored date stays empty.
                    if (individuo.FechaSituacionCITES.HasValue)
                    {
                        dtFechaEstadoCites.Checked = true;
                        dtFechaEstadoCites.Value = individuo.FechaSituacionCITES.Value;
                    }
                    else
                    {
                        dtFechaEstadoCites.Checked = false;
                    }

                    // The birth remission date is shown only when the record is flagged as sent
                    // and has a date. When the birth date is earlier than the picker's MinDate,
                    // the picker keeps its current value instead of the stored date. The
                    // remission-date block further down sets this picker again from the same
                    // fields.
                    if (individuo.FechaRemitidoNacimiento.HasValue && individuo.RemitidoNacimiento)
                    {
                        dtRemiteNacimiento.Checked = true;
                        if (dtRemiteNacimiento.MinDate > individuo.FechaNacimiento)
                        {
                            dtRemiteNacimiento.Value = dtRemiteNacimiento.Value;
                        }
                        else
                        {
                            dtRemiteNacimiento.Value = individuo.FechaRemitidoNacimiento.Value;
                        }
                    }
                    else
                    {
                        dtRemiteNacimiento.Checked = false;
                    }

                    if (individuo != null)
                    {

                        // Only CRIADO and EJEMPLAR_VIVO pick a radio; any other type keeps the
                        // ejemplar default set at the start.
                        switch (individuo.TipoEspecimen)
                        {
                            case Individuo.ETipoEspecimen.CRIADO:
                                {
                                    rbCria.Checked = true;
                                    break;
                                }
                            case Individuo.ETipoEspecimen.EJEMPLAR_VIVO:
                                {
                                    rbEjemplar.Checked = true;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }

                        }


                    }

                    #region Carga de fechas de remisión

                    // The ringing remission picker is checked from RemitidoAnillado, and its date
                    // is copied whenever one is stored, even if the flag is false.
                    dtFechaRemiteMacado.Checked = individuo.RemitidoAnillado;
                    dtFechaRemiteMacado.Checked = individuo.RemitidoAnillado;

                    if(individuo.FechaRemitidoAnillado.HasValue)
                    {
                        dtFechaRemiteMacado.Value = individuo.FechaRemitidoAnillado.Value;
                    }

                    // The external entry remission date is copied only when the record is flagged
                    // as sent and has a date.
                    dtRemiteAltaExterno.Checked = individuo.RemitidoAltaExterno;
                    if (individuo.RemitidoAltaExterno)
                    {
                        if (individuo.FechaRemitidoAltaExterno.HasValue)
                        {
                            dtRemiteAltaExterno.Value = individuo.FechaRemitidoAltaExterno.Value;
                        }
                    }

                    dtRemiteNacimiento.Checked = individuo.RemitidoNacimiento;

                    if (individuo.FechaRemitidoNacimiento.HasValue)
                    {
                        dtRemiteNacimiento.Value = individuo.FechaRemitidoNacimiento.Value;
                    }

                    #endregion

                    #region Microchip
                    if (individuo.Microchip != null)
                    {
                        txbMicrochip.Text = individuo.Microchip;
                    }
                    #endregion

                    #region Enfermedades
                    // The individual's disease list is kept in listaEnfermedadesIndividuo, which
                    // the diseases grid is filled from near the end of this block.
                    if (individuo.ListaEnfermedades != null)
                    {
                        listaEnfermedadesIndividuo = individuo.ListaEnfermedades;
                    }
                    #endregion

                    #region Especie
                    // Genus, then species, then subspecies, so each combo is filled by the choice
                    // above it before its value is set. SelecionarEspecie also runs with the
                    // stored species, and especie is kept for the Protegida test at the end.
                    if (individuo.DatosGenero != null)
                    {
                        SeleccionarGenero(individuo.DatosGenero);
                    }
                    if (individuo.DatosEspecie != null)
                    {
                        especie = individuo.DatosEspecie;
                        cmbEspecie.SelectedValue = individuo.DatosEspecie.ID;
                        SelecionarEspecie(especie);
                    }

                    if (individuo.DatosSubespecie != null)
                    {
                        cmbSupespecie.SelectedValue = individuo.DatosSubespecie.ID;
                    }
                    #endregion

                    // Each radio is set from its own comparison, so for any of the three sex
                    // values exactly one ends up checked.
                    rbHembra.Checked = (individuo.Sexo == Individuo.ETipoSexo.HEMBRA);
                    rbMacho.Checked = (individuo.Sexo == Individuo.ETipoSexo.MACHO);
                    rbDesconocido.Checked = (individuo.Sexo == Individuo.ETipoSexo.DESCONOCIDO);


                    #region Anilla 2
                    if (individuo.Anilla2 != null)
                    {
                        txbAnilla2.Text = individuo.Anilla2;
                    }
                    #endregion
                    #region Exclusión Remisión
                    // The exemption box is checked when the record is exempt, or when its species
                    // has UEProteccion_VIII. Otherwise it keeps whatever it already had.
                    if (individuo.ExentoRemision == true)
                    {
                        chExento.Checked = true;
                    }
                    else
                    {
                        if (individuo.DatosEspecie.UEProteccion_VIII == true)
                        {
                            chExento.Checked = true;
                        }
                    }
                    #endregion

                    #region Madres
                    // Polygamous species show mothers in the grid; the radio goes to internal only
                    // for a non-empty list, and the grid is loaded even when the list is null or
                    // empty.
                    if (individuo.DatosEspecie.Poligama)
                    {
                        txbMadre.Visible = false;
                        
                        if (individuo.ListaMadres != null)
                        {
                            if (individuo.ListaMadres.Count > 0)
                            {
                                rbMadreInterna.Checked = true;
                            }
                            
                        }
                        CargarGridMadre(individuo.ListaMadres);
                    }
                    else
                    {

                        // A positive IDMadreInterno makes the mother internal and keeps her key in
                        // Madre.ID. Otherwise the stored external mother's name is shown with the
                        // external radio.
                        if ((individuo.IDMadreInterno != null) && (individuo.IDMadreInterno > 0))
                        {
                            gridMadres.Visible = false;
                            txbMadre.Text = individuo.MadreInterno;
                            Madre.ID = System.Convert.ToInt32(individuo.IDMadreInterno);
                            rbMadreInterna.Checked = true;
                        }
                        else
                        {
                            gridMadres.Visible = false;
                            gridMadres.Visible = false;
                            txbMadreExterna.Text = individuo.MadreExterno;
                            rbMadreExterna.Checked = true;
                        }
                    }
                    #endregion

                    #region Padres
                    // The father block follows the same rule as the mother. In addition, the grid
                    // and the text box visibility are set explicitly in every case.
                    if (individuo.DatosEspecie.Poligama)
                    {
                        gridPadres.Visible = true;
                        txbPadre.Visible = false;
        
                        if (individuo.ListaPadres != null)
                        {
                            if (individuo.ListaPadres.Count > 0)
                            {
                                rbInterno.Checked = true;
                            }
                        }
                        CargarGridPadre(individuo.ListaPadres);

                    }
                    else
                    {
                        if ((individuo.IDPadreInterno != null) && (individuo.IDPadreInterno > 0))
                        {
                            gridPadres.Visible = false;
                            txbPadre.Visible = true;
                            txbPadre.Text = individuo.PadreInterno;
                            Padre.ID = System.Convert.ToInt32(individuo.IDPadreInterno);
                            rbInterno.Checked = true;
                        }
                        else
                        {
                            gridPadres.Visible = false;
                            txbPadre.Visible = true;
                            txbPadreExterno.Text = individuo.PadreExterno;
                            rbExterno.Checked = true;
                        }
                    }
                    #endregion

                    if (individuo.DatosRecinto != null)
                    {
                        if (individuo.DatosRecinto.ID > 0)
                        {
                            aviario = individuo.DatosRecinto;
                            txbAviario.Text = individuo.DatosRecinto.Nombre;
                        }
                    }

                    // These text fields are assigned without null checks, so a null value simply
                    // empties the box.
                    txbAnilla.Text = individuo.Anilla;
                    txbMarca.Text = individuo.Marca;
                    txbMicrochip.Text = individuo.Microchip;
                    txbCites.Text = individuo.Cites;

                    // With no CITES country the combo is cleared, matching the blank-form default.
                    if (individuo.DatosPaisCITES != null)
                    {
                        cmbPaisCites.SelectedValue = individuo.DatosPaisCITES.ID;
                    }else
                    {
                        cmbPaisCites.SelectedIndex = -1;
                    }


                    txbIdentificador.Text = individuo.Identificador;

                    #region Cuarentena
                    // A quarantine is active when it started at or before now and has no end or
                    // ends after now. Every active one overwrites the text, so the last in the
                    // list wins. For example, periods ending yesterday and tomorrow leave only the
                    // second shown.
                    bool hayCuarentena = false;

                    if (individuo.ListaCuarentenas != null && individuo.ListaCuarentenas.Count > 0)
                    {
                        foreach (Cuarentena c in individuo.ListaCuarentenas)
                        {
                            if (c.FechaInicio <= DateTime.Now && (c.FechaFin == null || c.FechaFin > DateTime.Now))
                            {
                                txbCuarentena.Text = c.Observaciones;
                                hayCuarentena = true;
                            }
                        }
                    }

                    // With no active quarantine and a state ID of 3, a localized message is shown
                    // while the form loads; nothing in the record is changed.
                    if (!hayCuarentena && individuo.DatosEstado.ID == 3)
                    {
                        String msgTitulo = RecursosLocales.GetString("zzzcabFinCuarentena");
                        System.Windows.Forms.MessageBox.Show(RecursosLocales.GetString("zzzmsgFinCuarentena"), msgTitulo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    }
                    #endregion


                    if (individuo.FechaAnillamiento.HasValue)
                    {
                        dtFechaAnillado.Value = individuo.FechaAnillamiento.Value;
                        // Mono: dar Value no marca la casilla, como hace Windows.
                        dtFechaAnillado.Checked = true;
                    }
                    else
                    {
                        dtFechaAnillado.Checked = false;
                    }

                    // The baja dates are loaded only for a baja with a positive ID. chBaja is
                    // checked only when the cause is found in listatiposBaja.
                    if (individuo.DatosBaja != null)
                    {
                        if (individuo.DatosBaja.ID > 0)
                        {
                            if (individuo.FechaBaja.HasValue)
                            {
                                dtFechBaja.Value = individuo.FechaBaja.Value;
                            }
                            else
                            {
                                dtFechBaja.Checked = false;
                            }

                            if (individuo.FechaRemitidoBaja.HasValue)
                            {
                                dtFechRemiteBaja.Value = individuo.FechaRemitidoBaja.Value;
                                dtFechRemiteBaja.Checked = true;
                            }
                            else
                            {
                                dtFechRemiteBaja.Checked = false;
                            }

                            int posicion = listatiposBaja.BuscarID(individuo.DatosBaja.ID);
                            if (posicion > -1)
                            {
                                cmbCausaBaja.SelectedIndex = posicion;
                                chBaja.Checked = true;
                            }
                        }
                    }

                    // A procedencia ID is turned into a position and selected only when found;
                    // otherwise the combo keeps the default from binding. The second procedencia
                    // uses listadoProcedencias positions, which match listadoProcedencias2 because
                    // it is an in-order copy.
                    if (individuo.DatosProcedencia1 != null)
                    {
                        if (individuo.DatosProcedencia1.ID > 0)
                        {
                            int posicion = listadoProcedencias.BuscarID(individuo.DatosProcedencia1.ID);
                            if (posicion > -1)
                            {
                                cmbTiposIndividuo.SelectedIndex = posicion;
                            }
                        }
                    }
                    if (individuo.DatosProcedencia2 != null)
                    {
                        if (individuo.DatosProcedencia2.ID > 0)
                        {
                            int posicion = listadoProcedencias.BuscarID(individuo.DatosProcedencia2.ID);
                            if (posicion > -1)
                            {
                                cmbProdencia2.SelectedIndex = posicion;
                            }
                        }
                    }

                    // The stored birth date replaces the value from the egg block or the default
                    // of today.
                    dtFechNacimiento.Value = individuo.FechaNacimiento;

                    // The go-to-egg button appears only when the record links a positive egg ID
                    // and negocio_puestas can still load that egg.
                    if (individuo.IDHuevo != null)
                    {
                        if (individuo.IDHuevo > 0)
                        {
                            if (negocio_puestas.ObtenerHuevoCompleto((int)individuo.IDHuevo) != null)
                            {
                                btnIrHuevo.Visible = true;
                            }

                        }
                    }

                    // The cause of death text is filled only when the baja type found in the list
                    // has a non-empty Texto.
                    if (individuo.DatosBaja != null)
                    {
                        if (individuo.DatosBaja.ID > 0)
                        {
                            int posicion = listatiposBaja.BuscarID(individuo.DatosBaja.ID);

                            if (posicion > -1)
                            {
                                cmbCausaBaja.SelectedIndex = posicion;
                                if (!individuo.DatosBaja.Texto.Equals(string.Empty))
                                {
                                    txbCausasMuerte.Text = individuo.MotivoBaja;
                                }
                            }
                        }
                    }

                    if (individuo.ListaEmparejamientos != null)
                    {
                        // The pairing shown is the last entry of ListaEmparejamientos, taken as
                        // the current one.
                        if (individuo.ListaEmparejamientos.Count > 0)
                        {
                            txbEmparejamiento.Text = individuo.ListaEmparejamientos[individuo.ListaEmparejamientos.Count-1].DatosPareja.Texto;
                        }
                    }

                    // The stored state is selected only when it appears in listaEstados; otherwise
                    // the combo keeps the default selection from binding.
                    int posicion2 = listaEstados.BuscarID(individuo.DatosEstado.ID);

                    if (posicion2 > -1)
                    {
                        cmbEstado.SelectedIndex = posicion2;
                    }

                    if (individuo.DatosSituacionCITES != null)
                    {
                        cmbEstadosCites.SelectedValue = individuo.DatosSituacionCITES.ID;
                    }
                    txbMotivoSituacion.Text = individuo.MotivoSituacionCITES;


                    // With a photo path the image is loaded and the remove button shown; without
                    // one a border marks the empty frame. Image.FromFile keeps the file open while
                    // the Image lives, so code that deletes the photo file must release
                    // pictureFoto.Image first.
                    string rutaFoto = Util.BuscarFoto(individuo.ID);
                    if (!string.IsNullOrEmpty(rutaFoto))
                    {
                        btnQuitarFoto.Visible = true;
                        // Se muestra la foto 
                        pictureFoto.BorderStyle = BorderStyle.None;
                        pictureFoto.Image = Image.FromFile(rutaFoto);
                    }
                    else
                    {
                        btnQuitarFoto.Visible = false;
                        pictureFoto.BorderStyle = BorderStyle.FixedSingle;
                    }


                    if (individuo.DatosOrigen != null && individuo.DatosOrigen.ID > 0)
                    {
                        txbNombreOrigen.Text = individuo.DatosOrigen.Nombre;
                        txbCiudadOrigen.Text = individuo.DatosOrigen.Ciudad;
                        txbCodigoPostalOrigen.Text = individuo.DatosOrigen.CodigoPostal;
                        txbObservacionOrigen.Text = individuo.DatosOrigen.Observaciones;
                        txbDireccionOrigen.Text = individuo.DatosOrigen.Direccion;
                        txbProvinciaOrigen.Text = individuo.DatosOrigen.Region;

                        // A DateTimePicker throws when Value is below MinDate, so a missing or too
                        // early entry date is replaced by MinDate itself.
                        if (individuo.DatosOrigen.FechaEntrada.HasValue && individuo.DatosOrigen.FechaEntrada > this.dtRecepcion.MinDate)
                        {
                            dtRecepcion.Value = individuo.DatosOrigen.FechaEntrada.Value;
                        }
                        else
                        {
                            dtRecepcion.Value = this.dtRecepcion.MinDate;
                        }

                        // The origin country is selected only when BuscarID finds it; a result of
                        // -1 keeps the earlier selection.
                        int pos = listaPaisesOrigen.BuscarID(individuo.DatosOrigen.DatosPais.ID);

                        txbDNIOrigen.Text = individuo.DatosOrigen.DNI;
                        txbEmailOrigen.Text = individuo.DatosOrigen.email;
                        txbTelefonoOrigen.Text = individuo.DatosOrigen.telefono;
                        txbFaxOrigen.Text = individuo.DatosOrigen.Fax;
                        txbNucleoZOrigen.Text = individuo.DatosOrigen.NucleoZ;
                        txbCitesOrig.Text = individuo.DatosOrigen.Cites;

                        if (pos > -1)
                        {
                            cmbOrigPais.SelectedIndex = pos;
                        }
                    }
                    else
                    {
                        // Without an origin the individual has no external entry, so the entry
                        // date fields and their remission picker are hidden.
                        lblFAlta.Visible = false;
                        dtFechAlta.Visible = false;
                        lblComAlta.Visible = false;
                        dtRemiteAltaExterno.Visible = false;
                    }

                    // The destination is filled the same way as the origin, with the destination
                    // country selected only when it is found.
                    if (individuo.DatosDestino != null && individuo.DatosDestino.ID > 0)
                    {
                        txbNombreDest.Text = individuo.DatosDestino.Nombre;
                        txbCiudadDest.Text = individuo.DatosDestino.Ciudad;
                        txbDireccionDest.Text = individuo.DatosDestino.Direccion;
                        txbCodigoPostalDest.Text = individuo.DatosDestino.CodigoPostal;
                        txbProvinciaDest.Text = individuo.DatosDestino.Region;
                        txbObservacionDest.Text = individuo.DatosDestino.Observaciones;

                        dtEnvio.Value = individuo.DatosDestino.FechaSalida.Value;

                        int pos2 = listaPaisesDestino.BuscarID(individuo.DatosDestino.DatosPais.ID);

                        txbDniDest.Text = individuo.DatosDestino.DNI;
                        txbEmailDest.Text = individuo.DatosDestino.email;
                        txbTelefonoDest.Text = individuo.DatosDestino.telefono;
                        txbFaxDest.Text = individuo.DatosDestino.Fax;
                        txbNucleoZDest.Text = individuo.DatosDestino.NucleoZ;
                        txbRCitesDestino.Text = individuo.DatosDestino.Cites;

                        if (pos2 > -1)
                        {
                            cmbDestPais.SelectedIndex = pos2;
                        }
                    }

                    string cabecera = string.Empty;

                    // In baja and alta modes every control on the documentation, data, origin and
                    // diseases pages is disabled. The destination page is enabled for a baja and
                    // disabled for an alta, chBaja stays usable, and the first tab is shown. Only
                    // the direct children of each page are touched, which also greys out anything
                    // nested inside them.
                    if (modo == AMIndividuo.MODO_BAJAS || modo == AMIndividuo.MODO_ALTAS)
                    {
                        if (modo == AMIndividuo.MODO_BAJAS)
                        {
                            cabecera = RecursosLocales.GetString("zzzBajaIndividuo");
                            Text = cabecera;
                        }
                        else
                        {
                            cabecera = RecursosLocales.GetString("zzzEntradaIndividuo");
                            Text = cabecera;
                        }
                        
                        foreach (Control c in pagDocumentacion.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagDatos.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagOrigen.Controls)
                        {
                            c.Enabled = false;
                        }

                        if (modo == AMIndividuo.MODO_BAJAS)
                        {
                            foreach (Control c in pagDestino.Controls)
                            {
                                c.Enabled = true;
                            }
                        }
                        else if (modo == AMIndividuo.MODO_ALTAS)
                        {
                            foreach (Control c in pagDestino.Controls)
                            {
                                c.Enabled = false;
                            }
                        }
                        
                        foreach (Control c in pagEnfermedades.Controls)
                        {
                            c.Enabled = false;
                        }


                        chBaja.Enabled = true;

                        tabIndividuo.SelectedIndex = 0;
                    }
                    else if (modo == AMIndividuo.MODO_MODIFICACIÓN)
                    {
                        cabecera = RecursosLocales.GetString("zzzModificarIndividuo");
                        Text = cabecera;
                    }
                    else if (modo == AMIndividuo.MODO_CONSULTA)
                    {
                        cabecera = RecursosLocales.GetString("zzzConsultarIndividuo");
                        Text = cabecera;
                        foreach (Control c in pagDocumentacion.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagDatos.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagOrigen.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagDestino.Controls)
                        {
                            c.Enabled = false;
                        }

                        foreach (Control c in pagEnfermedades.Controls)
                        {
                            c.Enabled = false;
                        }

                    }

                    // After the mode is applied, the icons are checked and the disease and
                    // follow-up grids are filled from the loaded data.
                    comprobarIconos();

                    #region Seccion Enfermedades
                    cargarGridEnfermedades();
                    cargarGridSeguimiento();
                    #endregion

                    #region Comprobaciones finales

                    // chBaja is enabled again in baja mode after the grids have loaded.
                    if (modo == AMIndividuo.MODO_BAJAS)
                    {
                        chBaja.Enabled = true;
                    }

                    #endregion

                }
                #endregion

                // For a species with Protegida false, the remission date pickers and their labels
                // are hidden whatever their checked state.
                if (especie.Protegida == false)
                {
                    dtFechaRemiteMacado.Visible = false;
                    dtRemiteAltaExterno.Visible = false;
                    dtRemiteNacimiento.Visible = false;
                    lblComAlta.Visible = false;
                    lblRemitMarcado.Visible = false;
                    lblRemitNacimiento.Visible = false;
                }

                // The baja checks run last, after every value on the form has been loaded.
                comprobarGbBaja();
                ComprobarTipoBaja();




            }
            catch (Exception ex)
            {
                // Any load error is shown modally in frmMensajeError with the exception attached.
                frmMensajeError dialogo = new frmMensajeError("Error", "", ex);
                dialogo.ShowDialog();
            }

        }

        private void btnArbol_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Delete key removes the selected row on the tab being shown. Tab index 4 is the
        /// documentation grid and index 3 the diseases grid, and nothing happens unless at least
        /// one row is selected. Errors from the delete helpers are shown in frmMensajeError.
        /// </summary>
        private void tabIndividuo_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                //Borrar Documentos
                if (e.KeyValue == ((int)Keys.Delete))
                {
                    if (tabIndividuo.SelectedIndex == 4)
                    {
                        if (gridDocumentacion.SelectedRows.Count > 0)
                        {

                            borrarDocumento();
                        }
                    }
                    else if (tabIndividuo.SelectedIndex == 3)
                    {
                        if (gridEnfermedades.SelectedRows.Count > 0)
                        {

                            borrarEnfermedad();

                        }

                    }

                }

            }
            catch (Exception ex)
            {
                frmMensajeError dialogo = new frmMensajeError("Error", "", ex);
                dialogo.ShowDialog();
            }
        }
    }
}

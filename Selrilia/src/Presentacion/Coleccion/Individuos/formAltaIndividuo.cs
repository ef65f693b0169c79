/*
 * Drives a Windows Forms window for entering or editing one individual. The user first picks a
 * genus, which fills the species combo, and then the enclosures and the parents. Whether the
 * species is polygamous decides whether parents go in grids or in text boxes. Diseases, documents
 * and pairings are collected in the `individuo` object, which handlers create on demand when the
 * form was opened for a new entry or from an egg. Database and data exceptions from the handlers
 * are shown in `frmMensajeError` instead of escaping the form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Selrilia.Negocio;
using Selrilia.Clases;
using Excepciones;
using Selrilia.Clases.Filtros;
using ItemLista = Selrilia.Clases.ItemsLista;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    public partial class formAltaIndividuo : Form, Interface.itfHijoMdi
    {
        #region Variables y constructores
        /// <summary>
        /// Source of the localized warning texts, read by key in the enclosure and pairing
        /// handlers.
        /// </summary>
        System.ComponentModel.ComponentResourceManager RecursosLocales = new System.ComponentModel.ComponentResourceManager(typeof(formAltaIndividuo));
        NegocioIndividuos negocio_individuos = new NegocioIndividuos();
        NegocioMaestros negocio_maestros = new NegocioMaestros();
        NegocioEspecies negocio_especies = new NegocioEspecies();
        NegocioPuestas negocio_puestas = new NegocioPuestas();
        NegocioContactos negocio_contactos = new NegocioContactos();
        ToolStrip menu;
        AMIndividuo modo;
        /// <summary>
        /// Null after the new-entry and egg constructors; the disease and pairing handlers create
        /// an empty one the first time they need it.
        /// </summary>
        IndividuoCompleto individuo;
        Huevo huevoOrigen;
        /// <summary>
        /// Set to true only by the new-entry constructor.
        /// </summary>
        bool seguirCreando;
        Item genero;
        /// <summary>
        /// Starts as a fresh instance, so `especie.Poligama` and `especie.ID` can be read before
        /// any species has been chosen.
        /// </summary>
        Especie especie = new Especie();
        /// <summary>
        /// `aviario` is the individual's own enclosure; `AviarioPadre` and `aviarioMadre` narrow
        /// the parent search and are null until picked.
        /// </summary>
        Recinto aviario, AviarioPadre, aviarioMadre;
        IndividuoCompleto Padre = new IndividuoCompleto();
        IndividuoCompleto Madre = new IndividuoCompleto();
        ItemsLista listaPadres, listaMadres, listadoSubEspecies, listaPaisesOrigen, listaPaisesDestino, listatiposBaja, listaEstados;
        EspecieLista listadoEspecies;
        ProcedenciaLista listadoProcedencias, listadoProcedencias2;
        SituacionCITESLista listadoEstadosCites;
        PaisCITESLista listadoPaisesCites;
        EnfermedadLista listaEnfermedadesIndividuo;

        /// <summary>
        /// Alta de un individuo nuevo. Tras guardar se ofrece seguir dando de alta otro con los mismos datos.
        /// </summary>
        public formAltaIndividuo(ToolStrip menu)
        {
            InitializeComponent();
            this.menu = menu;
            seguirCreando = true;
        }

        /// <summary>
        /// Modificación, consulta, baja o nueva alta de un individuo guardado, que se vuelve a leer completo por su ID.
        /// </summary>
        public formAltaIndividuo(Individuo individuo, AMIndividuo modo, ToolStrip menu)
        {
            InitializeComponent();
            // Only the ID of the passed object is used; every other field comes from the fresh
            // read.
            this.individuo = negocio_individuos.Obtener(individuo.ID);
            this.modo = modo;
            this.menu = menu;
        }

        /// <summary>
        /// Alta de la cría nacida de un huevo: especie, recinto, padres y fechas se toman del huevo.
        /// </summary>
        public formAltaIndividuo(Huevo huevo, ToolStrip menu)
        {
            InitializeComponent();
            huevoOrigen = huevo;
            this.menu = menu;
        }
        #endregion

        #region Selección de género, especie, recinto y padres
        private void btnGenero_Click(object sender, EventArgs e)
        {
            Especies.formListaGeneros frm = new Especies.formListaGeneros();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SeleccionarGenero(frm.Genero);
            }
        }

        /// <summary>
        /// Carga en el desplegable las especies del género; al enlazarlo se selecciona la primera.
        /// </summary>
        private void SeleccionarGenero(Item _genero)
        {
            genero = _genero;
            txbGenero.Text = _genero.Texto;
            FiltroEspecies filtro = new FiltroEspecies();
            filtro.BuscarPorIDGenero(_genero.ID);
            // The species list is scoped to the active collection of the current user.
            listadoEspecies = negocio_especies.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
            cmbEspecie.DataSource = listadoEspecies;
        }

        /// <summary>
        /// Las especies polígamas llevan varios padres y madres en las rejillas; las demás, uno de cada en los cuadros de texto.
        /// </summary>
        private void SelecionarEspecie(Especie _especie)
        {
            especie = _especie;
            gridPadres.Visible = gridMadres.Visible = especie.Poligama;
            txbPadre.Visible = txbMadre.Visible = !especie.Poligama;
        }

        private void btnAviario_Click(object sender, EventArgs e)
        {
            Recinto recinto = new Recinto();
            if (new Aviarios.formMostrarRecintos(recinto).ShowDialog() == DialogResult.OK)
            {
                aviario = recinto;
                txbAviario.Text = aviario.Nombre;
            }
        }

        private void btnPadre_Click(object sender, EventArgs e)
        {
            // Searches the father's chosen enclosure, or falls back to the individual's own
            // enclosure when none was picked; both may still be null.
            ElegirProgenitor(Individuo.ETipoSexo.Macho, AviarioPadre ?? aviario);
        }

        private void btnMadre_Click(object sender, EventArgs e)
        {
            ElegirProgenitor(Individuo.ETipoSexo.Hembra, aviarioMadre ?? aviario);
        }

        /// <summary>
        /// Elige el padre o la madre entre los individuos del recinto indicado, uno solo o, en especies polígamas, varios.
        /// </summary>
        private void ElegirProgenitor(Individuo.ETipoSexo sexo, Recinto recinto)
        {
            bool esPadre = sexo == Individuo.ETipoSexo.Macho;
            if (especie.Poligama)
            {
                // In polygamous species the dialog fills this list in place.
                IndividuoLista elegidos = new IndividuoLista();
                // The dialog result is not checked here, so the grid is reloaded from whatever the
                // list holds afterwards, even an empty list.
                new formListaIndividuos(elegidos, sexo, recinto, especie).ShowDialog();
                ItemsLista lista = new ItemsLista();
                foreach (Individuo ind in elegidos)
                {
                    lista.Add(new Item { ID = ind.ID, Texto = ind.Identificacion });
                }
                // Picking from the collection also checks the radio button for an internal parent,
                // for both the father and the mother side.
                if (esPadre) { CargarGridPadre(lista); rbInterno.Checked = true; }
                else { CargarGridMadre(lista); rbMadreInterna.Checked = true; }
            }
            else
            {
                IndividuoCompleto elegido = new IndividuoCompleto();
                // A cancelled dialog returns early, so the parent chosen before stays in place.
                if (new formListaIndividuos(elegido, especie, recinto, sexo).ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (esPadre) { Padre = elegido; txbPadre.Text = elegido.Identificacion; rbInterno.Checked = true; }
                else { Madre = elegido; txbMadre.Text = elegido.Identificacion; rbMadreInterna.Checked = true; }
            }
        }
        #endregion

        #region Enfermedades y baja
        private void btnAddEnf_Click(object sender, EventArgs e)
        {
            Enfermedad enfermedad = new Enfermedad();
            // A new disease starts with today as its default start date.
            enfermedad.FechaInicio = DateTime.Today;
            if (new FormEnfermedad(enfermedad).ShowDialog() == DialogResult.OK)
            {
                if (individuo == null)
                {
                    individuo = new IndividuoCompleto();
                }
                individuo.ListaEnfermedades.Add(enfermedad);
                // Keeps a second reference to the same list, not a copy.
                listaEnfermedadesIndividuo = individuo.ListaEnfermedades;
                cargarGridEnfermedades();
            }
        }

        private void btnModifEnf_Click(object sender, EventArgs e)
        {
            if (gridEnfermedades.CurrentRow != null)
            {
                // Reuses the double-click editor with column 0 and the current row; with no
                // current row nothing happens.
                gridEnfermedades_CellDoubleClick(sender, new DataGridViewCellEventArgs(0, gridEnfermedades.CurrentRow.Index));
            }
        }

        private void chBaja_CheckedChanged(object sender, EventArgs e)
        {
            comprobar();
        }
        #endregion

        private void btnAddDocumentacion_Click(object sender, EventArgs e)
        {
            try
            {
                Documento documento;
                // An individual without a positive ID is not in the database yet, so it is saved
                // first to get an ID the document can be attached to.
                if (individuo == null || individuo.ID <= 0)
                {
                    if (GuardarParaDoc())
                    {
                        FiltroIndividuos filtro = new FiltroIndividuos();
                        filtro.BuscarEspecie(especie.ID);
                        filtro.BuscarRecinto(this.aviario.ID);
                        // A filled first ring is matched exactly; otherwise the search falls back
                        // to the second ring and the trimmed microchip.
                        if (txbAnilla.Text.Trim() != string.Empty)
                        {
                            filtro.BuscarAnillaExacta(txbAnilla.Text);
                        }
                        else
                        {
                            if (txbAnilla2.Text.Trim() != null)
                            {
                                filtro.BuscarAnilla(txbAnilla2.Text);
                            }
                            if (txbMicrochip.Text.Trim() != null)
                            {
                                filtro.BuscarMicrochip(txbMicrochip.Text.Trim());
                            }
                        }
                        Selrilia.Clases.IndividuoLista listaIndividuos = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                        // The ID is taken only when exactly one individual matches; with zero or
                        // several matches it stays as it was.
                        if (listaIndividuos.Count == 1)
                            individuo.ID = listaIndividuos[0].ID;
                    }
                    else return;
                }
                Clases.DocumentoLista listaDocumento = new Clases.DocumentoLista();
                documento = new Clases.Documento();
                // The dialog receives the individual's ID and an empty `Documento` that it fills
                // in place.
                Selrilia.Presentacion.Documentacion.formGuardarDocumentacion gd = new Selrilia.Presentacion.Documentacion.formGuardarDocumentacion(individuo.ID, documento);


                DialogResult resultado = gd.ShowDialog();
                // Saves again whatever the dialog returned, before the document is added to the
                // grid on OK.
                GuardarParaDoc();
                if (resultado == DialogResult.OK)
                {
                    // Adds the document object filled by the dialog to the in-memory list so that
                    // the grid shows it.
                    individuo.ListaDocumentos.Add(documento);
                    CargarGridDocumentacion();
                }

            }
            catch (Excepciones.BDExcepcion x)
            {

                frmMensajeError e_err = new frmMensajeError("Error", "", x);
                e_err.ShowDialog();
            }
            catch (DatosExcepcion x)
            {

                frmMensajeError e_err = new frmMensajeError("Error", "", x);
                e_err.ShowDialog();
            }
            catch (Exception x)
            {
                frmMensajeError e_err = new frmMensajeError("Error", "", x);
                e_err.ShowDialog();
            }
        }
        private void btnBuscaAviarioPadre_Click(object sender, EventArgs e)
        {

            try
            {
                string aviso_sin_especie = RecursosLocales.GetString("zzzFaltaEspecie");
                string caption = RecursosLocales.GetString("zzzFaltaEspecieCabecera");

                // An empty genus text means no species is chosen yet, so the enclosure picker is
                // refused with the localized warning.
                if (txbGenero.Text != string.Empty)
                {
                    Selrilia.Clases.Recinto recinto = new Selrilia.Clases.Recinto();

                    Aviarios.formMostrarRecintos frmMR = new Aviarios.formMostrarRecintos(recinto);

                    if (frmMR.ShowDialog() == DialogResult.OK)
                    {
                        // Stored for `btnPadre_Click`, which then searches for fathers in this
                        // enclosure instead of the individual's own.
                        AviarioPadre = recinto;
                        txbAviarioPadre.Text = AviarioPadre.Nombre;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(aviso_sin_especie, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Excepciones.BDExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (DatosExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (Exception x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
        }


        private void btnBuscaAviarioMadre_Click(object sender, EventArgs e)
        {
            try
            {
                string aviso_sin_especie = RecursosLocales.GetString("zzzFaltaEspecie");
                string caption = RecursosLocales.GetString("zzzFaltaEspecieCabecera");

                // The same genus check as the father's enclosure picker.
                if (txbGenero.Text != string.Empty)
                {
                    Selrilia.Clases.Recinto recinto = new Selrilia.Clases.Recinto();

                    Aviarios.formMostrarRecintos frmMR = new Aviarios.formMostrarRecintos(recinto);

                    if (frmMR.ShowDialog() == DialogResult.OK)
                    {
                        // Stored for `btnMadre_Click`, which then searches for mothers in this
                        // enclosure.
                        aviarioMadre = recinto;
                        txbAviarioMadre.Text = aviarioMadre.Nombre;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(aviso_sin_especie, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Excepciones.BDExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (DatosExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (Exception x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
        }


        private void btnBuscarEmparejamiento_Click(object sender, EventArgs e)
        {
            try
            {
                string titulo_accion_denegada = string.Empty;
                string mensaje_accion_denegada = string.Empty;

                // A pair can only be searched for an individual of known sex.
                if (rbDesconocido.Checked)
                {
                    titulo_accion_denegada = RecursosLocales.GetString("zzzAccionDenegada");
                    mensaje_accion_denegada = RecursosLocales.GetString("zzzFaltaSexo");
                    MessageBox.Show("No se puede buscar pareja para un individuo con sexo desconocido", "Accion denegada", MessageBoxButtons.OK);
                    return;
                }

                // `listaEstados` is indexed by the combo's selected position, so its order must
                // match the combo's items; any state whose ID is not 1 is refused with the message
                // that the individual is not present.
                if (listaEstados[cmbEstado.SelectedIndex].ID != 1)
                {
                    titulo_accion_denegada = RecursosLocales.GetString("zzzAccionDenegada");
                    mensaje_accion_denegada = RecursosLocales.GetString("zzzNoPresente");
                    MessageBox.Show("No se puede buscar pareja para un individuo que no este presente", "Accion denegada", MessageBoxButtons.OK);
                    return;
                }

                Individuo.ETipoSexo sexo;

                // The unknown case has already returned, so any sex that is not male is handled as
                // female.
                if (rbMacho.Checked)
                {
                    sexo = Clases.Individuo.ETipoSexo.Macho;
                }
                else
                {
                    sexo = Clases.Individuo.ETipoSexo.Hembra;

                }
                if (individuo == null)
                {
                    individuo = new IndividuoCompleto();
                }
                EmparejamientoLista lista = new Clases.EmparejamientoLista();
                // Copies each pairing into a new list so that a cancelled dialog leaves the
                // individual's own list untouched.
                foreach (Emparejamiento est in (EmparejamientoLista)individuo.ListaEmparejamientos)
                {
                    Emparejamiento emp;
                    emp = new Emparejamiento();
                    emp.ID = est.ID;
                    emp.DatosPareja.ID = est.DatosPareja.ID;
                    emp.DatosPareja.Texto = est.DatosPareja.Texto;
                    emp.FechaFin = est.FechaFin;
                    emp.FechaInicio = est.FechaInicio;
                    emp.Observaciones = est.Observaciones;
                    lista.Add(emp);
                }
                // Gets the copy, the sex, the species, the individual's enclosure and its ID,
                // which may be 0 for an unsaved individual.
                formEmparejamiento frm = new formEmparejamiento(lista, sexo, especie, aviario,(individuo).ID);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (lista.Count > 0)
                    {
                        individuo.ListaEmparejamientos = lista;
                        // Shows the partner of the last pairing in the list; with three pairings,
                        // index 2 is shown.
                        txbEmparejamiento.Text = individuo.ListaEmparejamientos[individuo.ListaEmparejamientos.Count - 1].DatosPareja.Texto;
                    }
                    else
                        if (lista.Count == 0)
                        {
                            // When every pairing was removed in the dialog, the text is cleared
                            // and the empty list is stored.
                            txbEmparejamiento.Text = string.Empty;
                            individuo.ListaEmparejamientos = lista;
                        }
                }
            }
            catch (Excepciones.BDExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (DatosExcepcion x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (Exception x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
        }
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only when `Guardar` reports success; otherwise it stays open
                // with the entered data.
                if (Guardar())
                {
                    // Setting `DialogResult` tells a modal caller the save succeeded; `Close` also
                    // ends the form when it was not shown modally.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Excepciones.BDExcepcion x)
            {

                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (DatosExcepcion x)
            {

                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
            catch (Exception x)
            {
                frmMensajeError em_err = new frmMensajeError("Error", "", x);
                em_err.ShowDialog();
            }
        }
        private void comprobar()
        {
            // The removal group and removal date follow the check box, while the removal sending
            // date is always left enabled.
            gbBaja.Enabled = chBaja.Checked;
            dtFechBaja.Enabled = chBaja.Checked;
            dtFechRemiteBaja.Enabled = true;
            // Runs after the enabled states are set, so it sees the current state of the removal
            // controls.
            ComprobarTipoBaja();
        }

        private void cargarGridEnfermedades()
        {
            try
            {
                gridEnfermedades.AutoGenerateColumns = false;

                if (individuo.ListaEnfermedades != null && individuo.ListaEnfermedades.Count > 0)
                {
                    // Resetting to null forces a rebind, because after `Add` the same list
                    // instance is assigned again and the grid would not refresh.
                    gridEnfermedades.DataSource = null;
                    gridEnfermedades.DataSource = individuo.ListaEnfermedades;
                    // Columns are mapped by position, so this order must match the columns defined
                    // on the grid in the designer.
                    gridEnfermedades.Columns[0].DataPropertyName = "NombreEnfermedad";
                    gridEnfermedades.Columns[1].DataPropertyName = "FechaInicio";
                    gridEnfermedades.Columns[2].DataPropertyName = "FechaFin";
                    gridEnfermedades.Columns[3].DataPropertyName = "Tratamiento";
                    gridEnfermedades.Columns[4].DataPropertyName = "Resolucion";
                    gridEnfermedades.AutoGenerateColumns = false;
                    ComprobarBotonborrarEnfemedad();

                }
            }
            catch (Exception x)
            {

                // Exceptions go on to the handler of the calling button.
                throw x;
            }
        }
        private void cargarGridSeguimiento()
        {
            try
            {
                // Nothing is rebound when the list is null or empty, so the grid keeps its
                // previous contents.
                if (individuo.ListaSeguimientos != null && individuo.ListaSeguimientos.Count > 0)
                {
                    gridSeguimiento.DataSource = null;
                    gridSeguimiento.AutoGenerateColumns = false;
                    gridSeguimiento.DataSource = individuo.ListaSeguimientos;
                    // Column 0 ends at 150 wide, because the later assignment overrides this 80;
                    // column 1 stays at 600.
                    gridSeguimiento.Columns[0].Width = 80;
                    gridSeguimiento.Columns[1].Width = 600;

                    gridSeguimiento.Columns[0].DataPropertyName = "Fecha";
                    gridSeguimiento.Columns[1].DataPropertyName = "Datos";
                    gridSeguimiento.Columns[0].Width = 150;

                }
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void CargarGridDocumentacion()
        {
            try
            {
                // Unlike the disease and follow-up grids, this one is rebound even when the
                // document list is empty.
                gridDocumentacion.AutoGenerateColumns = false;
                gridDocumentacion.DataSource = null;
                gridDocumentacion.DataSource = individuo.ListaDocumentos;
                // Maps the columns by position in the order name, text, sent flag and sending
                // date.
                gridDocumentacion.Columns[0].DataPropertyName = "Nombre";
                gridDocumentacion.Columns[1].DataPropertyName = "Texto";
                gridDocumentacion.Columns[2].DataPropertyName = "Remitido";
                gridDocumentacion.Columns[3].DataPropertyName = "FechaRemitido";
                gridDocumentacion.AutoGenerateColumns = false;
            }
            catch (Exception x)
            {

                throw x;
            }

        }

        #region Itf-ItfHijoMdi Miembros
        public void comprobarIconos()
        {
            try
            {
                // With no toolbar passed, nothing is changed.
                if (menu != null)
                {
                    // Leaves only Save enabled while this form is active; an item key missing from
                    // the toolbar yields null, and the resulting exception is shown by the catch
                    // below.
                    menu.Items["toolImprimir"].Enabled = false;
                    menu.Items["toolNuevo"].Enabled = false;
                    menu.Items["toolGuardar"].Enabled = true;
                    menu.Items["toolEditar"].Enabled = false;
                    menu.Items["toolBorrar"].Enabled = false;
                }

            }
            catch (Exception exc)
            {
                frmMensajeError x = new frmMensajeError("Error", "", exc);
                x.ShowDialog();
            }
        }
        #endregion
    }
}

/*
 * Records a clutch of eggs: the user picks an enclosure, genus, species, subspecies and parents,
 * sets laying dates in a configuration dialog, generates egg records into listaHuevos, and saves
 * them through NegocioPuestas. Selections cascade through change handlers. buscarEspecie fills the
 * genus combo, SeleccionarGenero fills species, SeleccionarEspecie fills subspecies and chooses
 * the monogamous or polygamous layout, buscarPadresYmadres fills mothers, and BuscarPareja fills
 * fathers. Especie.Poligama decides which parent state every later step reads: the combo-indexed
 * listaMadres and listaPadres, or the item lists listaMadresPolig and listaPadresPolig shown in
 * grids. Once any egg exists, cambiaEspecieYpadres locks the genus, parent combos and enclosure
 * button. The three constructors open the form for a new clutch, for editing a stored clutch, or
 * with a given clutch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Interface;
using Selrilia.Negocio;
using Selrilia.Presentacion.Coleccion.Aviarios;
using Selrilia.Clases.Filtros;
using System.ComponentModel;
using Selrilia.Clases_Auxiliares;
using Selrilia.Presentacion.Coleccion.Individuos;
using Selrilia.Presentacion.Coleccion.Especies;
using System.Resources;

namespace Selrilia.Presentacion.Coleccion.Huevos
{
    public partial class formPuesta : Form, itfHijoMdi, itfGuardar
    {
        /// <summary>
        /// Supplies genus lists, species filtered by genus, and the subspecies of a species.
        /// </summary>
        NegocioEspecies negocioEspecies = new NegocioEspecies();
        /// <summary>
        /// The genus set by SeleccionarGenero, copied into each generated egg and into the clutch
        /// on save. chHibrido_CheckedChanged tests it for null to tell whether a genus has been
        /// chosen.
        /// </summary>
        Item genero;
        /// <summary>
        /// Starts as an empty Recinto. formMostrarRecintos receives this instance, and its Nombre
        /// is read back after the dialog, so the chosen enclosure arrives through the same object.
        /// Load replaces it with the loaded clutch's DatosRecinto.
        /// </summary>
        Recinto aviario = new Recinto();
        /// <summary>
        /// Filled by formListaIndividuos in the monogamous father search, then appended to
        /// listaPadres through SeleccionarPadre.
        /// </summary>
        IndividuoCompleto padre;
        /// <summary>
        /// Filled by the monogamous mother search, and only its Anilla is shown afterwards.
        /// </summary>
        IndividuoCompleto madre;
        /// <summary>
        /// Null for a new clutch until Guardar creates one, and set by the edit and given-clutch
        /// constructors.
        /// </summary>
        Puesta puesta;
        /// <summary>
        /// Starts with ID 0, and btnBuscaAviario refuses to open the enclosure picker while the ID
        /// is 0. Its Poligama flag chooses the parent model in every handler.
        /// </summary>
        Especie Especie = new Especie();
        /// <summary>
        /// Bound to gridHuevos, so a grid row index is used directly as an index into this list by
        /// delete, double click and btnCria.
        /// </summary>
        HuevoCompletoLista listaHuevos = new HuevoCompletoLista();
        /// <summary>
        /// Edited in place by the fechasPuesta dialog. Its modoPuesta of 1, 2 or 3 chooses how
        /// btnAddHuevo builds eggs, and it is replaced with a fresh instance after each generation.
        /// </summary>
        clsCofigPuesta config = new clsCofigPuesta();
        /// <summary>
        /// Genus items behind cmbGenero. cmbGenero_SelectedIndexChanged swaps it for the full genus
        /// list, so after that it no longer matches the combo's bound list.
        /// </summary>
        ItemsLista generos;
        /// <summary>
        /// Data source of cmbMadre in the monogamous layout. cmbMadre.SelectedIndex indexes it when
        /// eggs are built and saved.
        /// </summary>
        IndividuoLista listaMadres = new IndividuoLista();
        /// <summary>
        /// Data source of cmbPadres, indexed by cmbPadres.SelectedIndex. It is rebuilt by
        /// BuscarPareja and appended to by SeleccionarPadre.
        /// </summary>
        IndividuoLista listaPadres = new IndividuoLista();
        /// <summary>
        /// Set when eggs are generated in this session. In edit mode it decides whether Guardar
        /// passes listaHuevos to Editar.
        /// </summary>
        bool editoHuevo;
        /// <summary>
        /// Set only by the edit constructor, and makes Guardar call Editar instead of Nueva.
        /// </summary>
        bool modoEditar;
        NegocioIndividuos negocio_individuos = new NegocioIndividuos();
        /// <summary>
        /// Replaced with a new filter on every buscarPadresYmadres call.
        /// </summary>
        private FiltroIndividuos filtros = new FiltroIndividuos();
        NegocioPuestas negocio_puestas = new NegocioPuestas();
        /// <summary>
        /// Bound to cmbEspecies, whose SelectedIndex indexes it. SeleccionarGenero reuses the same
        /// instance by clearing it.
        /// </summary>
        EspecieLista listaEspecies;
        /// <summary>
        /// Mothers chosen for a polygamous species, as ID/Texto items. SeleccionarEspecie sets this
        /// and listaPadresPolig to new empty lists for a polygamous species and to null otherwise.
        /// </summary>
        ItemsLista listaMadresPolig = new ItemsLista();
        ItemsLista listaPadresPolig = new ItemsLista();
        /// <summary>
        /// May hold a blank entry with ID -1, meaning individuals without a subspecies.
        /// </summary>
        private ItemsLista subespecies;
        /// <summary>
        /// Reads the form's localized message strings by resource key for BuscarPareja.
        /// </summary>
        ComponentResourceManager RecursosLocales = new ComponentResourceManager(typeof(formPuesta));

        /// <summary>
        /// New-clutch path: puesta stays null, so Load only disables buttons. Eliminar waits for a
        /// grid row click, and Config waits for an enclosure choice.
        /// </summary>
        public formPuesta(ToolStrip menu)
        {
            InitializeComponent();
            // Host toolbar whose items comprobarIconos switches on and off by name.
            this.menu = menu;
            btnEliminar.Enabled = false;
            btnConfig.Enabled = false;
        }
        /// <summary>
        /// This is edit mode. The clutch is reloaded by ID, and modoEditar makes Guardar call
        /// Editar. Its eggs are already stored, so the chick of a hatched one is registered from here.
        /// </summary>
        public formPuesta(Puesta puestaEdit, ToolStrip menu)
        {
            InitializeComponent();
            this.menu = menu;
            // puestaEdit supplies only the ID, and the form works on a fresh copy loaded from
            // NegocioPuestas.
            this.puesta = negocio_puestas.Obtener(puestaEdit.ID);
            modoEditar = true;
            // Placed left of Guardar with the same size and anchor, so it moves with it on resize.
            // Guardar starts at x 883, and this button spans 741 to 877, which leaves a 6-pixel
            // gap.
            Button btnCria = new Button { Name = "btnCria", Text = "Alta de la cría", Location = new System.Drawing.Point(741, 519), Size = btnGuardar.Size, Anchor = btnGuardar.Anchor };
            btnCria.Click += btnCria_Click;
            Controls.Add(btnCria);
        }
        /// <summary>
        /// Uses the given clutch as is, without a reload or edit mode. Guardar therefore sends it
        /// to Nueva, and Eliminar and Config are not disabled at start.
        /// </summary>
        public formPuesta(ToolStrip menu, Puesta puesta)
        {
            InitializeComponent();
            this.menu = menu;
            this.puesta = puesta;
        }



        private void formPuesta_Load(object sender, EventArgs e)
        {
            // Add and Save stay off until a configuration exists and eggs have been generated.
            btnAddHuevo.Enabled = false;
            WindowState = FormWindowState.Normal;
            btnGuardar.Enabled = false;
            // Only a supplied clutch fills the form, and a new one opens empty.
            if (puesta != null)
            {
                HuevoCompleto huevo;
                int id, buscado;
                // Each stored egg is fetched again by ID as a HuevoCompleto, so the grid shows the
                // full records.
                foreach (Huevo huevoAux in puesta.ListaHuevos)
                {
                    huevo = new HuevoCompleto();
                    id = huevoAux.ID;
                    huevo = this.negocio_puestas.ObtenerHuevoCompleto(id);
                    this.listaHuevos.Add(huevo);
                }
                // Setting the enclosure and calling buscarEspecie fills the genus combo, and
                // selecting index 0 there runs the genus, species and mother cascade before the
                // saved values are matched below.
                aviario = puesta.DatosRecinto;
                txbAviario.Text = aviario.Nombre;
                this.buscarEspecie();
                // FindStringExact compares display text. A genus not found returns -1, which
                // leaves the first genus from buscarEspecie selected.
                buscado = this.cmbGenero.FindStringExact(puesta.Genero);
                if (buscado >= 0)
                {
                    this.cmbGenero.SelectedIndex = buscado;
                }
                if (puesta.IDMadre.HasValue)
                {
                    id = Convert.ToInt32(puesta.IDMadre);
                    // A mother found among the cascade's listaMadres is selected in the combo.
                    // Otherwise her stored name is shown in a disabled text box instead.
                    buscado = this.listaMadres.BuscarID(id);
                    if (buscado >= 0)
                    {
                        this.cmbMadre.SelectedIndex = buscado;
                    }
                    else
                    {
                        txbMadre.Visible = true;
                        txbMadre.Text = puesta.Madre;
                        txbMadre.Enabled = false;
                    }

                }
                if (puesta.IDPadre.HasValue)
                {
                    id = Convert.ToInt32(puesta.IDPadre);
                    // A father not among the mother's partners is loaded and appended through
                    // SeleccionarPadre, so the index-based reads in egg generation and Guardar
                    // still find him. The combo is then hidden behind the read-only text and the
                    // search button.
                    buscado = this.listaPadres.BuscarID(id);
                    if (buscado >= 0)
                    {
                        this.cmbPadres.SelectedIndex = buscado;
                    }
                    else
                    {
                        IndividuoCompleto padreGuardado = negocio_individuos.Obtener(id);
                        if (padreGuardado != null)
                        {
                            SeleccionarPadre(padreGuardado);
                        }
                        txbPadre.Text = puesta.Padre;
                        txbPadre.Visible = true;
                        txbPadre.Enabled = false;
                        cmbPadres.Visible = false;
                        btnBuscaPadre.Visible = true;
                    }
                }
                txbObserbaciones.Text = puesta.Observaciones;
                // Binds the loaded eggs, and locks the genus, parents and enclosure when the
                // clutch already has eggs.
                CargarGrid();
                cambiaEspecieYpadres();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without saving and without setting DialogResult to OK.
            this.Close();
        }

        private void btnEspecie_Click(object sender, EventArgs e)
        {
            try
            {


                formListaGeneros frm = new formListaGeneros();
                DialogResult rst = frm.ShowDialog();
                // Hides the genus combo and shows the chosen genus as text. BuscarPareja checks
                // which of the two is visible to decide how to pick a father.
                cmbGenero.Visible = false;
                txbEspecie.Visible = true;
                txbEspecie.Text = frm.Genero.Texto;
                if (rst == DialogResult.OK)
                {
                    // Only a confirmed choice reloads the species list for that genus.
                    SeleccionarGenero(frm.Genero);
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }


        private void btnBuscaAviario_Click(object sender, EventArgs e)
        {
            try
            {
                // A species ID of 0 means none has been chosen, so a warning is shown instead of
                // the picker.
                if (Especie.ID != 0)
                {
                    // The dialog gets this form's aviario instance, and the lines below read the
                    // choice back from it.
                    formMostrarRecintos frm = new formMostrarRecintos(aviario,Especie);
                    frm.ShowDialog();
                    this.txbAviario.Text = aviario.Nombre;
                    btnConfig.Enabled = true;
                    // The label's text is replaced by the enclosure type.
                    this.lblRecinto.Text = aviario.Tipo;
                    // Rebuilds the genus list from the living females of the new enclosure.
                    buscarEspecie();
                }
                else
                {
                    MessageBox.Show("ANTES DE ESCOJER UN AVIARIO SE DEBE ESCOJER UNA ESPECIE", "SIN ESPECIE", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }           
          
        }

        private void btnAddHuevo_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Especie.Poligama)
                {
                    // Monogamous: both combos need a selection and the father list must be
                    // non-empty, because the egg loops below index listaMadres and listaPadres
                    // with those selections.
                    if (cmbPadres.SelectedIndex<0 || cmbMadre.SelectedIndex<0 || listaPadres == null || listaPadres.Count == 0)
                    {                        
                            MessageBox.Show("La puesta tiene que tener asignado al menos un padre y una madre para generar puesta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;                        
                    }                    
                }
                else
                {
                    // Polygamous: both item lists must hold at least one individual, and the
                    // combos are not consulted.
                    if (listaPadresPolig == null || listaPadresPolig.Count == 0 || listaMadresPolig == null || listaMadresPolig.Count == 0)
                    {
                        MessageBox.Show("La puesta tiene que tener asignado al menos un padre y una madre para generar puesta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }


                // Marks that eggs were generated, so an edited clutch is saved together with its
                // egg list.
                editoHuevo = true;
                HuevoCompleto huevo;
                int numero = 0;

                // Numbers continue after the last egg in the list. Without eggs, NegocioPuestas
                // gives the starting number from the selected mother. Example: if the last egg is
                // 4, three dates produce eggs 5, 6 and 7.
                if (this.listaHuevos != null && this.listaHuevos.Count > 0)
                {
                    numero = this.listaHuevos[this.listaHuevos.Count - 1].Numero;
                }
                else
                {
                    numero = negocio_puestas.ObtenerNumeroHuevo(this.listaMadres[this.cmbMadre.SelectedIndex].ID);
                }
                numero++;
                // Mode 1 makes one egg per configured date, sets the incubation date to the laying
                // date, and adds every egg without a dialog.
                if (config.modoPuesta == 1)
                {

                    foreach (DateTime fecha in config.fecha)
                    {
                        huevo = new HuevoCompleto();

                        huevo.DatosGenero = genero;
                        huevo.DatosEspecie = Especie;
                        huevo.DatosSubespecie = SubespecieElegida();
                        huevo.FechaPuesta = fecha;
                        huevo.FechaIncubacion = fecha;
                        huevo.DatosTipo = config.TipoOrigen;
                        huevo.TipoIncubacion = config.TipoIncubacion;
                        // A foster parent is recorded only when the configuration holds one with a
                        // positive ID.
                        if (config.nodriza != null && config.nodriza.ID > 0)
                        {
                            huevo.IDNodriza = config.nodriza.ID;
                            huevo.Nodriza = config.nodriza.Anilla;
                        }

                        huevo.Incubadora = config.incubadora;
                        // Monogamous eggs take the selected mother and father. Polygamous eggs
                        // take the shared item lists plus empty Individuo objects as single
                        // parents.
                        if (!Especie.Poligama)
                        {
                            if (listaMadres != null && listaMadres.Count > 0)
                            {
                                huevo.DatosMadre = listaMadres[cmbMadre.SelectedIndex];
                            }

                            if (listaPadres != null && listaPadres.Count > 0)
                            {
                                huevo.DatosPadre = listaPadres[cmbPadres.SelectedIndex];
                            }
                        }
                        else
                        {
                            huevo.ListaPadres = listaPadresPolig;
                            huevo.ListaMadres = listaMadresPolig;

                            huevo.DatosPadre = new Individuo();
                            huevo.DatosMadre = new Individuo();
                        }
                       
                        huevo.DatosDestino = null;
                        huevo.DatosOrigen = null;
                        huevo.Resultado = null;
                        huevo.Numero = numero;
                        huevo.DatosRecinto = aviario;

                        this.listaHuevos.Add(huevo);
                        numero++;
                    }
                }
                else if (config.modoPuesta == 3)
                {
                    foreach (DateTime fecha in config.fecha)
                    {
                        huevo = new HuevoCompleto();
                        huevo.DatosTipo = config.TipoOrigen;
                        huevo.DatosEspecie = Especie;
                        huevo.DatosGenero = genero;
                        huevo.DatosSubespecie = SubespecieElegida();

                        if (!Especie.Poligama)
                        {
                            huevo.DatosMadre = listaMadres[cmbMadre.SelectedIndex];
                            huevo.DatosPadre = listaPadres[cmbPadres.SelectedIndex];
                        }
                        else
                        {
                            huevo.ListaMadres = listaMadresPolig;
                            huevo.ListaPadres = listaPadresPolig;
                        }

                        huevo.FechaPuesta = fecha;
                        huevo.FechaIncubacion = fecha;
                        huevo.TipoIncubacion = config.TipoIncubacion;
                        if (config.nodriza != null && config.nodriza.ID > 0)
                        {
                            huevo.IDNodriza = config.nodriza.ID;
                            huevo.Nodriza = config.nodriza.Anilla;
                        }
                        huevo.Incubadora = config.incubadora;

                        huevo.DatosRecinto = aviario;
                        huevo.DatosDestino = null;
                        huevo.DatosOrigen = null;
                        huevo.Resultado = null;

                        formHuevo frm = new formHuevo(huevo, true);

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            huevo.Numero = numero;
                            this.listaHuevos.Add(huevo);
                            numero++;
                        }
                        // Refreshes the grid after each dialog so the eggs accepted so far are
                        // visible.
                        CargarGrid();
                    }
                }
                else if (config.modoPuesta == 2)
                {
                    foreach (DateTime fecha in config.fecha)
                    {
                        huevo = new HuevoCompleto();
                        huevo.DatosTipo = config.TipoOrigen;
                        huevo.DatosEspecie = Especie;
                        huevo.DatosGenero = genero;
                        huevo.DatosSubespecie = SubespecieElegida();

                        if (!Especie.Poligama)
                        {
                            huevo.DatosMadre = listaMadres[cmbMadre.SelectedIndex];
                            huevo.DatosPadre = listaPadres[cmbPadres.SelectedIndex];
                        }
                        else
                        {
                            huevo.ListaMadres = listaMadresPolig;
                            huevo.ListaPadres = listaPadresPolig;
                        }

                        huevo.FechaPuesta = fecha;

                        // The configured incubation date is cast to DateTime. If the cast fails,
                        // the exception goes to the catch below and no egg from this pass is kept.
                        huevo.FechaIncubacion = (DateTime)config.fechaIncubacion;
                        huevo.TipoIncubacion = config.TipoIncubacion;
                        if (config.nodriza != null && config.nodriza.ID > 0)
                        {
                            huevo.IDNodriza = config.nodriza.ID;
                            huevo.Nodriza = config.nodriza.Anilla;
                        }

                        huevo.Incubadora = config.incubadora;

                        huevo.DatosRecinto = aviario;

                        huevo.DatosDestino = null;
                        huevo.DatosOrigen = null;
                        huevo.Resultado = null;                        

                        huevo.Numero = numero;
                        this.listaHuevos.Add(huevo);
                        numero++;
                    }
                }

                CargarGrid();
                // The next batch needs a fresh configuration, so Add stays disabled until Config
                // is used again.
                config = new clsCofigPuesta();
                btnAddHuevo.Enabled = false;
                cambiaEspecieYpadres();
                // Save becomes available only once the list holds at least one egg.
                if (this.listaHuevos != null && this.listaHuevos.Count > 0)
                {
                    btnGuardar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        private void btnBuscaPadre_Click(object sender, EventArgs e)
        {
            try
            {
                // aviario is created non-null, so this check fails only when a loaded clutch
                // supplied a null enclosure.
                if (this.aviario != null)
                {
                    if (!Especie.Poligama)
                    {
                        // The dialog writes the chosen male into this new object, and on OK he is
                        // appended to listaPadres and selected.
                        padre = new IndividuoCompleto();
                        formListaIndividuos frm = new formListaIndividuos(padre, Especie, aviario, Individuo.ETipoSexo.Macho);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            this.txbPadre.Text = this.padre.Anilla;
                            SeleccionarPadre(this.padre);
                        }
                    }

                    else
                    {
                        IndividuoLista indis = new IndividuoLista();
                        // Polygamous: the dialog fills indis with the chosen males.
                        formListaIndividuos frm2 = new formListaIndividuos(indis, Individuo.ETipoSexo.Macho, aviario, Especie);
                        frm2.ShowDialog();
                        if(listaMadresPolig == null)
                        {
                            listaMadresPolig = new ItemsLista();
                        }
                        foreach (Individuo item in indis)
                        {
                            int resul = -1;
                            // Males already in the list are skipped, so picking the same male
                            // twice adds nothing.
                            if (listaPadresPolig.Count>0)
                            { resul = listaPadresPolig.BuscarID(item.ID); }
                            if (resul < 0)
                            {
                                IndividuoCompleto indiComp = negocio_individuos.Obtener(item.ID);
                                Item itm = new Item();

                                itm.ID = item.ID;
                                itm.Texto = item.Identificacion;

                                listaPadresPolig.Add(itm);
                                // Partners from the male's current pairings become mothers: a
                                // pairing counts when it started on or before today and ends today
                                // or later, or has no end. A null FechaFin makes the lifted >=
                                // comparison false, which is why the null test is separate.
                                foreach (Emparejamiento emp in indiComp.ListaEmparejamientos)
                                {
                                    if (emp.FechaFin >= DateTime.Today || emp.FechaFin == null)
                                    {
                                        if (emp.FechaInicio <= DateTime.Today)
                                         {
                                            resul = -1;
                                            if(listaMadresPolig.Count>0)
                                            {                                                
                                                resul = listaMadresPolig.BuscarID(emp.DatosPareja.ID);
                                            }
                                            // A partner already among the mothers is not added
                                            // twice.
                                            if(resul < 0)
                                            listaMadresPolig.Add(emp.DatosPareja);
                                        }
                                    }
                                }
                            }
                        }
                       
                        // Rebinds both grids so that the new items appear.
                        cargarGridsPadres();
                    }
                }
                else
                {
                    MessageBox.Show("ANTES DE ESCOJER UN PADRE SE DEBE ESCOJER UN AVIARIO", "SIN AVIARIO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        private void btnBuscaMadre_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.aviario!= null)
                {
                    if (!Especie.Poligama)
                    {
                        // The dialog fills this object. Only its ring is shown, and listaMadres
                        // and cmbMadre are left as they were, so generation and Guardar still read
                        // the combo's selection.
                        madre = new IndividuoCompleto();
                        formListaIndividuos frm = new formListaIndividuos(madre, Especie, aviario, Individuo.ETipoSexo.Hembra);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            this.txbMadre.Text = this.madre.Anilla;
                        }
                    }
                    else
                    {
                        // Polygamous: mirrors the father search, adding chosen females and then
                        // the current partners of each new female as fathers.
                        IndividuoLista indis = new IndividuoLista();
                        formListaIndividuos frm2 = new formListaIndividuos(indis, Individuo.ETipoSexo.Hembra, aviario, Especie);
                        frm2.ShowDialog();
                        if (listaPadresPolig == null)
                        {
                            listaPadresPolig = new ItemsLista();
                        }
                        foreach (Individuo item in indis)
                        {
                            int resul = -1;
                            if (listaMadresPolig.Count > 0)
                            { resul = listaMadresPolig.BuscarID(item.ID); }
                            if (resul < 0)
                            {
                                IndividuoCompleto indiComp = negocio_individuos.Obtener(item.ID);
                                Item itm = new Item();

                                itm.ID = item.ID;
                                itm.Texto = item.Identificacion;

                                listaMadresPolig.Add(itm);
                                foreach (Emparejamiento emp in indiComp.ListaEmparejamientos)
                                {
                                    if (emp.FechaFin >= DateTime.Today || emp.FechaFin == null)
                                    {
                                        // Here the duplicate test is part of the date condition. A
                                        // pairing is current when it started on or before today
                                        // and has no end date or ends today or later.
                                        if (emp.FechaInicio <= DateTime.Today && listaPadresPolig.BuscarID(emp.DatosPareja.ID)<0)
                                        {
                                            listaPadresPolig.Add(emp.DatosPareja);
                                        }
                                    }
                                }
                            }
                        }

                        cargarGridsPadres();
                    }
                }
                else
                {
                    MessageBox.Show("ANTES DE ESCOJER UNA MADRE SE DEBE ESCOJER UN AVIARIO", "SIN AVIARIO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        #region itfHijoMdi Members

        public void comprobarIconos()
        {
            try
            {
                // Items are looked up by name on the host toolbar, and only the save item is left
                // enabled while this form is active. A missing name gives a null item, and the
                // resulting exception is shown in the error dialog.
                this.menu.Items["toolImprimir"].Enabled = false;
                this.menu.Items["toolNuevo"].Enabled = false;
                this.menu.Items["toolGuardar"].Enabled = true;
                this.menu.Items["toolEditar"].Enabled = false;
                this.menu.Items["toolBorrar"].Enabled = false;
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        #endregion

        private void cargarGridsPadres()
        {
            try
            {
                // Only the designer's single column is used, bound to the Texto property of each
                // item.
                this.gridMadres.AutoGenerateColumns = false;
                this.gridMadres.Columns[0].DataPropertyName = "Texto";

                // A grid ignores being given the list it already holds, so clearing the source
                // first makes it rebuild rows for items added to the existing list.
                this.gridMadres.DataSource = null;
                this.gridMadres.DataSource = this.listaMadresPolig;

                this.gridPadres.AutoGenerateColumns = false;
                this.gridPadres.Columns[0].DataPropertyName = "Texto";

                this.gridPadres.DataSource = null;
                this.gridPadres.DataSource = this.listaPadresPolig;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region itfGuardar Members

        /// <summary>
        /// Also exposed through itfGuardar, so it can run from outside this form's own button. It
        /// builds the clutch from the form's current selections.
        /// </summary>
        public void Guardar()
        {
            try
            {
                // New clutches are created only here, so a clutch passed into the form is updated
                // in place.
                if (puesta == null)
                {
                    puesta = new Puesta();
                }
                puesta.Observaciones = txbObserbaciones.Text;
                if (!Especie.Poligama)
                {
                    // Needs a selection in both combos. An index of -1 throws, the exception is
                    // shown by the catch, and the form stays open.
                    puesta.IDMadre = listaMadres[cmbMadre.SelectedIndex].ID;
                    puesta.IDPadre = listaPadres[cmbPadres.SelectedIndex].ID;
                }
                else
                {
                    puesta.ListaMadres = listaMadresPolig;
                    puesta.ListaPadres = listaPadresPolig;
                }
                puesta.DatosEspecie = Especie;
                puesta.DatosGenero = genero;
                // The subspecies is set only when one is chosen, and the blank -1 entry sets none.
                // Otherwise an edited clutch keeps the value it already had.
                if(subespecies != null && subespecies.Count > 0 && cmbSubEspecies.SelectedIndex>=0 )
                	puesta.DatosSubespecie = SubespecieElegida();
                puesta.DatosRecinto = aviario;

                // An edited clutch sends its egg list only when eggs were generated in this
                // session. Otherwise only the clutch data is updated.
                if (modoEditar)
                {
                    if (editoHuevo)
                    {
                        // Every branch reads IDColeccionActiva.Value, which requires an active
                        // collection.
                        negocio_puestas.Editar(puesta, UsuarioActivo.IDColeccionActiva.Value, listaHuevos);
                    }
                    else
                    {
                        negocio_puestas.Editar(puesta, UsuarioActivo.IDColeccionActiva.Value);
                    }
                }
                else
                {
                    negocio_puestas.Nueva(puesta, listaHuevos, UsuarioActivo.IDColeccionActiva.Value);
                }
                // The form closes with OK only when the save call returned without an exception.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        #endregion

        private void gridHuevos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks report row -1 and are ignored. Nothing in this form disables the
                // button again once it is enabled.
                if (e.RowIndex > -1)
                {
                    btnEliminar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> lista = new List<int>();
                // Collects the list indexes of all selected rows, which match because the grid is
                // bound to listaHuevos.
                for (int i = 0; i < gridHuevos.SelectedRows.Count; i++)
                {
                    lista.Add(gridHuevos.SelectedRows[i].Index);
                }
                // Removing from the highest index down keeps the lower indexes valid. With rows 1
                // and 3 selected, 3 goes first and then 1; in ascending order, the old row 4 would
                // shift to index 3 and be removed by mistake.
                lista.Sort();
                lista.Reverse();
                foreach (int item in lista)
                {
                    this.listaHuevos.RemoveAt(item);
                }
                CargarGrid();
                // Unlocks the genus, parents and enclosure once the last egg is gone.
                cambiaEspecieYpadres();
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }

        }

        private void CargarGrid()
        {
            try
            {
                // Only the designer's columns are shown, each bound through its DataPropertyName.
                gridHuevos.AutoGenerateColumns = false;
                // Clearing first forces a full rebind, because the same list object is assigned
                // again after changes.
                gridHuevos.DataSource = null;
                gridHuevos.DataSource = this.listaHuevos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // Guardar already catches its own errors and shows them, so this handler rarely
                // reaches its catch.
                Guardar();
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("Error", "", ex);
                error.ShowDialog();
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog edits the shared config object directly.
                fechasPuesta frm = new fechasPuesta(config);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    btnAddHuevo.Enabled = true;
                }
                else if(config.modoPuesta>0)
                {
                    btnAddHuevo.Enabled = true;
                }
                else
                {
                    btnAddHuevo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("", "", ex);
                error.ShowDialog();
            }
        }

        /// <summary>
        /// The chick of the selected egg opens as a child of the main window. Only a stored egg with
        /// a hatching date has one; otherwise a message says so.
        /// </summary>
        private void btnCria_Click(object sender, EventArgs e)
        {
            // The current row's index is used as an index into listaHuevos. With no current row
            // the egg is null and the message is shown.
            HuevoCompleto huevo = gridHuevos.CurrentRow == null ? null : listaHuevos[gridHuevos.CurrentRow.Index];
            if (huevo == null || huevo.ID <= 0 || !huevo.FechaNacimiento.HasValue)
            {
                MessageBox.Show("El huevo elegido no ha eclosionado", "Sin eclosionar", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Opens without blocking this form, as a sibling child window under the same MDI
            // parent.
            formAltaIndividuo frm = new formAltaIndividuo(huevo, menu);
            frm.MdiParent = MdiParent;
            frm.Show();
        }

        private void gridHuevos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double clicks on the header row give -1 and are ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }
                // The dialog receives the list's own egg object, and the grid is not rebound
                // afterwards.
                formHuevo frmHuevo = new formHuevo(listaHuevos[e.RowIndex], true);
                frmHuevo.ShowDialog();
            }
            catch (Exception ex)
            {
                frmMensajeError error = new frmMensajeError("", "", ex);
                error.ShowDialog();
            }

        }

        private void buscarEspecie()
        {
            try
            {
                // The genus list is rebuilt from the genera of living females in the current
                // enclosure, with each genus ID taken once.
                generos = new ItemsLista();
                FiltroIndividuos filtro = new FiltroIndividuos();
                filtro.BuscarRecinto(aviario.ID);
                filtro.BuscarSexo(Individuo.ETipoSexo.Hembra);
                filtro.BuscarEstado((int)Condiciones.EEstado.vivo);
                IndividuoLista individuos = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                if (individuos.Count > 0)
                {
                    foreach (Individuo individuo in individuos)
                    {
                        if (generos.BuscarID(individuo.DatosGenero.ID) < 0)
                        {
                            generos.Add(individuo.DatosGenero);
                        }
                    }
                    if (generos.Count > 0)
                    {
                        // Binding and setting index 0 run cmbGenero_SelectedIndexChanged, which
                        // loads the species for the first genus.
                        cmbGenero.DataSource = generos;
                        cmbGenero.DisplayMember = "Texto";
                        cmbGenero.SelectedIndex = 0;
                        // In hybrid mode SeleccionarEspecie does not reload mothers, so they are
                        // loaded here.
                        if (chHibrido.Checked)
                            buscarPadresYmadres();
                    }
                }
                else
                {
                    // An enclosure without living females clears the genus, mother and father
                    // combos.
                    cmbGenero.DataSource = null;
                    cmbMadre.DataSource = null;
                    cmbPadres.DataSource = null;
                }
            }
            catch (Exception)
            {

            }
        }

        private void buscarPadresYmadres()
        {
            try
            {
                IndividuoLista indisAux = new IndividuoLista();
                // Base filter: living females of the chosen genus in the current enclosure.
                filtros = new FiltroIndividuos();
                filtros.BuscarRecinto(aviario.ID);
                filtros.BuscarSexo(Individuo.ETipoSexo.Hembra);
                filtros.BuscarEstado((int)Condiciones.EEstado.vivo);
                filtros.BuscarRecinto(aviario.ID);
                filtros.BuscarGenero(genero.ID);
                // Outside hybrid mode the species must match as well. The subspecies must match
                // too when a real one (ID above -1) is chosen.
                if (!chHibrido.Checked)
                {
                    filtros.BuscarEspecie(Especie.ID);
                    if (subespecies.Count > 0 && cmbSubEspecies.SelectedIndex > -1 && subespecies[cmbSubEspecies.SelectedIndex].ID > -1)
                    {
                        this.filtros.BuscarSubespecie(this.subespecies[cmbSubEspecies.SelectedIndex].ID);
                    }
                }

                listaMadres = negocio_individuos.Listar(filtros, UsuarioActivo.IDColeccionActiva.Value);
                if (!chHibrido.Checked)
                {
                    // When the blank -1 entry is chosen and there are other entries, females with
                    // a positive subspecies are removed, leaving only those without one. Example:
                    // with [subspecies 3, blank] and blank chosen, a female of subspecies 3 is
                    // dropped and one with none is kept.
                    if (subespecies.Count > 1)
                        if (cmbSubEspecies.SelectedIndex > -1 && subespecies[cmbSubEspecies.SelectedIndex].ID == -1)
                        {
                            foreach (Individuo indi in listaMadres)
                            {
                                if (indi.DatosSubespecie != null && indi.DatosSubespecie.ID > 0)
                                    indisAux.Add(indi);
                            }
                        }
                    // Removals were gathered first because a list cannot be changed while it is
                    // being enumerated.
                    if (indisAux.Count > 0)
                    {
                        foreach (Individuo item in indisAux)
                        {
                            listaMadres.Remove(item);
                        }
                    }
                }
                
                // Binding the mothers changes the selection, and that runs
                // cmbMadre_SelectedIndexChanged, which looks up her partners.
                this.cmbMadre.DataSource = listaMadres;

                foreach (Individuo item in listaMadres)
                {
                    // Preselects the first mother whose species equals the selected species. This
                    // reads listaEspecies at cmbEspecies.SelectedIndex, so a species must be
                    // selected.
                    if (item.DatosEspecie.ID == listaEspecies[cmbEspecies.SelectedIndex].ID)
                    {
                        this.cmbMadre.SelectedIndex = listaMadres.BuscarID(item.ID);
                        break;
                    }
                }
                this.cmbMadre.DataSource = listaMadres;                    
                this.cmbMadre.DisplayMember = "Identificacion";
                this.cmbPadres.DisplayMember = "Identificacion"; 
            }                
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void cmbEspecie_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbMadre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The father list is rebuilt for the newly selected mother before the other combos are
            // synced.
            BuscarPareja();
            if (listaMadres != null && listaMadres.Count > 0 && this.cmbMadre.SelectedIndex > -1)
            {
                IndividuoCompleto individuo = negocio_individuos.Obtener(listaMadres[cmbMadre.SelectedIndex].ID);
                // The genus, species and subspecies combos follow the mother's values through
                // their ID ValueMember. A value that differs changes the index and runs those
                // combos' handlers again.
                this.cmbGenero.SelectedValue = individuo.DatosGenero.ID;
                // The species is set only when it appears in the current species list.
                if(listaEspecies.BuscarID(individuo.DatosEspecie.ID)>=0)
                { 
                this.cmbEspecies.SelectedValue = individuo.DatosEspecie.ID;
                if (individuo.DatosSubespecie != null)
                {
                    this.cmbSubEspecies.SelectedValue = individuo.DatosSubespecie.ID;                    
                }
                }
                    
            }
        }



        /// <summary>
        /// Only a subspecies with a positive ID is chosen, so the blank -1 entry, like no
        /// selection, gives no subspecies.
        /// </summary>
        private Item SubespecieElegida()
        {
            // Example: with [subspecies 7, blank -1] and the blank chosen, the result is null, and
            // the egg or clutch gets no subspecies.
            if (subespecies != null && subespecies.Count > 0 && cmbSubEspecies.SelectedIndex >= 0 && subespecies[cmbSubEspecies.SelectedIndex].ID > 0)
            {
                return subespecies[cmbSubEspecies.SelectedIndex];
            }
            return null;
        }

        /// <summary>
        /// A father shown as text, absent from the mother's partners, joins the hidden father
        /// combo, which the eggs and the save read.
        /// </summary>
        private void SeleccionarPadre(Individuo _padre)
        {
            listaPadres.Add(_padre);
            cmbPadres.DataSource = listaPadres;
            // Selects the father just appended: a list that held two individuals gets him at index
            // 2.
            cmbPadres.SelectedIndex = listaPadres.Count - 1;
        }

        private void BuscarPareja()
        {
            try
            {
                if (listaMadres != null && listaMadres.Count > 0 && this.cmbMadre.SelectedIndex > -1)
                {
                    // Loads the mother's full record to read her pairings.
                    IndividuoCompleto individuo = negocio_individuos.Obtener(listaMadres[cmbMadre.SelectedIndex].ID);

                    // Both texts come from the form's resources by key, for the no-partner
                    // message.
                    string messagebox = RecursosLocales.GetString("zzzSinParjaMsg");
                    string titleMessagebox = RecursosLocales.GetString("zzzSinPareja");
                    cmbPadres.DisplayMember = "Identificacion";

                    // The visible genus control decides the path: the combo (normal selection),
                    // the text box (genus chosen from the dialog), or neither.
                    if (cmbGenero.Visible)
                    {
                        if (individuo.ListaEmparejamientos.Count > 0)
                        {
                            if (individuo.ListaEmparejamientos.Count == 0)
                            {
                                cmbPadres.DataSource = null;
                            }
                            // listaPadres is rebuilt from all of the mother's partners, and the
                            // partner of a current pairing is selected. Both comparisons are
                            // strict: a pairing that started today, or ends today, is not treated
                            // as current here.
                            foreach (Emparejamiento item in individuo.ListaEmparejamientos)
                            {
                                listaPadres = new IndividuoLista();
                                foreach (Emparejamiento emparejamiento in individuo.ListaEmparejamientos)
                                {
                                    Individuo indi = negocio_individuos.Obtener(emparejamiento.DatosPareja.ID);
                                    listaPadres.Add(indi);

                                }
                                cmbPadres.DataSource = listaPadres;
                                if (item.FechaInicio < DateTime.Today)
                                {
                                    if (item.FechaFin == null || item.FechaFin > DateTime.Today)
                                    {
                                        int indice = -1;
                                        indice = listaPadres.BuscarID(item.DatosPareja.ID);
                                        if (indice > -1)
                                        {
                                            cmbPadres.SelectedIndex = indice;

                                        }
                                        else
                                        {
                                            // Shown when the current partner is missing from the
                                            // rebuilt father list.
                                            MessageBox.Show(messagebox, titleMessagebox, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (individuo.ListaEmparejamientos.Count > 0)
                            {
                                foreach (Individuo item in listaPadres)
                                {
                                    if (item.ID == individuo.ListaEmparejamientos[0].ID)
                                    {
                                        cmbPadres.SelectedIndex = listaPadres.IndexOf(item);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A mother with no pairings leaves the father combo empty, so egg
                                // generation refuses to run.
                                cmbPadres.DataSource = null;
                            }
                        }
                    }
                    else if (txbEspecie.Visible)
                    {
                        // After the genus dialog the existing father list is kept, and the father
                        // matching the partner in her first pairing is selected.
                        if (listaPadres.Count > 0)
                        {
                            if (individuo.ListaEmparejamientos.Count > 0)
                            {
                                foreach (Individuo item in listaPadres)
                                {
                                    if (item.ID == individuo.ListaEmparejamientos[0].DatosPareja.ID)
                                    {
                                        cmbPadres.SelectedIndex = listaPadres.IndexOf(item);                                        
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Neither genus control is visible, so a no-partner message is shown and
                        // the father combo is cleared.
                        MessageBox.Show(messagebox, titleMessagebox, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        cmbPadres.DataSource = null;
                    }

                }
                else
                {
                    // Without a selected mother there is no father list.
                    cmbPadres.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void cambiaEspecieYpadres()
        {
            try
            {
                // With eggs present, the genus, both parent combos and the enclosure button are
                // disabled. The species and subspecies combos, the hybrid check and the parent
                // search buttons are not changed here.
                if (listaHuevos != null && listaHuevos.Count > 0)
                {
                    cmbGenero.Enabled = false;
                    cmbPadres.Enabled = false;
                    cmbMadre.Enabled = false;
                    btnBuscaAviario.Enabled = false;
                }
                else
                {
                    cmbGenero.Enabled = true;
                    cmbPadres.Enabled = true;
                    cmbMadre.Enabled = true;
                    btnBuscaAviario.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void cmbGenero_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item gen = null;
            // A null value, as when the data source is cleared, changes nothing.
            if (this.cmbGenero.SelectedValue != null)
            {
                if (this.generos != null && this.generos.Count > 0)
                {
                    // First checks that the selected ID is in the current genus list.
                    int resul = this.generos.BuscarID(Convert.ToInt32(this.cmbGenero.SelectedValue));
                    if (resul >= 0)
                    {
                        gen = this.generos[resul];
                    }
                }
                if (gen != null)
                { 
                    // Then takes the matching item from the full genus list and keeps that full
                    // list in generos. Later lookups therefore search all genera, while the combo
                    // stays bound to the list it had.
                    generos = this.negocioEspecies.ListarGeneros();
                    int resul = generos.BuscarID(Convert.ToInt32(cmbGenero.SelectedValue));
                    if (resul >= 0)
                    {
                        gen = generos[resul];
                    }
                }
                SeleccionarGenero(gen);

            }
        }
        private void SeleccionarGenero(Item _genero)
        {
            try
            {
                this.genero = _genero;
                // Hybrid mode lists every species of the genus in the collection. Otherwise the
                // list holds only the species of living individuals of that genus in the
                // enclosure, each listed once.
                if (chHibrido.Checked)
                {
                    FiltroEspecies filtro = new FiltroEspecies();
                    filtro.BuscarPorIDGenero(_genero.ID);
                    this.listaEspecies = negocioEspecies.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                }
                else
                {
                    FiltroIndividuos filtro = new FiltroIndividuos();
                    filtro.BuscarRecinto(aviario.ID);
                    filtro.BuscarGenero(_genero.ID);
                    filtro.BuscarEstado((int)Condiciones.EEstado.vivo);
                    IndividuoLista indis = negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                    if (listaEspecies == null)
                    {
                        listaEspecies = new EspecieLista();
                    }
                    else
                    {
                        listaEspecies.Clear();
                    }
                    foreach (Individuo item in indis)
                    {
                        if (listaEspecies.BuscarID(item.DatosEspecie.ID) < 0)
                        {
                            this.listaEspecies.Add(item.DatosEspecie);
                        }
                    }
                }
                // The same list object is reused through Clear, so binding an empty list first
                // makes the combo rebind. Binding the real list then selects its first species and
                // runs SeleccionarEspecie.
                cmbEspecies.DataSource = new EspecieLista();
                cmbSubEspecies.DisplayMember = "Nombre";
                this.cmbEspecies.DataSource = listaEspecies;                
            }
            catch (Exception ex)
            {
                // Wraps any failure, including a null genus, with a message about genus selection.
                throw new Exception("Error al seleccionar genero",ex);
            }
        }

        private void SeleccionarEspecie(Especie _especie)
        {
            Especie = _especie;
            // A polygamous species switches to the grid and search-button layout with fresh empty
            // lists, so changing species drops the parents picked earlier.
            if (_especie.Poligama)
            {
                listaMadresPolig = new ItemsLista();
                listaPadresPolig = new ItemsLista();
                gridPadres.Visible = true;
                gridMadres.Visible = true;
                btnBuscaMadre.Visible = true;
                btnBuscaPadre.Visible = true;
                cmbMadre.Visible = false;
                cmbPadres.Visible = false;
            }
            else
            {
                // Monogamous species use the combos, and the polygamous lists are set to null.
                listaMadresPolig = null;
                listaPadresPolig = null;
                gridPadres.Visible = false;
                gridMadres.Visible = false;
                btnBuscaMadre.Visible = false;
                btnBuscaPadre.Visible = false;
                cmbMadre.Visible = true;
                cmbPadres.Visible = true;
            }
            // Hybrid mode takes every subspecies of the species and appends one blank -1 entry
            // when there is at least one.
            if(chHibrido.Checked)
            {
		this.subespecies = this.negocioEspecies.ListarSubespecies(this.Especie.ID);
		if ( this.subespecies.Count > 0 )
		{
		    Item aux = new Item(){ID = -1,Texto = ""};
		    this.subespecies.Add(aux);
		}
            }
            else
            {
		// Otherwise subspecies come from living individuals of this genus and species in the
		// enclosure. Each ID is listed once, plus one blank -1 entry if any individual has none.
		// Example: individuals with subspecies 5, none and 5 give [5, blank].
		FiltroIndividuos filtro = new FiltroIndividuos();
		filtro.BuscarRecinto(aviario.ID);
		filtro.BuscarGenero(genero.ID);
		filtro.BuscarEspecie(Especie.ID);
		filtro.BuscarEstado((int)Condiciones.EEstado.vivo);
		IndividuoLista indis = this.negocio_individuos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
		if (subespecies == null)
		{
		    subespecies = new ItemsLista();
		}
		else
		{
		    subespecies.Clear();
		}
		foreach (Individuo item in indis)
		{
		    if (item.DatosSubespecie != null)
		    {
		        if (subespecies.BuscarID(item.DatosSubespecie.ID) < 0)
		    	{
		    	    this.subespecies.Add(item.DatosSubespecie);
		    	}
		    }
		    else
		    {
		        if (subespecies.BuscarID(-1) < 0)
		    	{
		    	    Item aux = new Item(){ID = -1,Texto = ""};
		    	    this.subespecies.Add(aux);
		    	}
		    }
		}
            }
            // Binds an empty list first so the reused list is rebound, and display switches to
            // Texto.
            cmbSubEspecies.DataSource = new ItemsLista();
            cmbSubEspecies.DisplayMember = "Texto";
            this.cmbSubEspecies.DataSource = subespecies;
            // In hybrid mode the mothers are not reloaded here, because buscarEspecie loads them.
            if(!chHibrido.Checked)
		    buscarPadresYmadres();
        }

        private void cmbEspecies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs while the data source is being replaced and is ignored.
            if(cmbEspecies.SelectedIndex >= 0)
                SeleccionarEspecie(listaEspecies[cmbEspecies.SelectedIndex]);
        }

        private void cmbSubEspecies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside hybrid mode a new subspecies filters the mothers again. In hybrid mode the
            // mother list stays as it is.
            if(!chHibrido.Checked)
                buscarPadresYmadres();
        }

        /// <summary>
        /// Toggling reruns the genus selection, once a genus is chosen, so the species list switches
        /// between collection-wide and enclosure-based.
        /// </summary>
        private void chHibrido_CheckedChanged(object sender, EventArgs e)
        {
            if (genero != null)
                SeleccionarGenero(genero);
        }
}
}

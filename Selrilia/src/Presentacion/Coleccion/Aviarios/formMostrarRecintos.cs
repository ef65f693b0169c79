/*
 * Lists the enclosure records (Recinto) of the user's active collection in a grid, filtered by
 * code, name and type, and serves two roles chosen by constructor. Built with a Recinto, it works
 * as a picker: modo becomes 1, a row click enables Aceptar, and Aceptar or a double click copies
 * the selected row's fields into that caller-owned object and closes with DialogResult.OK. Built
 * with a ToolStrip, it works as a maintenance view: row clicks and comprobarIconos toggle that
 * menu's items, and Nuevo, Editar and Borrar open formCrearRecinto or delete a record, then call
 * buscar to reload. A grid row index is also the index into Recintos, which buscar replaces on
 * each search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Excepciones;
using Selrilia.Clases;
using Selrilia.Negocio;
using System.Resources;
using Selrilia.Interface;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Filtros;

namespace Selrilia.Presentacion.Coleccion.Aviarios
{
    public partial class formMostrarRecintos : Form,itfHijoMdi,itfEdit , itfNew , itfBorrar
    {
        #region Variables
        /// <summary>
        /// Zero for the maintenance constructor and 1 for both picker constructors; the
        /// double-click handler uses it to choose between returning a selection and opening the
        /// editor.
        /// </summary>
        private int modo = 0;
        /// <summary>
        /// Caller's object that receives the chosen record's fields in AsignaryCerrar; it is filled
        /// in place, not returned.
        /// </summary>
        private Recinto aviario;
        /// <summary>
        /// Result-message strings looked up by the name of an EResultados value, used in Borrar
        /// when deletion does not return Ok.
        /// </summary>
        private ResourceManager resxMensajesResultados = new ResourceManager(
            "Selrilia.Clases.IU.Recursos.MensajesResultados", typeof(formCrearRecinto).Assembly);
        /// <summary>
        /// Host toolbar, set only by the ToolStrip constructor; a non-null value makes row clicks
        /// and comprobarIconos toggle menu items instead of btnAceptar.
        /// </summary>
        private ToolStrip menu = null;
        private ComponentResourceManager RecursosLocales = new ComponentResourceManager(typeof(formMostrarRecintos));
        /// <summary>
        /// Current search results; buscar replaces the list and binds it to the grid, so a grid row
        /// index is used directly as an index into this list.
        /// </summary>
        private Selrilia.Clases.RecintoLista Recintos = new RecintoLista();
        private NegocioRecintos negocio_Recintos = new NegocioRecintos();
        private NegocioMaestros negocio_maestros = new NegocioMaestros();
        /// <summary>
        /// Type options from Load plus a trailing item with ID 0 that stands for all types; buscar
        /// reads it by the combo's SelectedIndex, so it must be loaded before any search.
        /// </summary>
        private ItemsLista listaTiposRecintos;
        private NegocioPuestas negocio_puestas = new NegocioPuestas();
        #endregion
        #region Constructor
        /// <summary>
        /// Instancia del formulario ,usado para seleccionar recinto
        /// </summary>
        /// <param name="aviario"></param>
        public formMostrarRecintos(Recinto aviario)
        {
            // Picker mode: Aceptar starts disabled until a row is clicked, and a setup error is
            // shown in frmMensajeError instead of being thrown, so the constructor still returns.
            try
            {
                InitializeComponent();
                this.aviario = aviario;
                btnAceptar.Enabled = false;
                modo = 1;

            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        /// Instancia del formulario ,usado para seleccionar recinto
        /// </summary>
        /// <param name="aviario"></param>
        /// <param name="especie"></param>
        public formMostrarRecintos(Recinto aviario, Especie especie)
           
        {
            // Same picker setup as the single-argument constructor.
            try
            {
              
                InitializeComponent();
                
                this.aviario = aviario;
                modo = 1;
                btnAceptar.Enabled = false;
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        ///  Instancia del formuario usado para editar
        /// </summary>
        /// <param name="menu"></param>
        public formMostrarRecintos(ToolStrip menu)
           
        {
            // Maintenance mode: comprobarIconos runs while Recintos is still empty, so toolEditar
            // and toolBorrar start disabled; btnAceptar is hidden because nothing is returned to a
            // caller.
            try
            {
                InitializeComponent();
                this.menu = menu;
                comprobarIconos();
                btnAceptar.Visible = false;

            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }

        #endregion
        #region Interface
        /// <summary>
        /// Cancela y cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Selecciona un elemento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridAviarios_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the column header, which has no matching record.
                if (e.RowIndex > -1)
                {
                    if (Recintos[e.RowIndex] != null)
                    {
                    // With a toolbar, a clicked record enables editing and deleting; in picker
                    // mode it enables accepting.
                    if (menu != null)
                        {
                            
                            menu.Items["toolImprimir"].Enabled = false;
                            menu.Items["toolNuevo"].Enabled = true;
                            menu.Items["toolGuardar"].Enabled = false;
                            menu.Items["toolEditar"].Enabled = true;
                            menu.Items["toolBorrar"].Enabled = true;
                        }
                        else
                            btnAceptar.Enabled = true;
                    }
                }
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        /// Comprueba el estado de los iconos
        /// </summary>
        public void comprobarIconos()
        {
 
            try
            {
                // Edit and delete are enabled only when the selected row maps to a non-null record
                // in Recintos; print and save stay disabled and new stays enabled in both
                // branches.
                if (menu != null)
                {
                    
                    if (Recintos != null && Recintos.Count > 0 && gridRecintos.SelectedRows.Count > 0 && Recintos[gridRecintos.SelectedRows[0].Index] != null)
                    {
                        menu.Items["toolImprimir"].Enabled = false;
                        menu.Items["toolNuevo"].Enabled = true;
                        menu.Items["toolGuardar"].Enabled = false;
                        menu.Items["toolEditar"].Enabled = true;
                        menu.Items["toolBorrar"].Enabled = true;
                    }
                    else
                    {
                        menu.Items["toolImprimir"].Enabled = false;
                        menu.Items["toolNuevo"].Enabled = true;
                        menu.Items["toolGuardar"].Enabled = false;
                        menu.Items["toolEditar"].Enabled = false;
                        menu.Items["toolBorrar"].Enabled = false;

                    }
                }
                else if (Recintos != null && Recintos.Count > 0 && gridRecintos.SelectedRows.Count > 0 && Recintos[gridRecintos.SelectedRows[0].Index] != null)
                    btnAceptar.Enabled = true;
                else
                    btnAceptar.Enabled = true;
            }
            catch (Exception error)
            {
                // Errors are rethrown to the caller, whose own handler displays them.
                throw error;
            }
        }
        /// <summary>
        /// Implementación del método Nuevo, despliega el formularo para crear un nuevo registro
        /// </summary>
        public void Nuevo()
        {
            
            try {
                // Opens the create dialog modally with the host toolbar; only an OK result
                // triggers a reload, but the toolbar state is refreshed either way.
                var frmCrear = new formCrearRecinto(menu, 1);
                DialogResult opcion = frmCrear.ShowDialog();
                if (DialogResult.OK == opcion)
                {
                    buscar();
                }
                    comprobarIconos();
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        /// Implementación del método Editar ,despliega el formularo para editar un registro
        /// </summary>
        public void Editar()
        {
  
            try
            {
                // With an empty list nothing happens; otherwise the editor gets the record behind
                // the selected row, and an OK result reloads the grid.
                if (Recintos.Count > 0)
                {
                    var frmCrear = new formCrearRecinto(Recintos[gridRecintos.SelectedRows[0].Index], menu);
                    DialogResult opcion = frmCrear.ShowDialog();
                    if (DialogResult.OK == opcion)
                    {
                        buscar();
                    }
                        comprobarIconos();
                }
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        /// Implementación del método borrar, elimina un registro
        /// </summary>
        public void Borrar()
        {
            try
            {
                string caption = RecursosLocales.GetString("zzzcabBorrar");
                string message = RecursosLocales.GetString("zzzmsgBorrar");
                // Deletion needs a Yes in the confirmation box, then goes ahead only if the
                // enclosure holds no individuals and no eggs in the active collection.
                if (MessageBox.Show(message,
                    caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (gridRecintos.SelectedRows[0].Index > -1)
                    {
                        // First check: any individual listed for this enclosure blocks deletion.
                        FiltroIndividuos filtro = new FiltroIndividuos();
                        filtro.BuscarRecinto(Recintos[gridRecintos.SelectedRows[0].Index].ID);
                        if (new NegocioIndividuos().Listar(filtro, UsuarioActivo.IDColeccionActiva.Value).Count < 1)
                        {
                            // Second check: any egg listed for this enclosure also blocks
                            // deletion, with the same zzzHayIndividuos message as the individuals
                            // case.
                            FiltroHuevos filtroHuevo = new FiltroHuevos();
                            filtroHuevo.BuscarRecinto(Recintos[gridRecintos.SelectedRows[0].Index].ID);
                            if (negocio_puestas.ListarHuevos(filtroHuevo,UsuarioActivo.IDColeccionActiva.Value).Count < 1)
                            {
                                // On Ok the grid is reloaded; any other result is shown with the
                                // message whose resource key equals the enum member's name.
                                EResultados resultado = negocio_Recintos.Eliminar(Recintos[gridRecintos.SelectedRows[0].Index].ID);
                                if (resultado == EResultados.Ok)
                                {
                                    buscar();
                                }
                                else
                                {
                                    caption = RecursosLocales.GetString("CAPTION_BORRAR");
                                    MessageBox.Show(resxMensajesResultados.GetString(resultado.ToString()),
                                        caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                caption = RecursosLocales.GetString("CAPTION_BORRAR");
                                MessageBox.Show(RecursosLocales.GetString("zzzHayIndividuos"),
                                    caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            caption = RecursosLocales.GetString("CAPTION_BORRAR");
                            MessageBox.Show(RecursosLocales.GetString("zzzHayIndividuos"),
                                caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }

            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
            }
        }
        /// <summary>
        /// No se usa en este formulario
        /// </summary>
        public void Imprimir()
        {
            
        }
		#endregion
        #region Metodos privados
        // Carga los datos del formulario
        private void formMostrarRecintos_Load(object sender, EventArgs e)
        {
            try
            {
                // The all-types item is appended last and then selected through Count - 1, so the
                // first search runs without a type filter; with three stored types it sits at
                // index 3.
                listaTiposRecintos = negocio_maestros.ListarTiposRecintos();
                Item itemTodos = new Item();
                itemTodos.Texto = RecursosLocales.GetString("zzzTodos");
                itemTodos.ID = 0;
                listaTiposRecintos.Add(itemTodos);
                cmbTipoRecinto.DataSource = listaTiposRecintos;
                cmbTipoRecinto.DisplayMember = "Texto";
                cmbTipoRecinto.SelectedIndex = listaTiposRecintos.Count - 1;
                buscar();
                WindowState = FormWindowState.Normal;
            }
            catch (Exception error)
            {
                // On any load failure the error is shown and the form closes.
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
                Close();
            }
        }
        /// <summary>
        /// Realiza la búsqueda de los datos
        /// </summary>
        private void buscar()
        {
            try
            {
                // Columns are mapped by property name and auto-generation is turned off, so only
                // these four columns appear, whatever other properties the records have.
                gridRecintos.Columns["columCodigo"].DataPropertyName = "Codigo";
                gridRecintos.Columns["columTipo"].DataPropertyName = "Tipo";
                gridRecintos.Columns["columNombre"].DataPropertyName = "Nombre";
                gridRecintos.Columns["columFecha"].DataPropertyName = "FechaAlta";
                gridRecintos.AutoGenerateColumns = false;
                // The filter stays null unless at least one criterion is set; for example code
                // "A1", an empty name and the all-types item (ID 0) build a filter with only
                // BuscarPorCodigo("A1").
                FiltroRecinto filtro = null;
                if (!txbCodigo.Text.Equals(string.Empty) || !txbNombre.Text.Equals(string.Empty)
                     || listaTiposRecintos[cmbTipoRecinto.SelectedIndex].ID != 0)
                {
                    filtro = new FiltroRecinto();
                    if (!txbCodigo.Text.Equals(string.Empty))
                    {
                        filtro.BuscarPorCodigo(txbCodigo.Text);
                    }
                    if (!txbNombre.Text.Equals(string.Empty))
                    {
                        filtro.BuscarPorNombre(txbNombre.Text);
                    }
                    // Only a positive ID is applied as a type filter, since the item with ID 0
                    // stands for all types.
                    if (listaTiposRecintos[cmbTipoRecinto.SelectedIndex].ID > 0)
                    {
                        filtro.BuscarPorTipo(listaTiposRecintos[cmbTipoRecinto.SelectedIndex].ID);
                    }
                }
                // The listing is always scoped to the active collection, and the new list replaces
                // Recintos before binding, which keeps grid row indices and list indices aligned.
                Recintos = negocio_Recintos.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
                gridRecintos.DataSource = Recintos;
                string totalText = RecursosLocales.GetString("capTotal");
                // Shows the localized capTotal caption followed by the record count, then
                // refreshes the toolbar state for the new results.
                lblTotal.Text = totalText + " " + Recintos.Count;
                comprobarIconos();
            }
            catch (Exception error)
            {
                // Errors propagate to the caller; Load and the toolbar actions catch and display
                // them.
                throw error;
            }
        }
        /// <summary>
        /// Asigna y cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridRecintos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header double-clicks are ignored; picker mode returns the row, and maintenance
                // mode opens the editor for the selected row.
                if (e.RowIndex > -1)
                {
                    if (modo == 1)
                    {

                        AsignaryCerrar();
                    }
                    else
                    {
                        Editar();
                    }
                }
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
                this.Close();
            }
        }
        /// <summary>
        /// Asigna y cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
          
            try
            {
                AsignaryCerrar();
            }
            catch (Exception error)
            {
                var frmMensaj = new frmMensajeError("", "", error);
                frmMensaj.ShowDialog();
                this.Close();
            }
        }

        private void AsignaryCerrar()
        {
            try
            {
                // Only a selected record with a positive ID is accepted; otherwise the call does
                // nothing and the form stays open.
                if (Recintos != null && Recintos.Count > 0 && gridRecintos.SelectedRows.Count > 0
                    && Recintos[gridRecintos.SelectedRows[0].Index] != null 
                    && Recintos[gridRecintos.SelectedRows[0].Index].ID >0)
                {

                    // The caller's object is overwritten field by field with the selected record's
                    // code, ID, name, type data and creation date, so after an OK result the
                    // caller reads the choice from its own instance.
                    DialogResult = DialogResult.OK;
                   aviario.Codigo = Recintos[gridRecintos.SelectedRows[0].Index].Codigo;
                   aviario.ID = Recintos[gridRecintos.SelectedRows[0].Index].ID;
                    aviario.Nombre = Recintos[gridRecintos.SelectedRows[0].Index].Nombre;
                    aviario.DatosTipo = Recintos[gridRecintos.SelectedRows[0].Index].DatosTipo;
                    aviario.FechaAlta = Recintos[gridRecintos.SelectedRows[0].Index].FechaAlta;
                    Close();
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        
        }
        /// <summary>
        /// Busca por los filtros proporcionados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Reruns the search with whatever is currently in the code, name and type filters.
            buscar();
        }
        #endregion

        #region IU
        /// <summary>
        /// The grid is read-only, shows no placeholder row for new entries and selects single full
        /// rows, which keeps SelectedRows[0] as the one chosen row and every row index valid in
        /// Recintos. Cell click and double click, the three buttons and Load are wired here, while
        /// captions and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMostrarRecintos));
            this.gridRecintos = new System.Windows.Forms.DataGridView();
            this.columCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columFecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.gbFitlros = new System.Windows.Forms.GroupBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.cmbTipoRecinto = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbNombre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecintos)).BeginInit();
            this.gbFitlros.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridRecintos
            // 
            this.gridRecintos.AllowUserToAddRows = false;
            resources.ApplyResources(this.gridRecintos, "gridRecintos");
            this.gridRecintos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRecintos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRecintos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columCodigo,
            this.columNombre,
            this.columTipo,
            this.columFecha});
            this.gridRecintos.MultiSelect = false;
            this.gridRecintos.Name = "gridRecintos";
            this.gridRecintos.ReadOnly = true;
            this.gridRecintos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRecintos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAviarios_CellClick);
            this.gridRecintos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRecintos_CellDoubleClick);
            // 
            // columCodigo
            // 
            resources.ApplyResources(this.columCodigo, "columCodigo");
            this.columCodigo.Name = "columCodigo";
            this.columCodigo.ReadOnly = true;
            // 
            // columNombre
            // 
            resources.ApplyResources(this.columNombre, "columNombre");
            this.columNombre.Name = "columNombre";
            this.columNombre.ReadOnly = true;
            // 
            // columTipo
            // 
            resources.ApplyResources(this.columTipo, "columTipo");
            this.columTipo.Name = "columTipo";
            this.columTipo.ReadOnly = true;
            // 
            // columFecha
            // 
            resources.ApplyResources(this.columFecha, "columFecha");
            this.columFecha.Name = "columFecha";
            this.columFecha.ReadOnly = true;
            // 
            // btnAceptar
            // 
            resources.ApplyResources(this.btnAceptar, "btnAceptar");
            this.btnAceptar.Image = global::Selrilia.Properties.Resources.accept;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            resources.ApplyResources(this.btnCancelar, "btnCancelar");
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.Name = "lblTotal";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txbCodigo
            // 
            resources.ApplyResources(this.txbCodigo, "txbCodigo");
            this.txbCodigo.Name = "txbCodigo";
            // 
            // gbFitlros
            // 
            this.gbFitlros.Controls.Add(this.btnBuscar);
            this.gbFitlros.Controls.Add(this.cmbTipoRecinto);
            this.gbFitlros.Controls.Add(this.label3);
            this.gbFitlros.Controls.Add(this.txbNombre);
            this.gbFitlros.Controls.Add(this.txbCodigo);
            this.gbFitlros.Controls.Add(this.label2);
            this.gbFitlros.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFitlros, "gbFitlros");
            this.gbFitlros.Name = "gbFitlros";
            this.gbFitlros.TabStop = false;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Image = global::Selrilia.Properties.Resources.search;
            resources.ApplyResources(this.btnBuscar, "btnBuscar");
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // cmbTipoRecinto
            // 
            this.cmbTipoRecinto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoRecinto.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTipoRecinto, "cmbTipoRecinto");
            this.cmbTipoRecinto.Name = "cmbTipoRecinto";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txbNombre
            // 
            resources.ApplyResources(this.txbNombre, "txbNombre");
            this.txbNombre.Name = "txbNombre";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.gridRecintos);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // formMostrarRecintos
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbFitlros);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Name = "formMostrarRecintos";
            this.Load += new System.EventHandler(this.formMostrarRecintos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecintos)).EndInit();
            this.gbFitlros.ResumeLayout(false);
            this.gbFitlros.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Disposes the designer components container when it exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.DataGridView gridRecintos;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAceptar;
        private IContainer components;
        private DataGridViewTextBoxColumn columCodigo;
        private DataGridViewTextBoxColumn columNombre;
        private DataGridViewTextBoxColumn columTipo;
        private DataGridViewTextBoxColumn columFecha;
        private Label lblTotal;
        private Label label2;
        private TextBox txbCodigo;
        private GroupBox gbFitlros;
        private Button btnBuscar;
        private ComboBox cmbTipoRecinto;
        private Label label3;
        private TextBox txbNombre;
        private Label label1;
        private GroupBox groupBox2;

        #endregion
    }
}

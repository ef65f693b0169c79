/*
 * Edits one species record in a modal window: it loads the EU annex and CITES appendix lists into
 * combo boxes, fills the controls from an existing species, and copies the controls back into that
 * object to save it. Load must run before saving, because it creates the local resource manager
 * and the two lists that Guardar reads. Guardar checks the protection options first, then the
 * required fields in a fixed order, and stops at the first error by marking the related control.
 * It then calls Editar for a species with a positive ID and Nueva otherwise. The Save button, and
 * Enter in the fields that are wired to a handler, all run the same save-and-close path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Selrilia.Clases.IU;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Presentacion;
using Selrilia.Negocio;
using Selrilia.Interface;

namespace Selrilia.Presentacion.Coleccion.Especies
{
    public partial class formEspecie : Form, itfHijoMdi
    {
        #region Declaraciones

        /// <summary>
        /// Set once, by the three-argument constructor only; 1 opens the form read-only.
        /// </summary>
        private int modo;                       //1 normal
        /// <summary>
        /// The parent's tool strip, whose buttons comprobarIconos switches on or off by item key;
        /// the constructor that takes only a species leaves it null.
        /// </summary>
        private ToolStrip menu;
        private Especie especie;            // En caso de ser nueva, será un nuevo objeto ,en caso de modificar, el objeto a modificar
        NegocioMaestros negocio;
        /// <summary>
        /// Filled in Load and used by index in Guardar, so it must stay the same list that
        /// cmbAnexUE is bound to, or SelectedIndex would point at the wrong entry.
        /// </summary>
        ItemsLista AnexosUE = null;                 // Para mostrar la lista de todos los anexos EU en un combo
        /// <summary>
        /// Same binding rule as AnexosUE, for cmbApenCites.
        /// </summary>
        ItemsLista Cites = null;                    // Para mostrar la lisat de todos los cites en un combo

        /// <summary>
        /// Created in Load rather than in a constructor; Guardar reads its error and caption
        /// strings, so calling Guardar before Load would fail.
        /// </summary>
        ComponentResourceManager RecursosLocales;
        /// <summary>
        /// Looked up in Guardar by the name of the EResultados value that the business layer
        /// returned.
        /// </summary>
        System.Resources.ResourceManager resxMensajesResultados = new System.Resources.ResourceManager("Selrilia.Clases.IU.Recursos.MensajesResultados",
                                                                                            typeof(formEspecie).Assembly);
        #endregion

        #region Constructores
        /// <summary>
        /// Used for a new species: especie stays null until Guardar creates it.
        /// </summary>
        public formEspecie(ToolStrip menu)
        {
            try
            {
                InitializeComponent();

                // The combos start disabled, because no box is checked yet; chVii stays off until
                // chUe is checked.
                cmbApenCites.Enabled = this.chApenCite.Checked;
                this.cmbAnexUE.Enabled = this.chUe.Checked;
                this.chVii.Enabled = false;

                this.menu = menu;

                this.comprobarIconos();
            }
            catch (Exception ex)
            {
                // A failure here, for example a null menu in comprobarIconos, is shown to the user
                // and the form is closed instead of being left half built.
                new frmMensajeError("Error al abrir el formulario", "", ex).ShowDialog();
                this.Close();
            }
        }
        /// <summary>
        /// Sets neither the menu nor modo, and does not call comprobarIconos; Load still sets the
        /// enabled state of the combos.
        /// </summary>
        public formEspecie(Especie especie)
        {
            InitializeComponent();

            this.especie = especie;
        }
        /// <summary>
        /// Opens an existing species; modo 1 makes the form view-only.
        /// </summary>
        public formEspecie(Especie especie,int modo, ToolStrip menu)
        {
            InitializeComponent();

            cmbApenCites.Enabled = this.chApenCite.Checked;
            this.cmbAnexUE.Enabled = this.chUe.Checked;
            this.chVii.Enabled = false;

            this.menu = menu;

            this.especie = especie;

            this.comprobarIconos();

            
            // Only the direct children of the form are walked, but disabling a group box or panel
            // also disables the controls inside it, so only Cancel stays usable.
            this.modo = modo;
            if (modo == 1)
            {
                //Modo normal, todo bloqueado
                foreach (System.Windows.Forms.Control Obj in this.Controls)
                {
                    Obj.Enabled = false;
                }
                this.btnCancelar.Enabled = true;
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// The chosen genus. Load builds it from the species, and the genus lookup replaces it;
        /// Guardar refuses to save when it is null or its ID is not positive.
        /// </summary>
        Item Genero { get; set; }

        #endregion


        private void chCites_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbApenCites.Enabled = this.chApenCite.Checked;
        }
        private void chAnexUE_CheckedChanged(object sender, EventArgs e)
        {
            // The UE combo and the VIII box follow the UE check together, so chVii can only be
            // changed while an annex applies.
            this.cmbAnexUE.Enabled = this.chUe.Checked;
            this.chVii.Enabled = this.chUe.Checked;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void formEspecie_Load(object sender, EventArgs e)
        {
            try
            {
                // Set back to Normal on load, so the form does not open minimised or maximised.
                this.WindowState =  FormWindowState.Normal;
                

                // Stays disabled unless the loaded species has another protection, or until
                // chOtraProteccion is checked.
                this.txbOtraProteccion.Enabled = false;

                this.RecursosLocales = new ComponentResourceManager(typeof(formEspecie));
                
                //Empezamos cargando los anexos y apendices

                negocio = new NegocioMaestros();
                // Repeated here because the one-argument constructor does not set these states.
                this.cmbApenCites.Enabled = this.chApenCite.Checked;
                this.cmbAnexUE.Enabled = this.chUe.Checked;
                this.chVii.Enabled = this.chUe.Checked;
                
                AnexosUE = negocio.ListarAnexosUE();
                Cites = negocio.ListarApendiceCites();

                // DataSource is set before the species is read, so the SelectedIndex values found
                // below refer to items that already exist in the combos.
                cmbAnexUE.DataSource = AnexosUE;
                cmbAnexUE.DisplayMember = "Texto";

                cmbApenCites.DataSource = Cites;
                cmbApenCites.DisplayMember = "Texto";

                //Sacar los datos de la especie
                if (this.especie != null)
                {
                    // A species without a positive ID is treated as new, and the controls keep
                    // their designer defaults.
                    if (this.especie.ID > 0)
                    {
                        this.chRemiteCesion.Checked = this.especie.RemiteCesion;
                        this.chPoligama.Checked = this.especie.Poligama;
                        this.chGregaria.Checked = this.especie.Gregaria;
                        this.chAutoctona.Checked = this.especie.Autoctona;
                        this.txbObsevaciones.Text = this.especie.Observaciones;
                        this.txbNombre.Text = this.especie.Nombre;
                        this.txbTiempoIncubacion.Text = this.especie.TiempoIncubacion.ToString();
                        this.txbDiametroAnilla.Text = this.especie.DiametroAnilla.ToString();
                        this.txbNDiasAnillado.Text = this.especie.DiasAnillado.ToString();
                        this.txbDAnillaHembra.Text = this.especie.DiametroAnillaHembra.ToString();

                        this.chReportarPuesta.Checked = this.especie.RemitePuesta;
                        this.chReportarNacimiento.Checked = this.especie.RemiteNacimiento;
                        this.chReportaBaja.Checked = this.especie.RemiteBaja;
                        this.chReportaAnillado.Checked = this.especie.RemiteAnillado;
                        this.chReportaAltaExterno.Checked = this.especie.RemiteAltaExterno;

                        this.chPoligama.Checked = this.especie.Poligama;
                        this.chGregaria.Checked = this.especie.Gregaria;

                        
                        // Rebuilt from the stored genus ID and name, so saving without using the
                        // lookup keeps the same genus.
                        this.Genero = new Item();
                        this.Genero.ID = this.especie.IDGenero;
                        this.Genero.Texto = this.especie.NombreGenero;

                        this.txbGenero.Text = this.especie.NombreGenero;

                        // Annex and appendix choices are only shown when the species is flagged as
                        // protected. Checking a box raises its CheckedChanged handler, which
                        // enables the matching combo before an item is selected.
                        if (this.especie.Protegida)
                        {
                            if (this.especie.DatosApendiceCites.ID > 0)
                            {
                                this.chApenCite.Checked = true;
                                // Finds the list item by ID, not by reference, because the stored
                                // appendix object is a different instance from the list entries.
                                foreach (Item Ape in Cites)
                                {
                                    if (Ape.ID == especie.DatosApendiceCites.ID)
                                    {
                                        this.cmbApenCites.SelectedIndex = Cites.IndexOf(Ape);
                                        break;
                                    }
                                }
                            }
                            if (this.especie.DatosAnexoUE.ID > 0)
                            {
                                this.chUe.Checked = true;
                                foreach (Item Anexo in this.AnexosUE)
                                {
                                    if (Anexo.ID == especie.DatosAnexoUE.ID)
                                    {
                                        this.cmbAnexUE.SelectedIndex = this.AnexosUE.IndexOf(Anexo);
                                        break;
                                    }
                                }
                            }
                        }

                        // Set after chUe, so the box already has its final enabled state when it
                        // is ticked.
                        this.chVii.Checked = this.especie.UEProteccion_VIII;
                        
                        this.chOtraProteccion.Checked = this.especie.OtraProteccion;
                        if (this.especie.OtraProteccion)
                        {
                            this.txbOtraProteccion.Enabled = true;
                            this.txbOtraProteccion.Text = this.especie.OtraProteccionTexto;
                        }


                    }

                }
            }
            catch (Excepciones.NegocioExcepcion en)
            {
                // This error window is shown without blocking, while other errors below are modal;
                // both paths then close the form.
                frmMensajeError ventanaError = new frmMensajeError("Error al cargar el Formulario", "", en);
                ventanaError.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                frmMensajeError ventanaError = new frmMensajeError("Error al cargar el Formulario", "", false, ex);
                ventanaError.ShowDialog();
                this.Close();
            }
        }

        /// <summary>
        /// Returns true only when the business layer reports OK. False means either a field error
        /// marked on the form or a failed save already shown in a message box; other exceptions are
        /// passed up to the caller.
        /// </summary>
        public bool Guardar()
        {
            NegocioEspecies NegEsp = new NegocioEspecies();

            try
            {
                // Clears the icons left by an earlier attempt before any new error is set.
                this.epErrores.Clear();
                this.epErrores = new ErrorProvider();

                if (this.especie == null)
                {
                    this.especie = new Especie();
                }

                // Protegida ends up true when any of the three kinds of protection is checked. The
                // UE branch sets it to true or false first, and the CITES and other branches can
                // only set it to true. For example, with UE unchecked and CITES checked it goes
                // false and then true.
                if (this.chUe.Checked)
                {
                    this.especie.Protegida = true;
                    // A selected entry whose ID is not positive leaves the species' existing annex
                    // data unchanged.
                    if (this.AnexosUE[this.cmbAnexUE.SelectedIndex].ID > 0)
                    {
                        this.especie.DatosAnexoUE = this.AnexosUE[this.cmbAnexUE.SelectedIndex];
                    }
                }
                else
                {
                    this.especie.Protegida = false;
                    // With the box unchecked, the entry whose text is "Ninguno" is stored in place
                    // of the choice.
                    this.especie.DatosAnexoUE = this.AnexosUE[this.AnexosUE.BuscarTexto("Ninguno")];
                }
                if (this.chApenCite.Checked)
                {
                    this.especie.Protegida = true;
                    if (this.Cites[this.cmbApenCites.SelectedIndex].ID > 0)
                    {
                        this.especie.DatosApendiceCites = this.Cites[this.cmbApenCites.SelectedIndex];
                    }
                }
                else
                {
                    this.especie.DatosApendiceCites = this.Cites[this.Cites.BuscarTexto("Ninguno")];
                }

                // The text is only kept while the box is checked; unchecking clears it on save.
                if (this.chOtraProteccion.Checked)
                {
                    this.especie.Protegida = true;
                    this.especie.OtraProteccion = true;
                    this.especie.OtraProteccionTexto = this.txbOtraProteccion.Text;
                }
                else
                {
                    this.especie.OtraProteccion = false;
                    this.especie.OtraProteccionTexto = string.Empty;
                }
                
                //Los errores primero
                float flotante = 0f;
                float flotanteHembra = 0f;
                // The genus is checked first, so a missing genus hides any other errors; only one
                // error is reported at a time.
                if (this.Genero == null ||
                    this.Genero.ID <= 0)
                {
                    this.epErrores.SetError(this.txbGenero, this.RecursosLocales.GetString("zzzNoHaygenero"));
                    this.epErrores.SetIconPadding(this.lblDiametro, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                if (this.txbDiametroAnilla.Text.Trim().Equals(string.Empty))
                {
                    this.epErrores.SetError(this.lblDiametro, this.RecursosLocales.GetString("zzzNecesitaDiameto"));
                    this.epErrores.SetIconPadding(this.lblDiametro, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                else if (!float.TryParse(this.txbDiametroAnilla.Text.Trim().Replace('.', ','),
                                         out flotante))
                {
                    this.epErrores.SetError(this.lblDiametro, this.RecursosLocales.GetString("zzzFormatoIncorrecto"));
                    this.epErrores.SetIconPadding(this.lblDiametro, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }

                if (this.txbDAnillaHembra.Text.Trim().Equals(string.Empty))
                {
                    this.epErrores.SetError(this.lblDiametroHembra, this.RecursosLocales.GetString("zzzNecesitaDiameto"));
                    this.epErrores.SetIconPadding(this.lblDiametroHembra, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                else if (!float.TryParse(this.txbDAnillaHembra.Text.Trim().Replace('.', ','),
                                         out flotanteHembra))
                {
                    this.epErrores.SetError(this.lblDiametroHembra, this.RecursosLocales.GetString("zzzFormatoIncorrecto"));
                    this.epErrores.SetIconPadding(this.lblDiametroHembra, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }


                // The number of days must fit in a short: "400" parses, while "40000" fails and is
                // reported as a format error.
                short corto = 0;
                if (this.txbNDiasAnillado.Text.Trim().Equals(string.Empty))
                {
                    this.epErrores.SetError(this.lblDias, this.RecursosLocales.GetString("zzzNecesitaDiasAnillado"));
                    this.epErrores.SetIconPadding(this.lblDias, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                else if (!Int16.TryParse(this.txbNDiasAnillado.Text, out corto))
                {
                    this.epErrores.SetError(this.lblDias, this.RecursosLocales.GetString("zzzFormatoIncorrecto"));
                    this.epErrores.SetIconPadding(this.lblDias, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }

                // Genus, ring and flag values are written before the incubation check, so a
                // failure there also leaves them on the object.
                this.especie.IDGenero = this.Genero.ID;
                this.especie.NombreGenero = this.Genero.Texto;

                this.especie.RemiteCesion = this.chRemiteCesion.Checked;
                this.especie.RemiteAltaExterno = this.chReportaAltaExterno.Checked;

                this.especie.DiametroAnilla = flotante;
                this.especie.DiametroAnillaHembra = flotanteHembra;
                this.especie.DiasAnillado = corto;
                this.especie.Nombre = this.txbNombre.Text;
                
                short corto2 =  0;
                if (this.txbTiempoIncubacion.Text.Trim().Equals(string.Empty))
                {
                    this.epErrores.SetError(this.lblTiempo, this.RecursosLocales.GetString("zzzNecesitaTiempoIncubacion"));
                    this.epErrores.SetIconPadding(this.lblTiempo, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                else if (!Int16.TryParse(this.txbTiempoIncubacion.Text.Trim(), out corto2))
                {
                    this.epErrores.SetError(this.lblTiempo, this.RecursosLocales.GetString("zzzFormatoIncorrecto"));
                    this.epErrores.SetIconPadding(this.lblTiempo, IConfig.ERROR_PROVIDER_PADDING);

                    return false;
                }
                this.especie.TiempoIncubacion = corto2;

                
                // This overwrites the untrimmed name written earlier. The scientific name is the
                // genus text, a space and the untrimmed name, for example "Aquila" and
                // "chrysaetos" give "Aquila chrysaetos".
                this.especie.Nombre = this.txbNombre.Text.Trim();
                this.especie.NombreCientifico = this.Genero.Texto + " " + this.txbNombre.Text;
                this.especie.Observaciones = this.txbObsevaciones.Text.Trim();
                this.especie.RemiteAnillado = this.chReportaAnillado.Checked;
                this.especie.RemiteBaja = this.chReportaBaja.Checked;
                this.especie.RemiteNacimiento = this.chReportarNacimiento.Checked;
                this.especie.RemitePuesta = this.chReportarPuesta.Checked;
                this.especie.Gregaria = this.chGregaria.Checked;
                this.especie.Poligama = this.chPoligama.Checked;
                this.especie.Autoctona = this.chAutoctona.Checked;
                
                this.especie.UEProteccion_VIII = this.chVii.Checked;

                EResultados ret;

                // The ID decides whether the record is updated or inserted; a species created in
                // this method has no positive ID.
                if (this.especie.ID > 0)
                {
                    ret = NegEsp.Editar(this.especie, UsuarioActivo.IDColeccionActiva.Value, Genero.ID);
                }
                else
                {
                    ret = NegEsp.Nueva(this.especie, UsuarioActivo.IDColeccionActiva.Value, Genero.ID);
                    
                }

                if (ret == EResultados.OK)
                    return true;

                string caption = this.RecursosLocales.GetString("zzzGuardar");
                // The message text comes from the resource whose key is the result name, shown
                // under the form's own save caption.
                MessageBox.Show(this.resxMensajesResultados.GetString(ret.ToString()), caption, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Called from the menu-taking constructors. A missing menu or item key lands in the catch,
        /// which shows an error and closes the form.
        /// </summary>
        public void comprobarIconos()
        {
            try
            {
                this.menu.Items["toolImprimir"].Enabled = false;
                this.menu.Items["toolNuevo"].Enabled = false;
                this.menu.Items["toolGuardar"].Enabled = true;
                this.menu.Items["toolEditar"].Enabled = false;
                this.menu.Items["toolBorrar"].Enabled = false;
                
            }
            catch (Exception ex)
            {
                frmMensajeError frmError = new frmMensajeError("Error", "Error mostrando los iconos", ex);
                frmError.ShowDialog();
                this.Close();
            }

        }

        private void chOtraProteccion_CheckedChanged(object sender, EventArgs e)
        {
            this.txbOtraProteccion.Enabled = this.chOtraProteccion.Checked;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // The button, the Enter key handlers and the text boxes all go through one path, so
            // they validate and close in the same way.
            this.GuardarYSarlir();
        }
        private void GuardarYSarlir()
        {
            try
            {
                // The form closes with OK only after a successful save; on false it stays open
                // with the error marked.
                if (this.Guardar())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions passed up from Guardar are shown here and the form stays open.
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        private void txbDiametroAnilla_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char caracter = e.KeyChar;
                // A point is changed to a comma as it is typed, which matches the replacement made
                // before parsing in Guardar.
                if (caracter == '.')
                {
                    e.KeyChar = ',';
                }
                else if (caracter == '\r')       // Enter 13
                {
                    this.GuardarYSarlir();
                }
                else if (caracter == (char)27)   // Esc 27
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        /// <summary>
        /// Also wired to txbOtraProteccion, so Enter and Esc behave there as in the main fields.
        /// </summary>
        private void formEspecie_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char caracter = e.KeyChar;
                if (caracter == '\r')       // Enter 13
                {
                    this.GuardarYSarlir();
                }
                else if (caracter == (char)27)   // Esc 27
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        /// <summary>
        /// Shared by the name, incubation time and ringing days boxes.
        /// </summary>
        private void txbNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char caracter = e.KeyChar;
                if (caracter == '\r')       // Enter 13
                {
                    this.GuardarYSarlir();
                }
                else if (caracter == (char)27)   // Esc 27
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        private void chTodos_CheckedChanged(object sender, EventArgs e)
        {
            // Only ticks the boxes; unchecking it does not clear them.
            if (this.chTodos.Checked)
            {
                this.chReportarPuesta.Checked = true;
                this.chReportarNacimiento.Checked = true;
                this.chReportaAnillado.Checked = true;
                this.chReportaBaja.Checked = true;
                this.chReportaAltaExterno.Checked = true;
                this.chRemiteCesion.Checked = true;
            }
        }

        private void btnBuscaGenero_Click(object sender, EventArgs e)
        {
            try
            {
                // The list form is opened modally, and its Genero is taken without checking the
                // dialog result, so closing it without a choice still replaces the current genus.
                formListaGeneros frmListaGen = new formListaGeneros();
                frmListaGen.ShowDialog();

                this.Genero = frmListaGen.Genero;
                // A null genus from the list form throws here, and the error is shown by the catch
                // below.
                this.txbGenero.Text = this.Genero.Texto;
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

    }
}

/*
 * Shows Crystal Reports in a Windows Forms viewer. Each constructor overload chooses a report
 * class from its argument types or a mode value, writes text into named formula fields from
 * criteria or from UsuarioActivo, gives the list as the data source and binds the report to
 * crViewer. The cession overload also puts a collection logo into a subreport through CargarLogo,
 * which uses RePaintImage, ResizeImage and BitmapToByte, and exports the result as a PDF.
 * objInforme is the state the constructors share with CargarLogo. Every constructor catches its
 * own errors, shows them to the user and leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Selrilia.Clases;
using Selrilia.Negocio;
using Selrilia.Clases_Auxiliares;
using Selrilia.Presentacion.Informes;

using Selrilia.Presentacion.Comunicacion;
using Selrilia.Clases.IU;
using System.IO;

namespace Selrilia.Presentacion.VisorInformes
{
    public partial class frmVisorReport : Form
    {
        /// <summary>
        /// Holds the report built by whichever constructor ran. CargarLogo reads it, so it must be
        /// assigned before CargarLogo is called.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument objInforme;
        /// <summary>
        /// Reads this form's own resources. The catch blocks use it only to fetch the "msgError"
        /// text.
        /// </summary>
        ComponentResourceManager RecursosLocales = new ComponentResourceManager(typeof(frmVisorReport));

        #region REPORTES ESPECIES

        /// <summary>
        /// Species report. Each criterio whose Formula equals a formula field's name (including the
        /// braces and @) sets that field's text.
        /// </summary>
        public frmVisorReport(EspecieLista listaEspecies, List<clsCriterioReport> criterios)
        {
            // If any step below throws, the catch shows the error and the form still opens, but
            // crViewer stays empty.
            try
            {
                // Must run first because it creates crViewer, which is assigned at the end of this
                // constructor.
                this.InitializeComponent();

                objInforme = new informeEspecies();


                // Loops over each criterion and then each formula field. A criterion that matches
                // no field has no effect. When two criteria name the same field, the later one
                // wins because it writes last.
                foreach (clsCriterioReport criterio in criterios)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                    {
                        if (campoFormula.FormulaName == criterio.Formula)
                        {
                            // {@CitesTodos} is the only name whose value goes in unquoted, so the
                            // caller must pass valid formula text for it.
                            if (criterio.Formula == "{@CitesTodos}")
                            {
                                campoFormula.Text = criterio.valor;
                            }
                            else
                            {
                                // Quotes the value so the Crystal formula gives back a string
                                // literal. For example, valor X becomes the text 'X'.
                                campoFormula.Text = "'" + criterio.valor + "'";
                            }
                        }
                    }
                }


                // The list goes to SetDataSource typed as object, and its items supply the
                // report's detail rows.
                object datos = new object();
                datos = listaEspecies;

                objInforme.SetDataSource(datos);

                // The viewer is bound only after the formulas and data are in place, so its first
                // render shows the finished report.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Shows the general message from the resources first, then a modal dialog that
                // carries the exception itself.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }

        #endregion

        #region REPORTE INDIVIDUOS

        public frmVisorReport(List<clsIndividuoReport> listaindividuo, List<clsCriterioReport> criterios)
        {
            try
            {
                this.InitializeComponent();

                // The formula fields are read from this report definition, so the loop below only
                // sees names that exist in it.
                objInforme = new InformeIndividuos();//Conoce

                // buscamos el campo del que deseamos cambiar la formula y le metemos la que queremos 
                foreach (clsCriterioReport criterio in criterios)
                {
                    // Comparing names exactly means a criterio with different spacing or letter
                    // case is skipped without any error.
                    foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                    {

                        if (campoFormula.FormulaName == criterio.Formula)
                        {
                            // A value that contains a single quote ends up inside the quoted
                            // literal unchanged.
                            campoFormula.Text = "'" + criterio.valor + "'";

                        }
                    }
                }

                // The individual report list becomes the rows of the report.
                object datos = new object();
                datos = listaindividuo;

                objInforme.SetDataSource(datos);

                crViewer.ReportSource = objInforme;
                // Refresh makes the viewer render the report it was just given.
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads: message box, then a detail dialog,
                // then the form opens empty.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }


        /// <summary>
        /// Cession document. The bool only picks this overload, and its value is never read.
        /// Breeder data from UsuarioActivo is filled in first, then the collection logo, then the
        /// criteria, then a PDF copy is exported.
        /// </summary>
        public frmVisorReport(List<clsIndividuoReport> listaindividuo, List<clsCriterioReport> criterios, bool cesion)
        {
            // An error anywhere, such as a missing active collection id, goes to the catch and
            // skips the PDF export.
            try
            {
                // crViewer must exist before it is bound at the end.
                this.InitializeComponent();

                // DocCesion12 has to contain the formula names matched below and the LogoColeccion
                // subreport for the output to be complete.
                objInforme = new DocCesion12();//Conoce

                // buscamos el campo del que deseamos cambiar la formula y le metemos la que queremos 
                foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                {
                    // Each formula field name is checked once against a fixed set of names. {@CP}
                    // joins the postal code and town, so CodigoPostal X and Poblacion Y give 'X
                    // Y'. {@CP DESTINO} holds only the postal code.
                    if (campoFormula.FormulaName == "{@CriteriosNombreCriador}") { campoFormula.Text = "'" + UsuarioActivo.NombreCompleto + "'"; }
                    else if (campoFormula.FormulaName == "{@CriteriosCitesCriador}") { campoFormula.Text = "'" + UsuarioActivo.Cites + "'"; }
                    else if (campoFormula.FormulaName == "{@DNI}") { campoFormula.Text = "'" + UsuarioActivo.Identificacion + "'"; }
                    else if (campoFormula.FormulaName == "{@POBLACION}") { campoFormula.Text = "'" + UsuarioActivo.Poblacion + "'"; }
                    else if (campoFormula.FormulaName == "{@DIRECCION}") { campoFormula.Text = "'" + UsuarioActivo.Direccion + "'"; }
                    else if (campoFormula.FormulaName == "{@CP}") { campoFormula.Text = "'" + UsuarioActivo.CodigoPostal + " " + UsuarioActivo.Poblacion + "'"; }
                    else if (campoFormula.FormulaName == "{@PROVINCIA}") { campoFormula.Text = "'" + UsuarioActivo.Provincia + "'"; }
                    else if (campoFormula.FormulaName == "{@TELEFONO}") { campoFormula.Text = "'" + UsuarioActivo.Telefono + "'"; }
                    else if (campoFormula.FormulaName == "{@FAX}") { campoFormula.Text = "'" + UsuarioActivo.Fax + "'"; }
                    else if (campoFormula.FormulaName == "{@EMAIL}") { campoFormula.Text = "'" + UsuarioActivo.Email + "'"; }
                    else if (campoFormula.FormulaName == "{@NZ}") { campoFormula.Text = "'" + UsuarioActivo.NucleoZoologico + "'"; }
                    else if (campoFormula.FormulaName == "{@CP DESTINO}") { campoFormula.Text = "'" + UsuarioActivo.CodigoPostal + "'"; }
                }


                //Buscamos Logo de la Coleccion____________
                string RutaLogo = Util.BuscarLogoColeccion(Selrilia.Clases.UsuarioActivo.IDColeccionActiva.Value);
                // When Util returns no path, the logo step is skipped and the report keeps
                // whatever its subreport shows by default.
                if (!string.IsNullOrEmpty(RutaLogo))
                {
                    // Passing true makes CargarLogo look among the subreports for one named
                    // LogoColeccion, with letter case ignored.
                    CargarLogo(RutaLogo, "LogoColeccion", true);
                }

                // These criteria run after the UsuarioActivo fields, so a criterio that names,
                // say, {@DNI} replaces the value written above.
                foreach (clsCriterioReport criterio in criterios)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                    {
                        if (campoFormula.FormulaName == criterio.Formula)
                        {
                            // As in the species report, only {@CitesTodos} is written without
                            // quotes.
                            if (criterio.Formula == "{@CitesTodos}")
                            {
                                campoFormula.Text = criterio.valor;
                            }
                            else
                            {
                                // Every other matching criterion is written as a quoted string
                                // literal.
                                campoFormula.Text = "'" + criterio.valor + "'";
                            }
                        }
                    }
                }
                // The individuals list becomes the main report's data. The logo subreport got its
                // own table earlier.
                object datos = new object();
                datos = listaindividuo;

                // The data source has to be set before the export, because the PDF is rendered
                // from the current state of the report.
                objInforme.SetDataSource(datos);

                // Builds the export path from the user's temporary folder.
                String rutaTmp = String.Empty;
                rutaTmp = System.IO.Path.GetTempPath();

                // The export always uses the name DocCesion.pdf, so each cession run writes to
                // that same file name.
                rutaTmp += "\\DocCesion.pdf";
                // Writes the filled-in report as a PDF before it is shown. If the export throws,
                // the catch runs and the viewer is never bound.
                objInforme.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, rutaTmp);


                // The on-screen report is the same document that was just exported.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Shows the same error message and detail dialog as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }

        /// <summary>
        /// 1 para informe de individuos con presentes protegido. 2 Otros informes de individuos modificar si es necesario!
        /// </summary>
        /// <param name="listaindividuo"></param>
        /// <param name="modo"></param>
        public frmVisorReport(List<clsIndividuoReport> listaindividuo, int modo)
        {
            // Any modo other than 1 to 4 leaves objInforme null, so SetDataSource throws and the
            // catch reports the error.
            try
            {
                // Creates crViewer before any report is chosen.
                this.InitializeComponent();

                // The list is assigned to this variable after the report has been chosen.
                object datos = new object();
                // modo 1 picks the protected-present individuals report.
                if (modo == 1)
                {
                    // Modes 1 to 3 change no formula fields, so these reports show only the list
                    // data.
                    objInforme = new InformePresentesProtegidos();
                }
                else if (modo == 2)
                {
                    // modo 2 picks crInfrormeIndividuosAnillados.
                    objInforme = new crInfrormeIndividuosAnillados();

                }
                else if (modo == 3)
                {
                    // modo 3 picks crCuadre.
                    objInforme = new crCuadre();

                }
                else if (modo == 4)
                {
                    // modo 4 is the only mode that also writes user data into a formula.
                    objInforme = new crInformeCuadreXunta();
                    // Searches the crInformeCuadreXunta formula fields for {@observaciones}.
                    foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                    {
                        if (campoFormula.FormulaName == "{@observaciones}")
                        {
                            // Joins five UsuarioActivo values with single spaces into one quoted
                            // literal. An empty value still leaves its separator, so two spaces
                            // end up next to each other.
                            campoFormula.Text = "'" + UsuarioActivo.NombreCompleto + " " + UsuarioActivo.Identificacion + " " + UsuarioActivo.Direccion + " " + UsuarioActivo.Cites + " " + UsuarioActivo.NucleoZoologico + "'";
                        }
                    }
                }
                // Every mode uses the same individuals list as its data.
                datos = listaindividuo;

                // If modo left objInforme null, this call is where the exception is raised.
                objInforme.SetDataSource(datos);

                crViewer.ReportSource = objInforme;
                // Renders whichever report the mode selected.
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }
        #endregion

        #region REPORTE HUEVOS MADRE
        /// <summary>
        /// Si es de puesta
        /// </summary>
        /// <param name="listaHuevos"></param>
        /// <param name="criterio"></param>
        public frmVisorReport(List<ExppotarPuesta> listaHuevos, clsCriterioReport criterio)
        {
            // Egg-laying report for a mother. There is only one criterio here, not a list, so just
            // one formula field can be set.
            try
            {
                // crViewer is created here and bound at the end.
                this.InitializeComponent();
                // informeHuevosMadre is the report whose formula fields are searched below.
                objInforme = new informeHuevosMadre();//Conoce

                // buscamos el campo del que deseamos cambiar la formula y le metemos la que queremos 
                foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                {
                    // A null criterio throws on this line, and the catch reports it.
                    if (campoFormula.FormulaName == criterio.Formula)
                    {
                        // The value is quoted, so the formula gives back text.
                        campoFormula.Text = "'" + criterio.valor + "'";
                    }
                }

                // The laying records become the report rows.
                object datos = new object();
                datos = listaHuevos;

                // The list passes through the object variable to SetDataSource.
                objInforme.SetDataSource(datos);

                // Binds the finished report to the viewer and draws it.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }

        /// <summary>
        /// Informe de hijos de la pareja
        /// </summary>
        /// <param name="listaindividuo"></param>
        /// <param name="criterio"></param>
        public frmVisorReport(List<clsIndividuoReport> listaindividuo, clsCriterioReport criterio)
        {
            // Report of a pair's offspring. It is told apart from the individuals-report overload
            // by taking one criterio instead of a list.
            try
            {
                // Creates crViewer before the report is built.
                this.InitializeComponent();

                // informeHijos supplies the formula fields searched below.
                objInforme = new informeHijos();//Conoce

                // buscamos el campo del que deseamos cambiar la formula y le metemos la que queremos 
                foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                {

                    // Only a field whose name matches exactly is changed.
                    if (campoFormula.FormulaName == criterio.Formula)
                    {
                        // Writes the criterio value as a quoted string.
                        campoFormula.Text = "'" + criterio.valor + "'";

                    }
                }


                // The offspring list supplies the rows.
                object datos = new object();
                datos = listaindividuo;

                // Sets the data source before the viewer is bound.
                objInforme.SetDataSource(datos);

                // Shows the offspring report.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }


        #endregion


        #region  COMUNICACION

        #region COMUNICACION INDIVIDUOS
        /// <summary>
        /// Notification document for individuals. The ETipoRemitir value picks the report, and the
        /// breeder's CITES number and name are filled in from UsuarioActivo. The criterios argument
        /// is not read.
        /// </summary>
        public frmVisorReport(List<clsIndividuoReport> listaindividuo
            , List<clsCriterioReport> criterios
            , formComunicacionIndividuos.ETipoRemitir modo)
        {
            // If the mode matches none of the three checks, objInforme stays null and the formula
            // loop throws into the catch.
            try
            {
                // Creates crViewer before any report is chosen.
                this.InitializeComponent();


                // Uses separate if statements rather than else-if, which works because the three
                // values are different.
                if (modo == formComunicacionIndividuos.ETipoRemitir.RemitirBaja)
                {
                    // A removal notice uses the ComunicadoBaja report.
                    objInforme = new ComunicadoBaja();//Conoce
                }
                // Ringing and birth notices share one report class.
                if (modo == formComunicacionIndividuos.ETipoRemitir.RemitirAnillado)
                {
                    // Used for RemitirAnillado.
                    objInforme = new ComunicacionAnillado();//Conoce
                }
                // A birth notice uses the same report as a ringing notice.
                if (modo == formComunicacionIndividuos.ETipoRemitir.RemitirNacimiento)
                {
                    // Same report class as for the ringing notice.
                    objInforme = new ComunicacionAnillado();//Conoce
                }

                //___Centro Destino__________________
                foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                {

                    // Only the breeder's CITES number and name are filled in. Every other formula
                    // keeps its designed text.
                    if (campoFormula.FormulaName == "{@CriteriosCitesCriador}")
                    {
                        // Puts the CITES value in quotes.
                        campoFormula.Text = "'" + UsuarioActivo.Cites + "'";
                    }
                    else if (campoFormula.FormulaName == "{@CriteriosNombreCriador}")
                    {
                        // Puts the full name in quotes.
                        campoFormula.Text = "'" + UsuarioActivo.NombreCompleto + "'";
                    }
                }

                // The individuals list supplies the report rows.
                object datos = new object();
                datos = listaindividuo;

                // Sets the data source before the report is bound to the viewer.
                objInforme.SetDataSource(datos);

                // Shows the notification report.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }
        #endregion

        #region COMUNICACION POSTURAS
        /// <summary>
        /// Notification document for clutches. It takes the same kind of list as the mother's egg
        /// report, so the second argument, a list of criteria rather than one criterio, is what
        /// picks this overload.
        /// </summary>
        public frmVisorReport(List<ExppotarPuesta> listaindividuo, List<clsCriterioReport> criterios)
        {
            // Any error is reported and leaves the viewer empty.
            try
            {
                // Creates crViewer before the report is bound.
                this.InitializeComponent();


                // ComunicacionPuesta is the report whose fields the criteria fill.
                objInforme = new ComunicacionPuesta();//Conoce

                // buscamos el campo del que deseamos cambiar la formula y le metemos la que queremos 
                foreach (clsCriterioReport criterio in criterios)
                {
                    // Every criterion is matched against every formula field. A criterion with no
                    // match is ignored.
                    foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                    {

                        // The match is an exact string comparison on the full name, including the
                        // braces.
                        if (campoFormula.FormulaName == criterio.Formula)
                        {
                            // Every value is quoted here, and there is no unquoted special case.
                            campoFormula.Text = "'" + criterio.valor + "'";

                        }
                    }
                }


                // The clutch records become the report rows.
                object datos = new object();
                datos = listaindividuo;

                // Sets the data source before the viewer is bound.
                objInforme.SetDataSource(datos);

                // Shows the clutch notification.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }
        #endregion
        #endregion

        #region REPORTE EMPAREJAMIENTOS
        /// <summary>
        /// Pairings report. It takes no criteria and fills only the observations formula with the
        /// user's details.
        /// </summary>
        public frmVisorReport(List<clsEmparejamiento> listaEmparejamiento)
        {
            // Any error is reported and leaves the viewer empty.
            try
            {
                // Creates crViewer.
                this.InitializeComponent();

                // crInformeEmparejamientos is searched for {@observaciones}.
                objInforme = new crInformeEmparejamientos();//Conoce
                //____ Introducimos en la observaciones los datos del usuario
                foreach (CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinition campoFormula in objInforme.DataDefinition.FormulaFields)
                {

                    // Only the observations field is changed.
                    if (campoFormula.FormulaName == "{@observaciones}")
                    {
                        // Joins eight UsuarioActivo values with spaces into one literal. This is a
                        // longer set than the modo 4 report uses, because it adds town, province
                        // and postal code.
                        campoFormula.Text = "'" + UsuarioActivo.NombreCompleto + " " + UsuarioActivo.Identificacion + " " + UsuarioActivo.Direccion + " " + UsuarioActivo.Poblacion + " " +
                        UsuarioActivo.Provincia + " " + UsuarioActivo.CodigoPostal + " " + UsuarioActivo.Cites + " " + UsuarioActivo.NucleoZoologico + "'";
                    }
                }



                // The pairing list supplies the rows.
                object datos = new object();
                datos = listaEmparejamiento;

                // Sets the data source before the viewer is bound.
                objInforme.SetDataSource(datos);

                // Shows the pairings report.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }
        #endregion

        #region REPORTE HUEVOS
        /// <summary>
        /// Si es de puesta
        /// </summary>
        /// <param name="listaHuevos"></param>
        public frmVisorReport(List<clsHuevoReport> listaHuevos)
        {
            // Any error is reported and leaves the viewer empty.
            try
            {
                // Creates crViewer.
                this.InitializeComponent();
                // crInformeHuevos is shown exactly as designed, with no formula changes.
                objInforme = new crInformeHuevos();//Conoce



                // The egg list is the only input this report gets.
                object datos = new object();
                datos = listaHuevos;

                // Sets the data source before the viewer is bound.
                objInforme.SetDataSource(datos);

                // Shows the eggs report.
                crViewer.ReportSource = objInforme;
                crViewer.Refresh();
            }
            catch (Exception ex)
            {
                // Same error handling as the other overloads.
                MessageBox.Show(RecursosLocales.GetString("msgError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMensajeError frmMensje = new frmMensajeError("Error", "", ex);
                frmMensje.ShowDialog();
            }
        }
        #endregion

        #region AUXILIARES
        /// <summary>
        /// CON LOGO
        /// </summary>
        /// <param name="strRutaImagen"></param>
        /// <param name="nombreObjeto"></param>
        /// <param name="esSubinforme"></param>
        private void CargarLogo(string strRutaImagen, string nombreObjeto, bool esSubinforme)
        {
            // The empty catch at the end means any failure here, such as a bad image file or a
            // zero-sized report object, quietly leaves the report without a logo. The caller
            // carries on either way.
            try
            {

                // Declares the image that will be scaled into the logo.
                System.Drawing.Image Imagen = null;
                // A missing file does not stop the process. It is replaced by a blank 10×10
                // bitmap.
                if (System.IO.File.Exists(strRutaImagen))
                {
                    // Image.FromFile keeps the file open for as long as the image object is in
                    // use.
                    Imagen = System.Drawing.Image.FromFile(strRutaImagen);
                }
                else
                {
                    // The blank bitmap still goes through resizing and encoding, so the logo table
                    // gets filled either way.
                    Imagen = new Bitmap(10, 10);
                }

                // true means look for the target among the subreports. false means look among the
                // main report's database tables.
                if (esSubinforme)
                {

                    // Returns early when the report has no subreports.
                    if (objInforme.Subreports.Count > 0)
                    {
                        // Checks every subreport, so each one whose name matches is filled.
                        for (int j = 0; j < objInforme.Subreports.Count; j++)
                        {
                            // Compares names in upper case, so LogoColeccion and logocoleccion
                            // both match.
                            if (objInforme.Subreports[j].Name.ToUpper() == nombreObjeto.ToUpper())
                            {
                                // Each matching subreport gets a new one-row table holding the
                                // image path and its bytes.
                                var tabla = new DataSetLogoColeccion.tblLogoDataTableDataTable();
                                // Adds the single row that the next lines fill by index 0.
                                tabla.Rows.Add();
                                // Stores the path next to the image bytes.
                                tabla.Rows[0]["LogoArchivo"] = strRutaImagen;
                                // Sizes the logo to the subreport's first report object. The width
                                // and height are passed to RePaintImage, which turns them into
                                // whole pixel counts.
                                tabla.Rows[0]["Logo"] = BitmapToByte(RePaintImage(Imagen, objInforme.Subreports[j].ReportDefinition.ReportObjects[0].Width, objInforme.Subreports[j].ReportDefinition.ReportObjects[0].Height));
                                // Setting the table on the subreport itself changes only that
                                // subreport's data, not the main report's.
                                objInforme.Subreports[j].SetDataSource(tabla);
                            }
                        }
                    }
                }


                else
                {
                    //TABLAS
                    for (int i = 0; i < objInforme.Database.Tables.Count; i++)
                    {
                        // Main-report branch. Table names are compared case-insensitively, but the
                        // table is then fetched by the exact nombreObjeto on the binding line
                        // below.
                        if (objInforme.Database.Tables[i].Name.ToUpper() == nombreObjeto.ToUpper())
                        {
                            //Introducimos LOGO DINAMICO
                            var tabla = new DataSetLogoColeccion.tblLogoDataTableDataTable();
                            // Same one-row layout as the subreport branch.
                            tabla.Rows.Add();
                            tabla.Rows[0]["LogoArchivo"] = strRutaImagen;
                            tabla.Rows[0]["Logo"] = BitmapToByte(RePaintImage(Imagen, objInforme.ReportDefinition.ReportObjects["LogoDinamico"].Width, objInforme.ReportDefinition.ReportObjects["LogoDinamico"].Height));
                            tabla.Rows[0]["Logo"] = BitmapToByte(System.Drawing.Image.FromFile(tabla.Rows[0]["LogoArchivo"].ToString()));

                            // Binds the logo table only to the matching database table of the main
                            // report.
                            objInforme.Database.Tables[nombreObjeto].SetDataSource(tabla);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Draws the image onto a white canvas of ancho by alto, scaled to fit and centered. With a
        /// 200×100 target and a 400×400 image, the width ratio is 0.5 and the height ratio is 0.25.
        /// The smaller one, 0.25, gives a 100×100 image at X=50, Y=0.
        /// </summary>
        private System.Drawing.Image RePaintImage(System.Drawing.Image imagen, double ancho, double alto)
        {
            // Convert.ToInt32 rounds to the nearest whole number. A size that rounds to 0 makes
            // the Bitmap constructor throw.
            Bitmap Imagenfondo = new Bitmap(Convert.ToInt32(ancho), Convert.ToInt32(alto));
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Imagenfondo);
            // Fills one pixel past each edge so the whole canvas is covered in white.
            g.FillRectangle(System.Drawing.Brushes.White, 0, 0,
                        Imagenfondo.Width + 1, Imagenfondo.Height + 1);

            // A null image gives back a plain white canvas of the requested size.
            if (imagen != null)
            {
                double Proporcion_W = ancho / imagen.Width;
                double Proporcion_H = alto / imagen.Height;

                // Taking the smaller ratio makes both sides fit. When the ratios are equal, the
                // height ratio is used, which gives the same result.
                if (Proporcion_H <= Proporcion_W)
                {
                    imagen = ResizeImage(imagen, Proporcion_H);
                }
                else
                {
                    imagen = ResizeImage(imagen, Proporcion_W);
                }

                // Centers the image horizontally. Whatever space is left over is split equally
                // between the two sides.
                int X = Convert.ToInt32((ancho - imagen.Width) / 2);
                int Y = Convert.ToInt32((alto - imagen.Height) / 2);
                // Copies the resized image into a Bitmap before drawing it onto the canvas.
                Bitmap primera = new Bitmap(imagen);
                g.DrawImage(primera, X, Y);
            }
            // The canvas is returned, not the resized image, so the output always has the exact
            // target size.
            return Imagenfondo;
        }
        /// <summary>
        /// Scales both sides by the same factor, rounding each to whole pixels. For example,
        /// 400×300 at 0.25 gives 100×75.
        /// </summary>
        private System.Drawing.Image ResizeImage(System.Drawing.Image imagen, double scale_factor)
        {
            // Works from a Bitmap copy of the input image.
            Bitmap bm_source = new Bitmap(imagen);

            // Make a bitmap for the result.
            Bitmap bm_dest = new Bitmap(
                Convert.ToInt32(bm_source.Width * scale_factor),
                Convert.ToInt32(bm_source.Height * scale_factor));

            // Copies the source DPI onto the result so that only its pixel size changes.
            bm_dest.SetResolution(imagen.HorizontalResolution,
                imagen.VerticalResolution);

            // Make a Graphics object for the result Bitmap.
            Graphics gr_dest = Graphics.FromImage(bm_dest);

            // Copy the source image into the destination bitmap.
            gr_dest.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // Uses bicubic sampling for a smoother result when the image is shrunk or enlarged.
            gr_dest.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Turns on anti-aliasing for the destination graphics.
            gr_dest.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Stretches the source one pixel past the destination's edges so the last row and
            // column get filled.
            gr_dest.DrawImage(bm_source, 0, 0, bm_dest.Width + 1, bm_dest.Height + 1);

            // The caller gets a new bitmap. The source image is left unchanged.
            return bm_dest;
        }

        /// <summary>
        /// Encodes the image as JPEG at quality 100 and returns the bytes, which go into the Logo
        /// column of the logo table.
        /// </summary>
        private byte[] BitmapToByte(System.Drawing.Image bmp)
        {
            // Filled from the memory stream once encoding is done.
            byte[] vector;
            // The stream is disposed when the block ends. The array is taken out before that
            // happens.
            using (MemoryStream ms = new MemoryStream())
            {
                // The Quality parameter tells the JPEG codec how much compression to apply.
                System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
                // One parameter slot holds the quality setting.
                System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
                // 100 is the highest quality on the JPEG scale.
                System.Drawing.Imaging.EncoderParameter encoderParam = new System.Drawing.Imaging.EncoderParameter(encoder, 100L);
                // Puts the quality setting into the only slot.
                encoderParams.Param[0] = encoderParam;

                // Saves with the codec whose format id is JPEG, found by GetEncoder.
                bmp.Save(ms, this.GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg), encoderParams);
                // ToArray copies out exactly the bytes that were written.
                vector = ms.ToArray();
            }
            // Returns the encoded bytes.
            return vector;
        }
        /// <summary>
        /// Finds a codec by matching its FormatID to the format's Guid, and returns null when none
        /// matches.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
        {
            // Goes through the codec list from ImageCodecInfo.GetImageDecoders.
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
            {
                // A codec matches when its FormatID equals the Guid of the requested format.
                if (codec.FormatID == format.Guid)
                {
                    // Returns the first codec that matches.
                    return codec;
                }
            }
            // Reached when no codec in the list matches the format.
            return null;
        }



        #endregion



        #region EVENTOS
        /// <summary>
        /// The Load event is wired in InitializeComponent, but its body is empty. The report is
        /// already bound when the constructor ends.
        /// </summary>
        private void frmVisorReport_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}

/*
 * A WinForms user control that shows Morris.js charts inside an embedded WebBrowser. On
 * construction it copies the bundled script and style resources into the user's temp folder.
 * Later, dibujaGrrafica turns the configured properties into option strings and asks clsMetodo for
 * a complete HTML page. It writes that page as dibujo.html into the same folder and navigates the
 * browser to it, so the page's relative script links resolve to the copied files. Donut data takes
 * precedence over line, bar and area data, and imprimirgrafica prints whatever page is currently
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Resources;

namespace WMGrafica
{
    public partial class WinMorrisGrafica : UserControl
    {
        /// <summary>
        /// Enum fields start at their first member, so an untouched control draws lines (Lineas),
        /// adds a dollar suffix on donuts (Dolar) and formats dates as year only (yyyy).
        /// </summary>
        private TiposGrafica _tipoGrafica;
        private Modificador _modificador;
        private TipoFecha _tipoFecha;
        /// <summary>
        /// Whichever of these two lists is non-null selects the chart kind in dibujaGrrafica, and
        /// ValoresDonut is checked first.
        /// </summary>
        private List<clsValores> _Valores;
        private List<clsValoresRepresent> _Valor_Represents;
        /// <summary>
        /// Series names for date-based charts; clsMetodo uses them as y keys and labels, and gives
        /// 0 to any of these series that a row lacks.
        /// </summary>
        private List<string> _listaNombreValoresEjey;

        #region "PROPIEDADES"
        public TiposGrafica tipoGrafica
        {
            get { return _tipoGrafica; }
            set { _tipoGrafica = value; }
        }
        public Modificador ModificadorDonut
        {
            get { return _modificador; }
            set { _modificador = value; }
        }
        public TipoFecha EstiloFecha
        {
            get { return _tipoFecha; }
            set { _tipoFecha = value; }
        }
        /// <summary>
        /// VALORES PARA DIBUJAR LA GRAFICA DE LINEAS, BARRAS, AREA
        /// </summary>
        public List<clsValores> Valores { get { return _Valores; } set { _Valores = value; } }
        /// <summary>
        /// VALOR A IMPRIMIR EN LA GRAFICA DONUT
        /// </summary>
        public List<clsValoresRepresent> ValoresDonut { get { return _Valor_Represents; } set { _Valor_Represents = value; } }
        public List<string> listaNombreValoresEjey { get { return _listaNombreValoresEjey; } set { _listaNombreValoresEjey = value; } }
        #endregion
        #region "ENUMERADORES"
        /// <summary>
        /// ENUMERADOR FECHAS
        /// </summary>
        public enum TipoFecha
        {
            /// <summary>
            /// Año
            /// </summary>
            yyyy,
            /// <summary>
            /// mes/año
            /// </summary>
            MM_yyyy,
            /// <summary>
            /// año/mes
            /// </summary>
            yyyy_MM,
            /// <summary>
            /// año/mes/dia
            /// </summary>
            yyyy_MM_dd,
            /// <summary>
            /// dia/mes/año
            /// </summary>
            dd_MM_yyyy,
            /// <summary>
            /// dia/mes
            /// </summary>
            dd_MM,
            /// <summary>
            /// mes/dia
            /// </summary>
            MM_dd
        }
        /// <summary>
        /// ENUMERADOR MODIFICADOR(SIMBOLO QUE SE MOSTRARA EN LA GRAFICA DONUT)
        /// </summary>
        public enum Modificador
        {
            /// <summary>
            /// $
            /// </summary>
            Dolar,
            /// <summary>
            /// €
            /// </summary>
            Euro,
            /// <summary>
            /// %
            /// </summary>
            Porcentaje,
            /// <summary>
            /// SIN SIMBOLO
            /// </summary>
            Nada
        }
        /// <summary>
        /// ENUMERADOR TIPOS DE GRAFICAS
        /// </summary>
        public enum TiposGrafica
        {
            /// <summary>
            /// GRAFICA DE LINEAS
            /// </summary>
            Lineas,
            /// <summary>
            /// GRAFICA DE BARRAS
            /// </summary>
            Barras,
            /// <summary>
            /// GRAFICA DE AREA
            /// </summary>
            Area,
            /// <summary>
            /// GRAFICA DONUT
            /// </summary>
            Donut
        }
        #endregion

        /// <summary>
        /// Folder shared by the copied resources and the generated dibujo.html; it stays empty
        /// until CopiaEnsamladosARutaFisica runs, which the constructor does before any drawing can
        /// happen.
        /// </summary>
        private string RutaHTML = "";
        public WinMorrisGrafica()
        {

            InitializeComponent();
            // Runs in the constructor so the support files exist before the first page is loaded;
            // any failure while copying propagates out of the constructor.
            CopiaEnsamladosARutaFisica();
        }

        public void CopiaEnsamladosARutaFisica()
        {
            try
            {
                // GetTempPath returns the folder with a trailing separator, which is why file
                // names are appended by plain concatenation here and in dibujaGrrafica.
                RutaHTML = System.IO.Path.GetTempPath();
                //Ensamblado desde donde se leeran los ficheros
                Assembly Ensamblado = Assembly.GetExecutingAssembly();

                //Obtenemos los "Streams", tantos como elementos embebidos desde los cambiaremos en nuevo donde iremos poniendo los ficheros en la ruta ((uri))

                Stream streamCSS2 = null;

                // Paired by index with rutas: resource i is written to file rutas[i], so both
                // arrays must keep the same order and length, and the loop runs over rutas.Length.
                string[] StreamsCadenas ={//CADENAS DE LOS RECURSOS EMBEBIDOS
               "WinMorrisGrafica.Scripts.example.css",
               "WinMorrisGrafica.Scripts.example.js",
               "WinMorrisGrafica.Scripts.jquery.js",
               "WinMorrisGrafica.Scripts.morris.css",
               "WinMorrisGrafica.Scripts.morris.js",
               "WinMorrisGrafica.Scripts.prettify.min.css",
               "WinMorrisGrafica.Scripts.prettify.min.js",
               "WinMorrisGrafica.Scripts.raphael-min.js"
                };

                // These file names must match the relative src and href references in the page
                // templates built by clsMetodo.
                string[] rutas ={//RUTAS DE LOS NUEVOS INDEX DISCO
               "example.css",
               "example.js",
               "jquery.js",
               "morris.css",
               "morris.js",
               "prettify.min.css",
               "prettify.min.js",
               "raphael-min.js"
                };



                for (int i = 0; i < rutas.Length; i++)
                {//EN ESTE BUCLE IRA SACANDO LOS STREAM DE LOS RECURSOS EMBEBIDOS


                    streamCSS2 = Ensamblado.GetManifestResourceStream(StreamsCadenas[i]);



                    //AQUI SE METE LOS RECURSOS EN LA RUTA INDICADA

                    FileStream cssFile2 = new FileStream(RutaHTML + rutas[i], FileMode.Create, FileAccess.Write, FileShare.None);
                    // The whole resource is read into one buffer of its stated length and then
                    // written out byte by byte; FileMode.Create overwrites a file left by an
                    // earlier run, and FileShare.None keeps the file locked until Close.
                    byte[] bytescss2 = new byte[streamCSS2.Length];
                    streamCSS2.Read(bytescss2, 0, System.Convert.ToInt32(streamCSS2.Length));
                    foreach (byte b in bytescss2)
                    {
                        cssFile2.WriteByte(b);
                    }
                    cssFile2.Flush();
                    cssFile2.Close();
                }



            }
            catch (Exception e)
            {

                throw e;
            }

        }
        /// <summary>
        /// FUNCION QUE DIBUJA LA GRAFICA
        /// </summary>
        public void dibujaGrrafica()
        {
            clsMetodo metodos = new clsMetodo();
            // A non-null ValoresDonut draws a donut even when Valores is also set;
            // Modificador.Nada leaves the suffix empty, which clsMetodo treats as no formatter.
            if (ValoresDonut != null)
            {
                string imodificador = "";
                if (ModificadorDonut == Modificador.Dolar)
                {
                    imodificador = "$";
                }
                else if (ModificadorDonut == Modificador.Euro)
                {
                    imodificador = "€";
                }
                else if (ModificadorDonut == Modificador.Porcentaje)
                {
                    imodificador = "%";
                }

                string text = metodos.DibujaGraficaDonut(ValoresDonut, imodificador);
                // Each draw overwrites the same dibujo.html, so only the latest chart is kept on
                // disk, and the browser reloads it from the file URI.
                StreamWriter fichero = new StreamWriter(RutaHTML + "dibujo.html");
                fichero.WriteLine(text);
                fichero.Close();
                Uri dir = new Uri(RutaHTML + "dibujo.html");
                navegador.Navigate(dir);
            }
            else
            {
                if (Valores != null)
                {
                    // "Line", "Area" and "Bar" become Morris.Line, Morris.Area or Morris.Bar in
                    // clsMetodo; TiposGrafica.Donut combined with Valores also falls through to
                    // "Line".
                    string tipogra = "Line";
                    string TipoFecha = "";

                    // Dates count only when the first item's fecha is not DateTime.MinValue;
                    // otherwise TipoFecha stays empty and clsMetodo uses the text x-axis values.
                    // The starting "D/M/Y" is kept for dd_MM_yyyy, which no branch below matches.
                    if (Valores.Count > 0 && Valores[0].fecha != DateTime.MinValue)
                    {
                        TipoFecha = "D/M/Y";

                        if (EstiloFecha == WinMorrisGrafica.TipoFecha.yyyy)
                        {
                            TipoFecha = "Y";
                        }
                        else if (EstiloFecha == WinMorrisGrafica.TipoFecha.yyyy_MM)
                        {
                            TipoFecha = "Y/M";
                        }
                        else if (EstiloFecha == WinMorrisGrafica.TipoFecha.yyyy_MM_dd)
                        {
                            TipoFecha = "Y/M/D";
                        }
                        else if (EstiloFecha == WinMorrisGrafica.TipoFecha.MM_yyyy)
                        {
                            TipoFecha = "M/Y";
                        }
                        else if (EstiloFecha == WinMorrisGrafica.TipoFecha.dd_MM)
                        {
                            TipoFecha = "D/M";
                        }
                        else if (EstiloFecha == WinMorrisGrafica.TipoFecha.MM_dd)
                        {
                            TipoFecha = "M/D";
                        }
                    }


                    if (tipoGrafica == TiposGrafica.Area)
                    {
                        tipogra = "Area";
                    }
                    if (tipoGrafica == TiposGrafica.Barras)
                    {
                        tipogra = "Bar";
                    }
                    if (Valores != null)
                    {
                        // listaNombreValoresEjey is passed through, and the date-based page
                        // iterates over it, so it must be set whenever dates are used.
                        string text = metodos.dibujarGraficaLinea(Valores, tipogra, TipoFecha, listaNombreValoresEjey);
                        StreamWriter fichero = new StreamWriter(RutaHTML + "dibujo.html");
                        fichero.WriteLine(text);
                        fichero.Close();
                        Uri dir = new Uri(RutaHTML + "dibujo.html");
                        navegador.Navigate(dir);
                    }
                    else
                    {
                        Exception error = new Exception("No se recibieron los valores requeridos para dibujar la tabla");
                    }
                }
            }

        }
        /// <summary>
        /// FUNCION PARA IMPRIMIR LA GRAFICA
        /// </summary>
        public void imprimirgrafica()
        {
            // Opens the browser's print dialog for the page currently loaded, so a chart must have
            // been drawn and loaded first.
            navegador.ShowPrintDialog();
        }

        /// <summary>
        /// Subscribed in InitializeComponent; the body is empty, so a finished page load triggers
        /// nothing further.
        /// </summary>
        private void navegador_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

    }
}

using System;
using System.Configuration;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace AD.Clases.LOPD
{
    /// <summary>
    /// Registro de Log para el cumplimiento de la Ley de Protección de Datos. 
    /// </summary>
    internal class LOPD : IDisposable
    {
        #region Atributos y Propiedades
        private Registro registroLOPD;
        public Registro RegistroLOPD
        {
            get { return registroLOPD; }
            set { registroLOPD = value; }
        }

        // Atributos para el registro comun de logs de LOPD
        private static TipoArchivado tipo;      // BBDD o fichero
        /// <summary>
        /// This configuration is static, so every LOPD instance in the process shares it. The most
        /// recent Inicializar call sets it for all of them.
        /// </summary>
        public static TipoArchivado Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        private static EnlaceBDD.TipoBD tipoBDD;    // Si el tipo de almacenamiento es BDD, qué servidor es
        public static EnlaceBDD.TipoBD TipoBDD
        {
            get { return tipoBDD; }
            set { tipoBDD = value; }
        }

        private static string aplicacion;           // Nombre de la aplicación que invoca al log
        public static string Aplicacion
        {
            get { return aplicacion; }
            set { aplicacion = value; }
        }

        private static string version;              // Versión de la aplicación que invoca al log
        public static string Version
        {
            get { return version; }
            set { version = value; }
        }

        private static string nombreBDD;            // Si el almacenamiento es BDD, la BDD a la que se conecta
        public static string NombreBDD
        {
            get { return nombreBDD; }
            set { nombreBDD = value; }
        }

        private static string directoriosFicheros;  // Si el almacenamiento es FICHERO, directorio(s) donde escribe
        public static string DirectoriosFicheros
        {
            get { return directoriosFicheros; }
            set { directoriosFicheros = value; }
        }

        private static string tamanhoMaxFicheros;   // Si el almacenamiento es FICHERO, tamaño máximo de cada fichero
        public static string TamanhoMaxFicheros
        {
            get { return tamanhoMaxFicheros; }
            set { tamanhoMaxFicheros = value; }
        }
        #endregion

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Dispose()
        {
            // Only the latest Registro is held, because each Registrar call replaces it.
            if (RegistroLOPD != null)
                RegistroLOPD.Dispose();

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Inicializar el registro para guardar en Base de datos.
        /// </summary>
        /// <param name="_tipoBD">Si el almacenamiento es en BBDD, en qué servidor.</param>
        /// <param name="_claveConfigAplicacion">Clave de configuración para el nombre de la aplicación.</param>
        /// <param name="_claveConfigVersion">Clave de configuración para la versión de la aplicación.</param>
        /// <param name="_claveConfigBDD">Clave de configuración para la BDD.</param>
        public static void Inicializar(EnlaceBDD.TipoBD _tipoBD, string _claveConfigAplicacion, string _claveConfigVersion,
            string _claveConfigBDD)
        {
            try
            {
                // Switching to BDD leaves any file settings from an earlier initialization in
                // place; RegistrarBDD does not read them.
                Tipo = TipoArchivado.BDD;
                TipoBDD = _tipoBD;
                // AppSettings returns null for a missing key, so an absent setting is stored as
                // null rather than raising an exception.
                Aplicacion = ConfigurationManager.AppSettings[_claveConfigAplicacion];
                Version = ConfigurationManager.AppSettings[_claveConfigVersion];
                NombreBDD = ConfigurationManager.AppSettings[_claveConfigBDD];
            }
            catch (ArgumentException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (FormatException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (OverflowException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (ConfigurationException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Inicializar el registro para guardar en ficheros.
        /// </summary>
        /// <param name="_claveConfigAplicacion">Clave de configuración para el nombre de la aplicación.</param>
        /// <param name="_claveConfigVersion">Clave de configuración para la versión de la aplicación.</param>
        /// <param name="_claveConfigBDD">Clave de configuración para la BDD.</param>
        /// <param name="_directorioFicheros">Directorio donde se sitúan los ficheros.</param>
        /// <param name="_tamanhoMaxFicheros">Tamaño máximo de cada fichero.</param>
        public static void Inicializar(string _claveConfigAplicacion, string _claveConfigVersion, string _claveConfigBDD,
            string _directorioFicheros, string _tamanhoMaxFicheros)
        {
            try
            {
                Tipo = TipoArchivado.FICHERO;
                Aplicacion = ConfigurationManager.AppSettings[_claveConfigAplicacion];
                Version = ConfigurationManager.AppSettings[_claveConfigVersion];
                NombreBDD = ConfigurationManager.AppSettings[_claveConfigBDD];
                // The directory and size are stored unchecked. Registro creates the directory and
                // parses the size on every RegistrarFichero call, so bad values fail there. The
                // directory is joined to file names without a separator, so it has to end with
                // one.
                DirectoriosFicheros = _directorioFicheros;
                TamanhoMaxFicheros = _tamanhoMaxFicheros;
            }
            catch (ArgumentException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (FormatException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (OverflowException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
            catch (ConfigurationException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el archivado de LOPD: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Obtiene la información básica del cliente que manda la operación para guardar en el registro.
        /// </summary>
        /// <returns>La clase con la información del cliente.</returns>
        internal static InfoPeticion ObtenerInfoCliente()
        {
            // Both values describe the machine running this code: its host name and the first
            // address DNS returns for it, which can be IPv4 or IPv6 depending on resolver order.
            // An empty address list throws IndexOutOfRangeException.
            InfoPeticion infoCliente = new InfoPeticion(Dns.GetHostName(), Dns.GetHostAddresses(Dns.GetHostName())[0].ToString());

            return infoCliente;
        }

        /// <summary>
        /// Guarda el registro de la LOPD en base de datos.
        /// </summary>
        /// <param name="_infoPeticion">Info del cliente.</param>
        /// <param name="_registro">Datos de la consulta, transacción, fechas, resultado, etc.</param>
        /// <returns></returns>
        internal List<ElementoQueryBase> RegistrarBDD(InfoPeticion _infoPeticion, DatosRegistro _registro)
        {
            try
            {
                // Tipo is static and BDD is 0, so this check also passes before any Inicializar
                // call.
                if (Tipo != TipoArchivado.BDD)
                    throw new Excepciones.BDExcepcion("Error al registrar una entrada de la LOPD en la base de datos, no inicializado para bdd.");

                // Each call builds a new Registro, which copies the current static settings into
                // Registro's own static fields.
                RegistroLOPD = new Registro(Aplicacion, Version, NombreBDD);
                
                return RegistroLOPD.ObtenerRegistroBD(_infoPeticion, _registro, TipoBDD);
            }
            catch (Excepciones.BDExcepcion ex)
            {
                // The inner message is repeated after this prefix, and the original exception is
                // kept as the inner exception.
                throw new Excepciones.BDExcepcion("Error al registrar una entrada de la LOPD en la base de datos:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Guarda el registro de la LOPD en fichero.
        /// </summary>
        /// <param name="_infoPeticion">Info del cliente.</param>
        /// <param name="_registro">Datos de la consulta, transacción, fechas, resultado, etc.</param>
        internal void RegistrarFichero(InfoPeticion _infoPeticion, DatosRegistro _registro)
        {
            try
            {
                if (Tipo != TipoArchivado.FICHERO)
                    throw new Excepciones.BDExcepcion("Error al registrar una entrada de la LOPD en archivos, no inicializado para archivos.");

                RegistroLOPD = new Registro(Aplicacion, Version, NombreBDD, DirectoriosFicheros, TamanhoMaxFicheros);

                // This call must come before RutaLog is read. It picks the current log file and
                // stores its name in Registro.IdFichero, which RutaLog joins to the directory.
                string strDatosLOPD = RegistroLOPD.ObtenerRegistroFichero(_infoPeticion, _registro);

                FileStream fs;
                // The Registro constructor has just created the directory, so only the file can be
                // missing here.
                if (File.Exists(RegistroLOPD.RutaLog))
                    // El fichero existe, añadimos al final
                    fs = File.Open(RegistroLOPD.RutaLog, FileMode.Append, FileAccess.Write);
                else
                    // Si el directorio existe pero el fichero no, lo crea.
                    fs = File.Create(RegistroLOPD.RutaLog);

                // The text is written as UTF-16 little-endian. GetBytes emits no byte order mark,
                // so none is written; the byte count equals the array length.
                fs.Write(Encoding.Unicode.GetBytes(strDatosLOPD), 0, Encoding.Unicode.GetByteCount(strDatosLOPD));
                fs.Close();
            }
            catch (ArgumentException ex)
            {
                throw new Excepciones.BDExcepcion("Argumento no válido al registrar una entrada de la LOPD en archivo.", ex);
            }
            catch (NotSupportedException ex)
            {
                throw new Excepciones.BDExcepcion("Opción no soportada al registrar una entrada de la LOPD en archivo.", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Excepciones.BDExcepcion("Acceso no autorizado al registrar una entrada de la LOPD en archivo.", ex);
            }
            catch (IOException ex)
            {
                // This also catches IO errors from Directory.CreateDirectory in the Registro
                // constructor and from the file opens in ObtenerIdFichero.
                throw new Excepciones.BDExcepcion("Error de lectura/escritura del archivo de la LOPD", ex);
            }
        }

        // Tipos de configurar el registro en el log
        public enum TipoArchivado
        {
            /// <summary>
            /// BDD is 0, so it is also the value Tipo holds before any Inicializar call.
            /// </summary>
            BDD = 0,
            FICHERO = 1
        }
    }
}

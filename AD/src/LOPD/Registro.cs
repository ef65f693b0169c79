using System;
using System.Collections.Generic;
using System.IO;

namespace AD.Clases.LOPD
{
    /// <summary>
    /// Clase encargada de mantener la información de un registro de la LOPD.
    /// </summary>
    internal class Registro : IDisposable
    {
        #region Atributos y Propiedades
        // Flags para determinar la situación actual de la inicialización del registro.
        private bool inicializado;
        /// <summary>
        /// RutaLog and both Obtener methods refuse to work until a storing constructor sets
        /// Inicializado. Each also checks GuardarEnBDD to reject the other storage mode.
        /// </summary>
        public bool Inicializado
        {
            get { return inicializado; }
            set { inicializado = value; }
        }

        private bool guardarEnBDD;
        public bool GuardarEnBDD
        {
            get { return guardarEnBDD; }
            set { guardarEnBDD = value; }
        }

        // Atributos para el registro en fichero.
        private static string idFichero;            // Id generado para el fichero log actual
        /// <summary>
        /// IdFichero and the settings below are static. Every constructor overwrites them for all
        /// Registro instances in the process, and IdFichero changes each time a file record is
        /// prepared.
        /// </summary>
        public static string IdFichero
        {
            get { return idFichero; }
            set { idFichero = value; }
        }

        // Atributos para el registro comun de logs de LOPD (bdd y ficheros)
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

        private static string nombreBDD;            // BDD en la que estará el log de los ficheros lopd
        public static string NombreBDD
        {
            get { return nombreBDD; }
            set { nombreBDD = value; }
        }

        private static string nombreServidor;       // Si se guarda en ficheros, guarda en cada linea el nombre del servidor
        public static string NombreServidor
        {
            get { return nombreServidor; }
            set { nombreServidor = value; }
        }

        // Atributos para el registro en ficheros.
        private static string rutaFichero;          // Ruta dónde están los ficheros de LOG 
        public static string RutaFichero
        {
            get { return rutaFichero; }
            set { rutaFichero = value; }
        }

        /// <summary>
        /// The limit is in bytes. It is compared with the file length before a record is appended.
        /// </summary>
        private static long tamanhoMaxFichero;      // Tamaño máximo que puede tener el fichero de LOG. Si es mayor se crea otro fichero
        public static long TamanhoMaxFichero
        {
            get { return tamanhoMaxFichero; }
            set { tamanhoMaxFichero = value; }
        }

        private InfoPeticion infoCliente;
        public InfoPeticion InfoCliente
        {
            get { return infoCliente; }
            set { infoCliente = value; }
        }

        private DatosRegistro registroBDD;
        public DatosRegistro RegistroBDD
        {
            get { return registroBDD; }
            set { registroBDD = value; }
        }

        // Propiedad que devuelve la ruta completa al fichero de log actual
        public string RutaLog
        {
            get
            {
                if (!Inicializado)
                    throw new Excepciones.BDExcepcion("La clase de registro de la LOPD no ha sido inicializada.");
                else if (GuardarEnBDD)
                    throw new Excepciones.BDExcepcion("Error, ruta no disponible porque la clase está instanciada para guardar en Base de Datos.");
                else
                    return RutaFichero + IdFichero;
            }
        }
        #endregion

        #region Constructores y Destructor
        /// <summary>
        /// Constructor por defecto, deja el objeto sin inicializar.
        /// </summary>
        public Registro()
        {
            // This leaves the static settings untouched, so they keep whatever an earlier
            // constructor stored.
            Inicializado = false;
        }

        /// <summary>
        /// Constructor que guarda los registros de la LOPD en la base de datos.
        /// </summary>
        /// <param name="_aplicacion">Nombre de la aplicacion.</param>
        /// <param name="_version">Versión de la aplicación.</param>
        /// <param name="_nombreBDD">Nombre de la tabla dónde se guardan los ficheros.</param>
        public Registro(string _aplicacion, string _version, string _nombreBDD)
        {
            try
            {
                Aplicacion = _aplicacion;
                Version = _version;
                NombreBDD = _nombreBDD;
                // Environment.MachineName throws InvalidOperationException when the name cannot be
                // read. Static values assigned before a failure stay changed, and the flags are
                // set last.
                NombreServidor = Environment.MachineName;
                Inicializado = true;
                GuardarEnBDD = true;
            }
            catch (InvalidOperationException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD, operación inválida.", ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD, clave no encontrada.", ex);
            }
        }

        /// <summary>
        /// Constructor que guarda los registros de LOPD en fichero.
        /// </summary>
        /// <param name="_aplicacion">Nombre de la aplicacion.</param>
        /// <param name="_version">Versión de la aplicación.</param>
        /// <param name="_nombreBDD">Nombre de la tabla dónde se guardan los ficheros.</param>
        /// <param name="_rutaFicheros">Ruta dónde están los ficheros.</param>
        /// <param name="_tamanhoMaxFichero">Tamaño máx de los ficheros.</param>
        public Registro(string _aplicacion, string _version, string _nombreBDD, string _rutaFicheros, string _tamanhoMaxFichero)
        {
            try
            {
                Aplicacion = _aplicacion;
                Version = _version;
                NombreBDD = _nombreBDD;
                NombreServidor = Environment.MachineName;
                RutaFichero = _rutaFicheros;
                // CreateDirectory does nothing if the directory already exists. Its IO and access
                // errors are not wrapped here and reach the caller unchanged.
                Directory.CreateDirectory(RutaFichero);
                // long.Parse throws ArgumentNullException for null, FormatException for non-digits
                // and OverflowException beyond long.MaxValue. When that happens, the directory
                // already exists and the static values above have already been replaced.
                TamanhoMaxFichero = long.Parse(_tamanhoMaxFichero);
                Inicializado = true;
                GuardarEnBDD = false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD.", ex);
            }
            catch (ArgumentNullException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD, valor nulo del tamaño máximo del fichero.", ex);
            }
            catch (OverflowException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD, valor excedido del tamaño máximo del fichero.", ex);
            }
            catch (FormatException ex)
            {
                throw new Excepciones.BDExcepcion("Error al inicializar el registro de la LOPD, Valor no numérico del tamaño máximo del fichero.", ex);
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Dispose()
        {
            // Registro disposes the InfoPeticion and DatosRegistro handed to it, so callers must
            // not keep using them after disposing this object.
            if (InfoCliente != null)
                InfoCliente.Dispose();
            if (RegistroBDD != null)
                RegistroBDD.Dispose();

            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Si la clase está inicializada para guardar los registros en una base de datos, obtiene la 
        /// información en formato campos de la base de datos en un List&lt;AD.ElementoQueryBase&gt;.
        /// </summary>
        /// <param name="_infoCliente">Info del cliente.</param>
        /// <param name="_registro">Datos de la consulta, transacción, fechas, resultado, etc.</param>
        /// <param name="_tipo">Si el servidor de BDD es Informix o Sql Server (para ajustar los campos).</param>
        /// <returns>Una lista de ElementoQuery de los registros devueltos por la consulta.</returns>
        internal List<ElementoQueryBase> ObtenerRegistroBD(InfoPeticion _infoCliente, DatosRegistro _registro, EnlaceBDD.TipoBD _tipo)
        {
            if (!Inicializado)
                throw new Excepciones.BDExcepcion("La clase de registro de la LOPD no ha sido inicializada.");
            else if (!GuardarEnBDD)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, está Inicializado para guardar en fichero.");
            else if (_infoCliente == null)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, el objeto con la información del cliente es NULL.");
            else if (_registro == null)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, el objeto con los datos del registro es NULL.");
            else
            {
                InfoCliente = _infoCliente;
                RegistroBDD = _registro;

                // An unrecognised server type returns an empty list instead of throwing.
                switch (_tipo)
                {
                    case EnlaceBDD.TipoBD.INFORMIX:
                        return PreparaBD_Informix();
                    case EnlaceBDD.TipoBD.SQLSERVER:
                        return PreparaBD_SqlServer();
                    default:
                        return new List<ElementoQueryBase>();
                }
            }
        }

        /// <summary>
        /// Si la clase está inicializada para guardar los registros en un fichero, obtiene la información 
        /// separada por | (para luego guardar en los ficheros y separar por campos) en un string.
        /// </summary>
        /// <param name="_infoCliente">Info del cliente.</param>
        /// <param name="_registro">Datos de la consulta, transacción, fechas, resultado, etc.</param>
        /// <returns>El string con los datos formateados, terminado con un salto de línea.</returns>
        internal string ObtenerRegistroFichero(InfoPeticion _infoCliente, DatosRegistro _registro)
        {
            if (!Inicializado)
                throw new Excepciones.BDExcepcion("La clase de registro de la LOPD no ha sido inicializada.");
            else if (GuardarEnBDD)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, está Inicializado para guardar en base de datos.");
            else if (_infoCliente == null)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, el objeto con la información del cliente es NULL.");
            else if (_registro == null)
                throw new Excepciones.BDExcepcion("Error al guardar el registro de datos para la LOPD, el objeto con los datos del registro es NULL.");
            else
            {
                InfoCliente = _infoCliente;
                RegistroBDD = _registro;

                return PreparaFichero();
            }
        }

        /// <summary>
        /// Prepara la consulta SQL con la información de la peticion para Informix.
        /// </summary>
        /// <returns>Lista de ElementoQuerie con la informacion de la peticion.</returns>
        private List<ElementoQueryBase> PreparaBD_Informix()
        {
            List<ElementoQueryBase> lstInfoRegistro = new List<ElementoQueryBase>();

            lstInfoRegistro.Add(new Informix.ElementoQuery("Aplicacion", Aplicacion));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Version", Version));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Servidor", NombreServidor));
            lstInfoRegistro.Add(new Informix.ElementoQuery("BDD", NombreBDD));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Cliente", InfoCliente.Cliente));
            lstInfoRegistro.Add(new Informix.ElementoQuery("IPCliente", InfoCliente.IPCliente));

            // IdTransaccion is only sent when positive, so 0 or a negative value leaves the column
            // out of the row.
            if (RegistroBDD.IdTransaccion > 0)
                lstInfoRegistro.Add(new Informix.ElementoQuery("IdTransaccion", RegistroBDD.IdTransaccion));
            lstInfoRegistro.Add(new Informix.ElementoQuery("FechaInicio", RegistroBDD.FechaInicio, true));
            lstInfoRegistro.Add(new Informix.ElementoQuery("FechaFin", RegistroBDD.FechaFin, true));
            lstInfoRegistro.Add(new Informix.ElementoQuery("TipoSentencia", RegistroBDD.TipoSentencia));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Entidad", RegistroBDD.EntidadSentencia));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Registros", RegistroBDD.Registros));
            lstInfoRegistro.Add(new Informix.ElementoQuery("Resultado", RegistroBDD.Resultado));
            // Single quotes are doubled for use inside a quoted SQL literal, so it's becomes
            // it''s. A null Sentencia throws NullReferenceException.
            lstInfoRegistro.Add(new Informix.ElementoQuery("Consulta", RegistroBDD.Sentencia.Replace("'", "''")));

            // The error columns are only added when HayError is set.
            if (RegistroBDD.HayError)
            {
                lstInfoRegistro.Add(new Informix.ElementoQuery("CodigoError", RegistroBDD.CodigoError));
                lstInfoRegistro.Add(new Informix.ElementoQuery("MensajeError", RegistroBDD.MensajeError));
            }

            return lstInfoRegistro;
        }

        /// <summary>
        /// Prepara la consulta SQL con la información de la peticion para SqlServer.
        /// </summary>
        /// <returns>Lista de ElementoQuerie con la informacion de la peticion.</returns>
        private List<ElementoQueryBase> PreparaBD_SqlServer()
        {
            // This uses the same columns, order and rules as PreparaBD_Informix, built with the
            // SQL Server element type. A change to one list must be made in both.
            List<ElementoQueryBase> lstInfoRegistro = new List<ElementoQueryBase>();

            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Aplicacion", Aplicacion));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Version", Version));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Servidor", NombreServidor));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("BDD", NombreBDD));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Cliente", InfoCliente.Cliente));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("IPCliente", InfoCliente.IPCliente));

            if (RegistroBDD.IdTransaccion > 0)
                lstInfoRegistro.Add(new SQLServer.ElementoQuery("IdTransaccion", RegistroBDD.IdTransaccion));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("FechaInicio", RegistroBDD.FechaInicio, true));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("FechaFin", RegistroBDD.FechaFin, true));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("TipoSentencia", RegistroBDD.TipoSentencia));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Entidad", RegistroBDD.EntidadSentencia));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Registros", RegistroBDD.Registros));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Resultado", RegistroBDD.Resultado));
            lstInfoRegistro.Add(new SQLServer.ElementoQuery("Consulta", RegistroBDD.Sentencia.Replace("'", "''")));

            if (RegistroBDD.HayError)
            {
                lstInfoRegistro.Add(new SQLServer.ElementoQuery("CodigoError", RegistroBDD.CodigoError));
                lstInfoRegistro.Add(new SQLServer.ElementoQuery("MensajeError", RegistroBDD.MensajeError));
            }

            return lstInfoRegistro;
        }

        /// <summary>
        /// Prepara los datos del registro en un string para guardar en el fichero,
        /// separados por |.
        /// </summary>
        /// <returns>String que contiene el registro a grabar en el log.</returns>
        private string PreparaFichero()
        {
            string strInfoRegistro = string.Empty;
            // The timestamp is yyyyMMddHHmmss followed by hundredths of a second. Millisecond / 10
            // truncates to 0–99, so 14:05:09.457 ends in "14050945".
            string strFecha = "{0:yyyy}{0:MM}{0:dd}{0:HH}{0:mm}{0:ss}{1:00}";
            /*
                IdFichero|Aplicacion|Version|Servidor|BDD|Cliente|Ip Cliente|
                IdTransaccion|Fecha Inicio|Fecha Fin|
                TipoSentencia|Entidad(Tabla)|Registros|Resultado|
                Consulta|ParametrosSentencia|
                CodigoError|MensajeError|
             */

            strInfoRegistro = (ObtenerIdFichero() + "|");
            // The first field is the file name chosen by ObtenerIdFichero, which also sets
            // IdFichero for RutaLog.
            strInfoRegistro += Aplicacion + "|";
            strInfoRegistro += Version + "|";
            strInfoRegistro += NombreServidor + "|";
            strInfoRegistro += NombreBDD + "|";
            strInfoRegistro += InfoCliente.Cliente + "|";
            strInfoRegistro += InfoCliente.IPCliente + "|";
            // Unlike the database rows, IdTransaccion is always written here, including 0.
            strInfoRegistro +=
                RegistroBDD.IdTransaccion + "|";
            strInfoRegistro +=
                string.Format(strFecha, RegistroBDD.FechaInicio, RegistroBDD.FechaInicio.Millisecond / 10) + "|";
            strInfoRegistro +=
                string.Format(strFecha, RegistroBDD.FechaFin, RegistroBDD.FechaFin.Millisecond / 10) + "|";
            strInfoRegistro += RegistroBDD.TipoSentencia + "|";
            strInfoRegistro += RegistroBDD.EntidadSentencia + "|";
            strInfoRegistro += RegistroBDD.Registros + "|";
            strInfoRegistro += RegistroBDD.Resultado + "|";
            strInfoRegistro += RegistroBDD.Sentencia + "|";
            // An empty ParametrosSentencia is written as an empty field with its separator, so such
            // lines keep the layout above.
            strInfoRegistro +=
                (string.IsNullOrEmpty(RegistroBDD.ParametrosSentencia) ? string.Empty : RegistroBDD.ParametrosSentencia) + "|";
            // The error fields are written even when there is no error; null values become empty
            // text.
            strInfoRegistro +=
                RegistroBDD.CodigoError + "|";
            strInfoRegistro +=
                RegistroBDD.MensajeError + "|";
            // Each record ends with Environment.NewLine, giving one line per operation.
            strInfoRegistro += Environment.NewLine;

            return strInfoRegistro;
        }

        /// <summary>
        /// Según el tamaño máximo del fichero y el tamaño actual obtiene el nombre del fichero log actual. En caso
        /// de que no exista o se pase del tamaño máximo creará uno nuevo hasta un máximo de 99 ficheros.
        /// </summary>
        /// <returns>El nombre del fichero log seleccionado.</returns>
        private string ObtenerIdFichero()
        {
            string strFiltroLog = string.Empty;     // Formato de nombre de fichero LOPD_Aplicacion_Fecha(6)_Numero(00-98).LOG
            string strFicheroLog;
            FileStream strLog;

            // Suffixes 00 to 98 are tried in order, stopping at the first file that is missing or
            // below the size limit. If all 99 are at or over the limit, the loop ends on 98 and
            // that file keeps growing.
            for (int i = 0; i < 99; i++)
            {
                strFiltroLog = "LOPD";
                strFiltroLog += "_" + Aplicacion;
                // DateTime.Now is local time, so numbering restarts at 00 each local day. For
                // example, i = 3 gives the suffix "_03.LOG".
                strFiltroLog += "_" + DateTime.Now.ToString("yyMMdd");
                strFiltroLog += "_" + string.Format("{0:00}", i) + ".LOG";
                strFicheroLog = RutaFichero + strFiltroLog;
                if (File.Exists(strFicheroLog))
                {
                    // Si existe el fichero y no supera el tamaño devolvemos el fichero
                    strLog = File.Open(strFicheroLog, FileMode.Open, FileAccess.Read);
                    // The size is checked before writing, so a file can end one record past the
                    // limit. A limit of 0 or less treats every existing file as full.
                    if (strLog.Length < TamanhoMaxFichero)
                    {
                        strLog.Close();
                        break;
                    }
                    else
                        strLog.Close();
                }
                else
                {
                    // Si no existe el fichero, devolvemos el nombre del fichero por defecto.
                    break;
                }
            }

            // Only the file name is stored here; RutaLog prepends the directory.
            IdFichero = strFiltroLog;
            return IdFichero;
        }
    }
}

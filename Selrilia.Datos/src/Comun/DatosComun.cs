/*
 * Opens the data layer's database link, shares it, and keeps the stored schema version. The first
 * instance creates a static EnlaceBDD from appSettings and connects it. The connection string gets
 * the DLL directory and the deciphered key filled in. Later instances reuse that link and
 * reconnect it only when it reports Closed. After connecting, the constructor reads the Version
 * column of the Configuracion table once and caches it in the static Version, which
 * GuardarConfiguracion refreshes when it inserts a new row. ObtenerVersionBDDExterna runs the same
 * query through a separate per-instance link built from a connection string the caller supplies.
 */
#region Importaciones
using System;
using System.Reflection;
using System.Configuration;
using System.Collections.Generic;
using System.Data.Common;

using AD.Clases;
using AD.Clases.Access;
using AD;

using Excepciones;
using Selrilia.Datos.Comun;
using Env = System.Environment;
using System.IO;
using Selrilia.Clases.Util.Seguridad.Rijndael;
#endregion

namespace Selrilia.Datos.Comun
{
    /// <summary>
    /// Comun para toda la capa de datos
    /// </summary> 
    public class DatosComun : IDisposable
    {
        #region Propiedades
        /// <summary>
        /// Static, so one link is shared by every instance in the process; ConectarBD creates it
        /// only while it is null and otherwise reuses it.
        /// </summary>
        public static EnlaceBDD ConnBDD
        {
            get;
            set;
        }

        /// <summary>
        /// Process-wide cache of the database version; while it is null or empty, each new instance
        /// queries the table again.
        /// </summary>
        public static string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Per-instance link to another database, set by the ConectarBD overload that takes a
        /// connection string; building it does not touch the shared ConnBDD.
        /// </summary>
        private EnlaceBDD EnlaceAux
        {
            get;
            set;
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor
        /// </summary>
        public DatosComun()
        {
            // Conectar a la bdd
            ConectarBD();
            // The version query runs through ConnBDD, so it must come after ConectarBD; once a
            // non-empty value is cached, later instances skip the query.
            if (string.IsNullOrEmpty(Version))
            {
                Version = ObtenerVersionBDD();
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Conectar a base de datos
        /// </summary>
        private void ConectarBD()
        {
            string strADOProvider = null;
            string strConexionBD = null;
            string strClaveBD = null;

            try
            {
                //  Obtenemos el directorio de la DLL en ejecución                
                string dirDLL = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                // CodeBase is a URI, so GetDirectoryName leaves a "file:\" prefix (Windows) or a
                // "file:" prefix (Linux) that must be removed before the path goes into the
                // connection string.
                dirDLL = dirDLL.Replace(@"file:\", "").Replace("file:", "");

                // Configuracion                
                strADOProvider = ConfigurationManager.AppSettings[IConfig.PROVEEDOR].ToString();
                // The configured string is a format pattern: in the string.Format call below, {0}
                // receives the assembly directory and {1} the deciphered key.
                strConexionBD = ConfigurationManager.AppSettings[IConfig.CADENA_CONEXION].ToString();
                // The key setting is held ciphered in the config file and is deciphered here
                // before it goes into the connection string.
                strClaveBD = Rijndael.Descifrar(ConfigurationManager.AppSettings[IConfig.CLAVE_BDD].ToString(), "BDD");

                // Reemplazamos el texto por la ruta donde se encuentra ejecutandose la aplicacion
                strConexionBD = string.Format(strConexionBD, dirDLL, strClaveBD);

                // Crea un objeto encargado das conexiones a la BD y la conexion establecida desde la BD
                if (ConnBDD == null)
                {
                    // Only the call that finds ConnBDD null builds the link and registers StrComp,
                    // so the function is not registered again by every instance.
                    ConnBDD = new EnlaceBDD(strADOProvider, strConexionBD, EnlaceBDD.TipoBD.ACCESS);
                    // Las funciones de Access que usa la SQL dada (StrComp) se dan a SQLite.
                    Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(StrComp));
                }

                // Conectar a la BDD si no lo está ya
                if (ConnBDD.Estado == System.Data.ConnectionState.Closed)
                {
                    // A link that exists but is closed, for example after DesconectarBD, is
                    // reopened here; a link in any other state is left as it is.
                    ConnBDD.Conectar();
                }
            }
            catch (ConfigurationException expConfigIncorrecta)
            {
                // Configuration and database failures are rethrown as DatosExcepcion, carrying the
                // method name and the original message.
                throw new DatosExcepcion("ConectarBD():" + expConfigIncorrecta.Message);
            }
            catch (BDExcepcion expBDD)
            {
                throw new DatosExcepcion("ConectarBD():" + expBDD.Message);
            }
        }

        /// <summary>
        /// Connects to a database the caller chooses: the connection string is used as given, with
        /// no directory or key substituted, and only the provider comes from appSettings. Each call
        /// builds a fresh EnlaceBDD into EnlaceAux.
        /// </summary>
        private void ConectarBD(string _cadenaConexion)
        {
            string strADOProvider = null;

            try
            {
                // Configuracion
                strADOProvider = ConfigurationManager.AppSettings[IConfig.PROVEEDOR].ToString();

                EnlaceAux = new EnlaceBDD(strADOProvider, _cadenaConexion, EnlaceBDD.TipoBD.ACCESS);

                EnlaceAux.Conectar();


            }
            catch (ConfigurationException expConfigIncorrecta)
            {
                throw new DatosExcepcion("ConectarBDAux():" + expConfigIncorrecta.Message);
            }
            catch (BDExcepcion expBDD)
            {
                throw new DatosExcepcion("ConectarBDAux():" + expBDD.Message);
            }
        }

        /// <summary>
        /// Does nothing, so disposing an instance leaves the shared ConnBDD open; DesconectarBD is
        /// the call that closes it.
        /// </summary>
        public void Dispose()
        {            
        }

        /// <summary>
        /// Obtiene la version de la base de datos
        /// </summary>
        private string ObtenerVersionBDD()
        {
            String strVersion = null;
            List<ElementoQueryBase> lstElementosSelect;
            List<OrdenQueryBase> lstOrden;
            DbDataReader dr;

            try
            {
                lstElementosSelect = new List<ElementoQueryBase>();
                lstElementosSelect.Add(new ElementoQuery("Version"));
                
                lstOrden = new List<OrdenQueryBase>();
                // Rows are sorted on Fecha with OrdenQuery's false flag, and only the first row
                // read is kept. Each save through GuardarConfiguracion adds one dated row, so this
                // sort decides which saved version is returned.
                lstOrden.Add(new OrdenQuery("Fecha", false));


                // Selects Version from Configuracion with no filter (the null argument), through
                // the shared link the constructor opened.
                dr = ConnBDD.Select(ITablas.CONFIGURACION, lstElementosSelect, null, lstOrden);

                // An empty table leaves strVersion null; the constructor caches that null, so the
                // next instance queries again.
                if (dr.Read())
                {
                    strVersion = dr.GetString(dr.GetOrdinal("Version"));
                }                
                dr.Close();

                return strVersion;
            }
            catch (ArgumentOutOfRangeException expAOORE)
            {
                // Each failure is wrapped with the method name, e.g. "ObtenerVersionBDD:" followed
                // by the original message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expAOORE.Message, expAOORE);
            }
            catch (InvalidCastException expICE)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expICE.Message, expICE);
            }
            catch (DatosExcepcion expDB)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expDB.Message);
            }
            catch (BDExcepcion expBDD)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + expBDD.Message, expBDD);
            }
        }

        /// <summary>
        /// Reads the version of another database the same way ObtenerVersionBDD does, but through
        /// EnlaceAux; the result is only returned and does not change the static Version.
        /// </summary>
        public string ObtenerVersionBDDExterna(string _cadenaConexion)
        {
            String strVersion = null;
            List<ElementoQueryBase> lstElementosSelect;
            List<OrdenQueryBase> lstOrden;
            DbDataReader dr;

            try
            {
                lstElementosSelect = new List<ElementoQueryBase>();
                lstElementosSelect.Add(new ElementoQuery("Version"));

                lstOrden = new List<OrdenQueryBase>();
                lstOrden.Add(new OrdenQuery("Fecha", false));

                // Connecting inside the try lets connection errors reach the catches below: they
                // leave ConectarBD with the "ConectarBDAux():" prefix, and the DatosExcepcion
                // catch adds this method's name in front of it.
                ConectarBD(_cadenaConexion);

                dr = EnlaceAux.Select(ITablas.CONFIGURACION, lstElementosSelect, null, lstOrden);

                if (dr.Read())
                {
                    strVersion = dr.GetString(dr.GetOrdinal("Version"));
                }
                dr.Close();

                return strVersion;
            }
            catch (ArgumentOutOfRangeException expAOORE)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expAOORE.Message, expAOORE);
            }
            catch (InvalidCastException expICE)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expICE.Message, expICE);
            }
            catch (DatosExcepcion expDB)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expDB.Message);
            }
            catch (BDExcepcion expBDD)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + expBDD.Message, expBDD);
            }
        }

        /// <summary>
        /// Records a new version as a new row stamped with the local current time in Fecha, so
        /// earlier rows stay in the table. The static Version changes only after the insert
        /// returns, so a failed insert leaves the cache as it was.
        /// </summary>
        public void GuardarConfiguracion(string _version)
        {
            List<ElementoQueryBase> lstElementosInsertar = new List<ElementoQueryBase>();


            try
            {
                lstElementosInsertar = new List<ElementoQueryBase>();
                lstElementosInsertar.Add(new ElementoQuery("Version", _version));
                lstElementosInsertar.Add(new ElementoQuery("Fecha", DateTime.Now));

                ConnBDD.Insert(ITablas.CONFIGURACION, lstElementosInsertar);

                Version = _version;

            }                
            catch (BDExcepcion expBDD)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expBDD.Message, expBDD);
            }
            catch (ArgumentOutOfRangeException expAOORE)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expAOORE.Message, expAOORE);
            }
            catch (InvalidCastException expICE)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + expICE.Message, expICE);
            }
           
        }

        /// <summary>
        /// Closes the link for every instance, since ConnBDD is static; the object itself is kept,
        /// so a later constructor can reconnect it through ConectarBD.
        /// </summary>
        public void DesconectarBD()
        {
            if (ConnBDD != null)
            {
                ConnBDD.Desconectar();
            }
        }
        #endregion                
    }
}

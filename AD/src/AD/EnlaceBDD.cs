using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Configuration;
using AD.Clases;
using AD.Clases.LOPD;
using Excepciones;


namespace AD
{
    /// <summary>
    /// Proporciona los medios necesarios para acceder a un origen de datos.
    /// </summary>
    public sealed class EnlaceBDD
    {
        #region Declaracion de constantes Privadas

            /// <summary>
            /// Table name used in the INSERT that writes each audit record when records are stored
            /// in a database.
            /// </summary>
            private const string EntidadLOPD = "LOPD";
        #endregion


        #region Declaracion de variables Privadas

            /// <summary>
            /// Provider invariant name and connection string for the data database. CrearComando
            /// reads the provider name again each time it builds a command.
            /// </summary>
            private string CadenaProveedor { get; set; }
            private string CadenaConexion { get; set; }
            /// <summary>
            /// Provider and connection string for the audit database. Set only by the constructor
            /// that stores audit records in a database.
            /// </summary>
            private string CadenaProveedor_LOPD { get; set; }
            private string CadenaConexion_LOPD { get; set; }
            /// <summary>
            /// Chooses the row-limit keyword in SelectTop: FIRST for Informix, TOP for the others.
            /// </summary>
            private EnlaceBDD.TipoBD TipoBDD { get; set; }
            /// <summary>
            /// Chooses where GuardarRegistroLOPD writes each record. Each constructor fixes it, and
            /// nothing shown changes it afterwards.
            /// </summary>
            private EnlaceBDD.RegistrarLOPD TipoRegistroLOPD { get; set; }
            /// <summary>
            /// Builds and writes the audit records. It stays null when the mode is NO_REGISTRAR,
            /// which never reads it.
            /// </summary>
            private AD.Clases.LOPD.LOPD DatosLOPD { get; set; }
            private string DirectorioFicheroLOPD { get; set; }
            private DbConnection ConexionBD { get; set; }
            /// <summary>
            /// Lets callers read or replace the data connection. A connection set here is what the
            /// next command uses and what Desconectar closes.
            /// </summary>
            public DbConnection ConexionBDPublica 
            {
                set { ConexionBD = value; }
                get { return ConexionBD;}
            }
            /// <summary>
            /// Opened and closed around each audit record that is written to the database.
            /// </summary>
            private DbConnection ConexionBD_LOPD { get; set; }//Si se usa el almacenamiento en una BDD distinta a la de datos
            private DbCommand ComandoBD { get; set; }
            private DbCommand ComandoBD_LOPD { get; set; }
            /// <summary>
            /// Current transaction. Every command built while it is non-null is attached to it.
            /// </summary>
            private DbTransaction TransaccionBD { get; set; }
            /// <summary>
            /// Static, so it is shared by every EnlaceBDD in the process. Each constructor, each
            /// connection and each command build overwrites it with the provider of the instance
            /// doing the work.
            /// </summary>
            internal static DbProviderFactory FactoriaBD { get; set; }
            /// <summary>
            /// Static like FactoriaBD, so each audit connection first takes its own instance's
            /// provider again.
            /// </summary>
            internal static DbProviderFactory FactoriaBD_LOPD { get; set; }
            /// <summary>
            /// Audit record for the open transaction. Statements run inside that transaction copy
            /// its IdTransaccion.
            /// </summary>
            private DatosRegistro RegistroTransaccion { get; set; }
            /// <summary>
            /// Audit record for the most recent statement. It is replaced at the start of every
            /// execution.
            /// </summary>
            private DatosRegistro RegistroSentencia { get; set; }

        #endregion

        #region Declaracion de variables Publicas
            
            /// <summary>
            /// Información de registro de la transacción.
            /// </summary>
            public DatosRegistro DatosTransaccion
            {
                // Throws until the transaction record exists and reports Finalizado. Callers
                // cannot read a half-built record.
                get
                {
                    // A null record means ComenzarTransaccion has not been called on this
                    // instance.
                    if (RegistroTransaccion == null)
                        throw new BDExcepcion("Transacción no finalizada, datos de registro incompletos.");
                    else if (!RegistroTransaccion.Finalizado)
                        throw new BDExcepcion("Transacción no finalizada, datos de registro incompletos.");
                    else
                        return RegistroTransaccion;
                }
            }

            /// <summary>
            /// Información de registro de la última consulta.
            /// </summary>
            public DatosRegistro DatosSentencia
            {
                // Same rule as DatosTransaccion, applied to the most recent statement.
                get
                {
                    // Null until the first statement runs on this instance.
                    if (RegistroSentencia == null)
                        throw new BDExcepcion("Sentencia no finalizada, datos de registro incompletos.");
                    else if(!RegistroSentencia.Finalizado)
                        throw new BDExcepcion("Sentencia no finalizada, datos de registro incompletos.");
                    else
                        return RegistroSentencia;
                }
            }

            /// <summary>
            /// Estado de la conexión a la base de datos.
            /// </summary>
            public System.Data.ConnectionState Estado 
            {
                // Returns Closed when no connection exists yet or after Desconectar, so callers
                // never need to test for null.
                get 
                {
                    // Once the connection object exists, the provider's own state is returned
                    // unchanged.
                    if (ConexionBD != null)
                        return ConexionBD.State;
                    else
                        return System.Data.ConnectionState.Closed;
                }
            }
        #endregion


        #region Declaracion de enumeradores Publicos

            /// <summary>
            /// Define los tipos de base de datos posibles.
            /// </summary>
            public enum TipoBD
            {
                /// <summary>
                /// The member order fixes the underlying values, so reordering would change any
                /// stored or compared numbers.
                /// </summary>
                ACCESS,
                INFORMIX,
                SQLSERVER
            }

            /// <summary>
            /// Tipo de información de registro.
            /// </summary>
            public enum RegistrarLOPD
            {
                /// <summary>
                /// NO se guardará la información en la LOPD.
                /// </summary>
                NO_REGISTRAR,
                /// <summary>
                /// Se guardará la información de la LOPD en la base de datos.
                /// </summary>
                REGISTRAR_BDD,
                /// <summary>
                /// Se guardará la información de la LOPD en un fichero.
                /// </summary>
                REGISTRAR_FICHERO
            }
        #endregion

        #region Constructores

            /// <summary>
            /// Constructor sin LOPD.
            /// </summary>
            /// <param name="_cadenaProveedor">Proveedor.</param>
            /// <param name="_cadenaConexion">Cadena de conexión.</param>
            public EnlaceBDD(string _cadenaProveedor, string _cadenaConexion, TipoBD _TipoBDD)
            {
                // Must be set before Configurar, because later SELECT TOP building reads it.
                TipoBDD = _TipoBDD;
                // Without an audit mode, GuardarRegistroLOPD matches no case and writes nothing.
                TipoRegistroLOPD = EnlaceBDD.RegistrarLOPD.NO_REGISTRAR;
                // Resolves the provider factory now, so a bad provider name fails in the
                // constructor instead of on the first query.
                Configurar(_cadenaProveedor, _cadenaConexion);
            }

            /// <summary>
            /// Constructor con registro LOPD en fichero.
            /// </summary>
            /// <param name="_cadenaProveedor">Proveedor.</param>
            /// <param name="_cadenaConexion">Cadena de conexión.</param>
            /// <param name="_rutaFicherosLOPD">Directorio donde se guardan los ficheros LOPD.</param>
            public EnlaceBDD(string _cadenaProveedor, string _cadenaConexion, TipoBD _TipoBDD, string _rutaFicherosLOPD)
            {
                // File-audit mode. No audit connection is configured, so Conectar_LOPD is never
                // reached.
                TipoBDD = _TipoBDD;
                // Makes every transaction and statement call DatosLOPD.RegistrarFichero.
                TipoRegistroLOPD = EnlaceBDD.RegistrarLOPD.REGISTRAR_FICHERO;
                // Kept for reference. The directory actually used is the one passed to Inicializar
                // below.
                DirectorioFicheroLOPD = _rutaFicherosLOPD;
                // Read from the application config. If the key is absent, the value is null and
                // Inicializar receives null.
                string stTamanhoMaxLineas = ConfigurationManager.AppSettings["LOPD_TAMANHO_MAX_FICHERO"];
                // Static initialisation, so it affects every instance. It must run before
                // DatosLOPD is created below.
                AD.Clases.LOPD.LOPD.Inicializar("LOPD_APLICACION","LOPD_VERSION","LOPD_BDD",_rutaFicherosLOPD,stTamanhoMaxLineas);
                // Created after Inicializar so the instance sees the initialised settings.
                DatosLOPD = new AD.Clases.LOPD.LOPD();
                // Runs last, so a provider error is raised after the audit settings are already
                // initialised.
                Configurar(_cadenaProveedor, _cadenaConexion);
            }

            /// <summary>
            /// Constructor con registro LOPD en BDD.
            /// </summary>
            /// <param name="_cadenaProveedor">Proveedor.</param>
            /// <param name="_cadenaConexion">Cadena de conexión.</param>
            /// <param name="_cadenaConexionLOPD">Cadena de conexión a la BDD donde se guardarán los datos de la LOPD.</param>
            public EnlaceBDD(string _cadenaProveedor, string _cadenaConexion, string _cadenaConexionLOPD, TipoBD _TipoBDD)
            {
                // Database-audit mode. The audit rows go through a second connection, separate
                // from the data connection.
                TipoBDD = _TipoBDD;
                TipoRegistroLOPD = EnlaceBDD.RegistrarLOPD.REGISTRAR_BDD;
                // Receives the database type, which it can use to shape the audit records for that
                // engine.
                AD.Clases.LOPD.LOPD.Inicializar(_TipoBDD,"LOPD_APLICACION", "LOPD_VERSION", "LOPD_BDD");
                // The data factory is configured before the audit factory. Both calls write a
                // static factory.
                Configurar(_cadenaProveedor, _cadenaConexion);
                // The audit database is opened with the same provider as the data database, and
                // only the connection string differs.
                Configurar_LOPD(_cadenaProveedor, _cadenaConexionLOPD);
                // Created last. If either Configurar call throws, no audit object is allocated.
                DatosLOPD = new AD.Clases.LOPD.LOPD();
            }

        #endregion

        #region Destructores

            /// <summary>
            /// Liberaliza todos los recursos.
            /// </summary>
            public void Dispose()
            {
                // Liberaliza la conexión
                if (ConexionBD != null)
                    ConexionBD.Dispose();

                // Liberaliza el comando
                if (ComandoBD != null)
                    ComandoBD.Dispose();

                // Liberaliza la transacción
                if (TransaccionBD != null)
                    TransaccionBD.Dispose();

                // Liberaliza el registro de la transacción
                if (RegistroTransaccion != null)
                    RegistroTransaccion.Dispose();

                // Liberaliza el registro de la consulta
                if (RegistroSentencia != null)
                    RegistroSentencia.Dispose();

                // Liberaliza los datos de la LOPD
                if (DatosLOPD != null)
                    DatosLOPD.Dispose();

                // The class has no finalizer, so this call only tells the runtime that nothing is
                // left for it to finalise.
                GC.SuppressFinalize(this);
            }

        #endregion

        #region Metodos Privados

            /// <summary>
            /// Configura los datos de la conexión a la base de datos.
            /// </summary>
            /// <param name="_cadenaProveedor">Proveedor.</param>
            /// <param name="_cadenaConexion">Cadena de conexión.</param>
            private void Configurar(string _cadenaProveedor, string _cadenaConexion)
            {
                // Only null-argument and configuration errors are translated here. Any other
                // exception from GetFactory reaches the caller unchanged.
                try
                {
                    // Stored before GetFactory, so the name is kept even if resolving the factory
                    // throws.
                    CadenaProveedor = _cadenaProveedor;
                    CadenaConexion = _cadenaConexion;
                    // An unknown provider invariant name surfaces as ConfigurationException and is
                    // reported by the second catch.
                    FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor);
                }
                catch (ArgumentNullException ex)
                {
                    // A null provider name arrives here as ArgumentNullException.
                    throw new BDExcepcion("Error al acceder a los parámetros de configuración de la BDD.", ex);
                }
                catch (ConfigurationException ex)
                {
                    // Raised when the provider is not registered in the machine or application
                    // configuration.
                    throw new BDExcepcion("Error al configurar la capa de acceso a datos.", ex);
                }
            }

            /// <summary>
            /// Configura los datos de la conexión a la base de datos LOPD.
            /// </summary>
            /// <param name="_cadenaProveedor">Proveedor.</param>
            /// <param name="_cadenaConexion">Cadena de conexión.</param>
            private void Configurar_LOPD(string _cadenaProveedor, string _cadenaConexion)
            {
                // Same contract as Configurar, applied to the audit database.
                try
                {
                    // Stored before the factory lookup, as in Configurar.
                    CadenaProveedor_LOPD = _cadenaProveedor;
                    CadenaConexion_LOPD = _cadenaConexion;
                    // Writes the static audit factory that all instances share.
                    FactoriaBD_LOPD = DbProviderFactories.GetFactory(CadenaProveedor_LOPD);
                }
                catch (ArgumentNullException ex)
                {
                    // A null provider name arrives here as ArgumentNullException.
                    throw new BDExcepcion("Error al acceder a los parámetros de configuración de la BDD en la LOPD.", ex);
                }
                catch (ConfigurationException ex)
                {
                    // Raised when the audit provider is not registered.
                    throw new BDExcepcion("Error al configurar la capa de acceso a datos.", ex);
                }
            }

            /// <summary>
            /// Inicia la conexión con la base de datos.
            /// </summary>
            public void Conectar()
            {
                // Every failure, including unexpected ones, leaves this method as BDExcepcion.
                try
                {
                    // With no previous connection, nothing is checked and a new one is created.
                    if (ConexionBD != null)
                    {
                        // ... Si la conexión ya está abierta, produce una excepción
                        if (!ConexionBD.State.Equals(ConnectionState.Closed))
                            throw new BDExcepcion("Error, la conexión ya se encuentra abierta.");
                    }
                    // Creamos la conexión y la abrimos
                    FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor);
                    ConexionBD = FactoriaBD.CreateConnection();
                    // The connection string must be assigned before Open. Changing it on an open
                    // connection is not allowed.
                    ConexionBD.ConnectionString = CadenaConexion;
                    // Opened here, so later commands always find an open connection. Callers must
                    // pair this with Desconectar.
                    ConexionBD.Open();
                }
                catch (DataException ex)
                {
                    // Provider data errors are wrapped with a fixed message.
                    throw new BDExcepcion("Error al conectarse a la base de datos.", ex);
                }
                catch (BDExcepcion ex)
                {
                    // The "already open" error thrown above is wrapped again, so the caller sees
                    // it as the inner exception.
                    throw new BDExcepcion("Error al conectarse a la base de datos.", ex);
                }
                catch(Exception ex)
                {
                    // The provider's message is appended so connection failures such as a wrong
                    // server name remain visible.
                    throw new BDExcepcion("Error inesperado al conectarse a la base de datos:" + ex.Message, ex);
                }
            }

            /// <summary>
            /// Inicia la conexión con la base de datos de la LOPD.
            /// </summary>
            private void Conectar_LOPD()
            {
                // Unlike Conectar, there is no catch-all. Other exceptions, including a
                // DbException from Open, reach GuardarRegistroLOPD unwrapped.
                try
                {
                    // The previous audit connection is only closed, never disposed. It is replaced
                    // here when it is Closed.
                    if (ConexionBD_LOPD != null)
                    {
                        // ... Si la conexión ya está abierta, produce una excepción
                        if (!ConexionBD_LOPD.State.Equals(ConnectionState.Closed))
                            throw new BDExcepcion("Error, la conexión de la LOPD ya se encuentra abierta.");
                    }
                    // Creamos la conexión y la abrimos
                    FactoriaBD_LOPD = DbProviderFactories.GetFactory(CadenaProveedor_LOPD);
                    ConexionBD_LOPD = FactoriaBD_LOPD.CreateConnection();
                    // Uses the audit connection string given to the third constructor.
                    ConexionBD_LOPD.ConnectionString = CadenaConexion_LOPD;
                    // Opened once per audit record. GuardarRegistroLOPD closes it right after the
                    // insert.
                    ConexionBD_LOPD.Open();
                }
                catch (DataException ex)
                {
                    // DataException from the provider is wrapped.
                    throw new BDExcepcion("Error al conectarse a la base de datos de la LOPD.", ex);
                }
                catch (BDExcepcion ex)
                {
                    // Wraps the "already open" error. An audit connection left open by an earlier
                    // failure makes every later record fail here.
                    throw new BDExcepcion("Error al conectarse a la base de datos.", ex);
                }
            }

            /// <summary>
            /// Terminar la conexión en la base de datos.
            /// </summary>
            public void Desconectar()
            {
                // Calling this with no connection does nothing and does not throw.
                try
                {
                    // A null connection means Conectar was never called or Desconectar already
                    // ran.
                    if (ConexionBD != null)
                    {
                        // ... Si la conexión no está abierta ni rota, produce una excepción
                        if (!ConexionBD.State.Equals(ConnectionState.Open) && !ConexionBD.State.Equals(ConnectionState.Broken))
                            throw new BDExcepcion("Error, la conexión no se puede desconectar porque se encuentra haciendo una operación");

                        // Close, then Dispose, then null. The null lets Conectar pass its check
                        // and build a fresh connection.
                        ConexionBD.Close();
                        // Disposing releases the provider's resources. The object cannot be
                        // reopened afterwards.
                        ConexionBD.Dispose();
                        // After this, Estado reports Closed and ConexionBDPublica returns null.
                        ConexionBD = null;
                    }
                }
                catch (DbException ex)
                {
                    // Provider errors during Close are wrapped.
                    throw new BDExcepcion("Error al desconectar la base de datos.", ex);
                }
                catch (BDExcepcion ex)
                {
                    // Wraps the not-open error thrown above, for example when the connection is
                    // still Connecting or Executing.
                    throw new BDExcepcion("Error al desconectar la base de datos.", ex);
                }

            }

            /// <summary>
            /// Terminar la conexión en la base de datos de la LOPD.
            /// </summary>
            public void Desconectar_LOPD()
            {
                // Public, but in the code shown it is called only after an audit insert.
                try
                {
                    // Requires the audit connection to be Open or Broken.
                    if (ConexionBD_LOPD != null)
                    {
                        // ... Si la conexión no está abierta ni rota, produce una excepción
                        if (!ConexionBD_LOPD.State.Equals(ConnectionState.Open) && !ConexionBD_LOPD.State.Equals(ConnectionState.Broken))
                            throw new BDExcepcion("Error, la conexión no se puede desconectar porque se encuentra haciendo una operación de registro de LOPD.");

                        // The object is kept. Conectar_LOPD replaces it on the next record because
                        // its state is now Closed.
                        ConexionBD_LOPD.Close();
                    }
                }
                catch (DbException ex)
                {
                    // Provider errors during Close are wrapped.
                    throw new BDExcepcion("Error al desconectar la base de datos de LOPD.", ex);
                }
                catch (BDExcepcion ex)
                {
                    // Wraps the not-open error thrown above.
                    throw new BDExcepcion("Error al desconectar la base de datos.", ex);
                }
            }
        #endregion

        #region Metodos Publicos

            /// <summary>
            /// Comienza la transacción de la conexion abierta.
            /// </summary>
            public void ComenzarTransaccion()
            {
                // ... Si la transacción ya está abierta, produce una excepción
                if (TransaccionBD != null)
                {
                    // Commit and Rollback detach the transaction, leaving Connection null. A
                    // finished transaction therefore does not block a new one.
                    if (TransaccionBD.Connection != null)
                        throw new BDExcepcion("Error, la transacción ya está abierta.");
                }

                // Guarda los datos de registro de la transacción
                RegistroTransaccion = new DatosRegistro(DateTime.Now);
                // Requires Conectar to have run first. With no connection this throws before
                // anything is logged.
                TransaccionBD = ConexionBD.BeginTransaction(); // Comienza la transacción
                // The transaction is identified by its object hash code. That number is unique
                // only while the object is alive, and only very likely even then.
                RegistroTransaccion.IdTransaccion = TransaccionBD.GetHashCode();
                // Fixed text stored as the statement for every transaction record.
                RegistroTransaccion.Sentencia = "TRANSACCIÓN ";
                // Entity label for the log. For example, a hash of 1234 gives "TRANS(1234)".
                RegistroTransaccion.EntidadSentencia = "TRANS(" + RegistroTransaccion.IdTransaccion + ")";
                // The start time is taken before BeginTransaction, so the recorded span includes
                // opening the transaction.
                RegistroTransaccion.FechaFin = DateTime.Now;

                // Logged straight after the transaction opens, so the audit trail marks the start
                // even if no statement follows.
                RegistroTransaccion.Resultado = "Begin";
                // In database-audit mode this runs on the separate audit connection. The Begin
                // record is written whether or not the transaction later commits.
                GuardarRegistroLOPD(RegistroTransaccion);
            }

            /// <summary>
            /// Cancela la transacción actual.
            /// </summary>
            public void CancelarTransaccion()
            {
                // ... Si no existe la transacción, produce una excepción
                if (TransaccionBD == null)
                    throw new BDExcepcion("Error, se ha intentado cancelar una transacción que no está abierta.");

                // Undoes every command attached to this transaction.
                TransaccionBD.Rollback();
                // Cleared after Dispose, so later statements are neither attached to it nor
                // logged with its IdTransaccion.
                TransaccionBD.Dispose(); 
                TransaccionBD = null;

                // Guarda los datos de registro de la transacción
                RegistroTransaccion.FechaFin = DateTime.Now;
                // The same record object is reused, so the Begin and Rollback entries share one
                // IdTransaccion.
                RegistroTransaccion.Resultado = "Rollback";
                // 99999 is the code this class logs for errors that carry no provider error code.
                RegistroTransaccion.CodigoError = 99999;
                // Logged as an error entry, so rollbacks can be found among the error records.
                RegistroTransaccion.MensajeError = "Se ha producido un rollback en la transacción.";
                // Written after the rollback has already happened. A failure to write the audit
                // record does not undo the rollback.
                GuardarRegistroLOPD(RegistroTransaccion);
            }

            /// <summary>
            /// Confirma la transacción actual.
            /// </summary>
            public void ConfirmarTransaccion()
            {
                // ... Si no existe la transacción, produce una excepción
                if (TransaccionBD == null)
                    throw new BDExcepcion("Error, no se ha podido confirmar la transacción porque no está abierta.");

                // Commit runs before logging. If the audit write then fails, the data stays
                // committed and the caller still receives an exception.
                TransaccionBD.Commit();
                // Disposed and cleared, the same as after rollback.
                TransaccionBD.Dispose(); 
                TransaccionBD = null;

                // Guarda los datos de registro de la transacción
                RegistroTransaccion.FechaFin = DateTime.Now;
                // No error code is set, so the record keeps whatever CodigoError the record
                // already holds.
                RegistroTransaccion.Resultado = "Commit(OK)";
                // Uses the record created in ComenzarTransaccion, so it carries the same
                // IdTransaccion as the Begin entry.
                GuardarRegistroLOPD(RegistroTransaccion);
            }

            /// <summary>
            /// Crea un comando para ejecutar una sentencia SQL.
            /// </summary>
            /// <param name="_sentenciaSQL">Sentencia a ejecutar.</param>
            /// <param name="_listaParametros">Lista de Parámetros de la sentencia.</param>
            private void CrearComando(string _sentenciaSQL, DbParametroLista _listaParametros)
            {
                // Se crea la factoria
                FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor);

                // Se crea el comando
                ComandoBD = FactoriaBD.CreateCommand();
                // Requires an open data connection from Conectar or ConexionBDPublica.
                ComandoBD.Connection = ConexionBD; // Asignacion de la conexion
                // Text command. Parameter placeholders in the SQL must match the names added
                // below.
                ComandoBD.CommandType = CommandType.Text; // Comando de tipo SQL
                // The SQL text is passed as built. Values travel only through the parameters added
                // below.
                ComandoBD.CommandText = _sentenciaSQL; // Se formatea la consulta con los parámetros recibidos

                // Se añaden los parámetros
                foreach (DbParametro parm in _listaParametros)
                    ComandoBD.Parameters.Add(parm.ObtenerParameter());

                //Si hay una transacción abierta, se asocia al comando
                if (TransaccionBD != null && TransaccionBD.Connection != null)
                    ComandoBD.Transaction = TransaccionBD;
            }

            /// <summary>
            /// Crea un comando para ejecutar una sentencia SQL.
            /// </summary>
            /// <param name="_sentenciaSQL">Sentencia a ejecutar.</param>
            /// <param name="_listaParametros">Lista de Parámetros de la sentencia.</param>
            /// <param name="_timeOut">Tiempo máximo de espera en milisegundos. </param>
            private void CrearComando(string _sentenciaSQL, DbParametroLista _listaParametros, int _timeOut)
            {
                // Se crea la factoria
                FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor);

                // Se crea el comando
                ComandoBD = FactoriaBD.CreateCommand();
                ComandoBD.Connection = ConexionBD; // Asignacion de la conexion
                ComandoBD.CommandType = CommandType.Text; // Comando de tipo SQL
                ComandoBD.CommandText = _sentenciaSQL; // Se formatea la consulta con los parámetros recibidos

                // Se añaden los parámetros
                foreach (DbParametro parm in _listaParametros)
                    ComandoBD.Parameters.Add(parm.ObtenerParameter());

                // ADO.NET CommandTimeout is measured in seconds, and 0 means wait indefinitely.
                ComandoBD.CommandTimeout = _timeOut;

                //Si hay una transacción abierta, se asocia al comando
                if (TransaccionBD != null && TransaccionBD.Connection != null)
                    ComandoBD.Transaction = TransaccionBD;
            }

            /// <summary>
            /// Crea un comando para ejecutar una sentencia SQL.
            /// </summary>
            /// <param name="_sentenciaSQL">Sentencia a ejecutar.</param>
            /// <param name="_listaParametros">Lista de Parámetros de la sentencia.</param>
            private void CrearComandoLOPD(string _sentenciaSQL, DbParametroLista _listaParametros)
            {
                // Se crea la factoria
                FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor);

                // Se crea el comando
                ComandoBD_LOPD = FactoriaBD_LOPD.CreateCommand();
                // Uses the audit connection, which Conectar_LOPD must already have opened.
                ComandoBD_LOPD.Connection = ConexionBD_LOPD; // Asignacion de la conexion
                // No transaction is attached. The audit row commits on its own connection even
                // when the data transaction later rolls back.
                ComandoBD_LOPD.CommandType = CommandType.Text; // Comando de tipo SQL
                // The INSERT text is built by InsertLOPD.
                ComandoBD_LOPD.CommandText = _sentenciaSQL; // Se formatea la consulta con los parámetros recibidos

                // Se añaden los parámetros
                foreach (DbParametro parm in _listaParametros)
                    ComandoBD_LOPD.Parameters.Add(parm.ObtenerParameter());
            }

            /// <summary>
            /// Crea un comando para ejecutar un procedimiento almacenado.
            /// </summary>
            /// <param name="_nombrePA">Nombre del procedimiento almacenado a ejecutar.</param>
            /// <param name="_listaParametros">Lista de Parámetros del PA.</param>
            private void CrearComandoPA(string _nombrePA, DbParametroLista _listaParametros)
            {
                // Se crea la factoria
                FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor); 

                // Se crea el comando
                ComandoBD = FactoriaBD.CreateCommand();
                // Requires an open data connection.
                ComandoBD.Connection = ConexionBD; // Asignacion de la conexion
                // CommandText is taken as a procedure name, not SQL.
                ComandoBD.CommandType = CommandType.StoredProcedure; // Comando de tipo PA
                // The procedure name is also recorded as the entity of the audit entry.
                ComandoBD.CommandText = _nombrePA; // Se formatea la consulta con los parámetros recibidos

                // Se añaden los parámetros
                foreach (DbParametro parm in _listaParametros)
                    ComandoBD.Parameters.Add(parm.ObtenerParameter());

                //Si hay una transacción abierta, se asocia al comando
                if (TransaccionBD != null && TransaccionBD.Connection != null)
                    ComandoBD.Transaction = TransaccionBD;
            }

            /// <summary>
            /// Crea un comando para ejecutar un procedimiento almacenado.
            /// </summary>
            /// <param name="_nombrePA">Nombre del procedimiento almacenado a ejecutar.</param>
            /// <param name="_listaParametros">Lista de Parámetros del PA.</param>
            /// <param name="_timeOut">Tiempo máximo de espera en milisegundos. </param>
            private void CrearComandoPA(string _nombrePA, DbParametroLista _listaParametros, int _timeOut)
            {
                // Se crea la factoria
                FactoriaBD = DbProviderFactories.GetFactory(CadenaProveedor); 

                // Se crea el comando
                ComandoBD = FactoriaBD.CreateCommand();
                // Requires an open data connection.
                ComandoBD.Connection = ConexionBD; // Asignacion de la conexion
                // CommandText is taken as a procedure name, not SQL.
                ComandoBD.CommandType = CommandType.StoredProcedure; // Comando de tipo PA
                ComandoBD.CommandText = _nombrePA; // Se formatea la consulta con los parámetros recibidos
                // Set before the parameters are added. As in the text overload, the value is in
                // seconds.
                ComandoBD.CommandTimeout = _timeOut;

                // Se añaden los parámetros
                foreach (DbParametro parm in _listaParametros)
                    ComandoBD.Parameters.Add(parm.ObtenerParameter());

                //Si hay una transacción abierta, se asocia al comando
                if (TransaccionBD != null && TransaccionBD.Connection != null)
                    ComandoBD.Transaction = TransaccionBD;
            }

            /// <summary>
            /// Ejecuta el comando.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            private void EjecutarComando(string _entidad)
            {
                // A new record per execution. Its constructor receives the start time, and
                // FechaFin is set in the finally block.
                RegistroSentencia = new DatosRegistro(DateTime.Now);
                // Stays 0 if execution throws before a count is returned.
                int cantAfectadas = 0;

                // Both must exist. A statement run outside a transaction keeps the record's
                // default IdTransaccion.
                if ((TransaccionBD != null) && (RegistroTransaccion != null))
                    RegistroSentencia.IdTransaccion = RegistroTransaccion.IdTransaccion;

                // Obtiene datos de la sentencia
                switch (ComandoBD.CommandType)
                {
                    // Procedures are logged with their name wrapped. For example, "P" becomes
                    // "StoreProcedure[P]", and the name doubles as the entity.
                    case CommandType.StoredProcedure:
                        // The audit text for a procedure is this wrapped name, not SQL.
                        RegistroSentencia.Sentencia = "StoreProcedure["+ComandoBD.CommandText+"]";
                        // For procedures the _entidad argument is ignored.
                        RegistroSentencia.EntidadSentencia = ComandoBD.CommandText;
                        break;
               
                    // For text commands the SQL itself and the caller's entity are logged.
                    case CommandType.Text:
                        // The full SQL text, with placeholders and not values, goes into the audit
                        // record.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // For text commands the caller's entity is logged.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;

                    // Any other command type is logged the same way as Text.
                    default:
                        // Same logging as Text.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // Same logging as Text.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;
                }

                // Recoge los datos de los parámetros utilizados
                if (ComandoBD.Parameters != null)
                {
                    // Built as "name=value;" pairs. For example, @Cod=7 and @Tipo=A give
                    // "@Cod=7;@Tipo=A;", and an empty collection gives "".
                    RegistroSentencia.ParametrosSentencia = string.Empty;

                    // Guarda cada parámetro en una cadena
                    foreach (DbParameter parametro in ComandoBD.Parameters)
                        RegistroSentencia.ParametrosSentencia += parametro.ParameterName + "=" + parametro.Value.ToString() + ";";
                }

                // Obtiene los datos de las sentencias
                try
                {
                    // Ejecuta la  consulta y guarda las líneas afectadas
                    cantAfectadas = ComandoBD.ExecuteNonQuery();

                    // Almacena los datos de la consulta
                    RegistroSentencia.Registros = cantAfectadas;
                    // Stored only on success. The catch blocks overwrite it with the error text.
                    RegistroSentencia.Resultado = "ExecuteNonQuery(OK)";
                }
                catch (InvalidOperationException ex)
                {
                    // Almacena los datos de la excepción
                    RegistroSentencia.Resultado = "ExecuteNonQuery(ERROR)";
                    // 1 marks errors that come from the command's state rather than from the
                    // database.
                    RegistroSentencia.CodigoError = 1;
                    // The provider message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // The same exception message also goes into the BDExcepcion text.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
                catch (DbException ex)
                {
                    // Database errors are logged with the provider's own error code.
                    RegistroSentencia.Resultado = "ExecuteNonQuery(ERROR)";
                    // ErrorCode is the provider's HRESULT-style code, not the server error number.
                    RegistroSentencia.CodigoError = ex.ErrorCode;
                    // The provider message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wraps the provider error for the caller.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
                finally
                {
                    // Runs on success and failure, so every attempted statement produces one audit
                    // record.
                    RegistroSentencia.FechaFin = DateTime.Now;
                    // In database-audit mode this opens and closes a second connection for each
                    // statement.
                    GuardarRegistroLOPD(RegistroSentencia);
                }
            }

            /// <summary>
            /// Ejecuta el comando en la base de datos de la LOPD.
            /// </summary>
            private void EjecutarComandoLOPD()
            {
                // No audit record is written for the audit insert itself, which avoids recursion.
                try
                {
                    // Ejecuta la  consulta y guarda las líneas afectadas
                    ComandoBD_LOPD.ExecuteNonQuery();
                }
                catch (InvalidOperationException ex)
                {
                    // Command-state errors on the audit connection are wrapped.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);   
                }
                catch (DbException ex)
                {
                    // Database errors on the audit connection are wrapped.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta el comando.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <returns>Data Reader con los datos de la consulta.</returns>
            private DbDataReader EjecutarConsulta(string _entidad)
            {
                // Null until ExecuteReader succeeds. The error branches close it and reset it to
                // null.
                DbDataReader rdrDatos = null;
                // Fresh record, as in EjecutarComando.
                RegistroSentencia = new DatosRegistro(DateTime.Now);
                
                // Links the statement to the open transaction, as in EjecutarComando.
                if ((TransaccionBD != null) && (RegistroTransaccion != null))
                    RegistroSentencia.IdTransaccion = RegistroTransaccion.IdTransaccion;

                // Obtiene datos de la sentencia
                switch (ComandoBD.CommandType)
                {
                    // Same audit labelling as EjecutarComando.
                    case CommandType.StoredProcedure:
                        // Procedure name wrapped for the log.
                        RegistroSentencia.Sentencia = "StoreProcedure[" + ComandoBD.CommandText + "]";
                        // For procedures the _entidad argument is ignored.
                        RegistroSentencia.EntidadSentencia = ComandoBD.CommandText;
                        break;

                    // Text commands log the SQL and the caller's entity.
                    case CommandType.Text:
                        // The SQL text is logged.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // The caller's entity is logged.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;

                    // Other command types are logged as Text.
                    default:
                        // Same logging as Text.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // Same logging as Text.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;
                }

                // Recoge los datos de los parámetros utilizados
                if (ComandoBD.Parameters != null)
                {
                    // Same "name=value;" format as EjecutarComando.
                    RegistroSentencia.ParametrosSentencia = string.Empty;

                    // Guarda cada parámetro en una cadena
                    foreach (DbParameter parametro in ComandoBD.Parameters)
                        RegistroSentencia.ParametrosSentencia += parametro.ParameterName+"="+parametro.Value.ToString()+";";
                }

                // The returned reader stays open and holds the connection busy. The caller must
                // close it before running another command on this instance.
                try
                {
                    // Ejecuta la consulta
                    rdrDatos = ComandoBD.ExecuteReader();

                    // Añade los datos de la consulta
                    RegistroSentencia.Registros = rdrDatos.RecordsAffected;
                    // For a plain SELECT, RecordsAffected is -1, so Registros holds -1 rather than
                    // the number of rows read.
                    RegistroSentencia.Resultado = "ExecuteReader(OK)";
                }
                catch (DbException ex)
                {
                    // Liberalización de recursos
                    if (rdrDatos != null)
                    {
                        // Closes a reader opened before the failure so the connection is not left
                        // busy.
                        rdrDatos.Close();
                        // Cleared so the failed reader cannot be returned.
                        rdrDatos = null;
                    }
                    // Añade los datos de la excepción
                    RegistroSentencia.Resultado = "ExecuteReader(ERROR)";
                    // Provider error code from the failed query.
                    RegistroSentencia.CodigoError = ex.ErrorCode;
                    // The provider message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;

                    // The caller receives a BDExcepcion with the provider message appended.
                    throw new BDExcepcion("Error al ejecutar la consulta:" + ex.Message, ex);
                }
                catch (InvalidOperationException ex)
                {
                    // Command-state errors are logged with code 1.
                    RegistroSentencia.Resultado = "ExecuteNonQuery(ERROR)";
                    // Same code 1 as in EjecutarComando.
                    RegistroSentencia.CodigoError = 1;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
                catch (Exception ex)
                {
                    // Liberalización de recursos
                    if (rdrDatos != null)
                    {
                        // Catch-all for any other failure. The reader is closed before the error
                        // is logged.
                        rdrDatos.Close();
                        // Cleared so the failed reader cannot be returned.
                        rdrDatos = null;
                    }

                    // Añade los datos de la excepción
                    RegistroSentencia.Resultado = "ExecuteReader(ERROR)";
                    // 99999 marks errors that have no provider code.
                    RegistroSentencia.CodigoError = 99999;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;

                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar la consulta:" + ex.Message, ex);
                }
                finally
                {
                    // The end time records when the reader was opened, not when the caller
                    // finished reading it.
                    RegistroSentencia.FechaFin = DateTime.Now;
                    // The audit record is written before the caller reads any rows.
                    GuardarRegistroLOPD(RegistroSentencia);
                }

                // Devuelve los datos obtenidos
                return rdrDatos;
            }

            /// <summary>
            /// Ejecuta el comando.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <returns>Dato que se recibe como resultado.</returns>
            private string EjecutarEscalar(string _entidad)
            {
                // The default is an empty string, so a query that returns no value gives ""
                // instead of null.
                String datoEscalar = String.Empty;
                // Fresh record for this scalar execution.
                RegistroSentencia = new DatosRegistro(DateTime.Now);
                
                // Links the scalar to the open transaction.
                if ((TransaccionBD != null) && (RegistroTransaccion != null))
                    RegistroSentencia.IdTransaccion = RegistroTransaccion.IdTransaccion;

                //Registro de la sentencia
                switch (ComandoBD.CommandType)
                {
                    // Same audit labelling as the other execute helpers.
                    case CommandType.StoredProcedure:
                        // Procedure name wrapped for the log.
                        RegistroSentencia.Sentencia = "StoreProcedure[" + ComandoBD.CommandText + "]";
                        // For procedures the _entidad argument is ignored.
                        RegistroSentencia.EntidadSentencia = ComandoBD.CommandText;
                        break;

                    // Text commands log the SQL and the caller's entity.
                    case CommandType.Text:
                        // The SQL text is logged.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // The caller's entity is logged.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;

                    // Other command types are logged as Text.
                    default:
                        // Same logging as Text.
                        RegistroSentencia.Sentencia = ComandoBD.CommandText;
                        // Same logging as Text.
                        RegistroSentencia.EntidadSentencia = _entidad;
                        break;
                }

                // Recoge los datos de los parámetros utilizados
                if (ComandoBD.Parameters != null)
                {
                    // Same "name=value;" format as the other execute helpers.
                    RegistroSentencia.ParametrosSentencia = string.Empty;

                    // Guarda cada parámetro en una cadena
                    foreach (DbParameter parametro in ComandoBD.Parameters)
                        RegistroSentencia.ParametrosSentencia += parametro.ParameterName + "=" + parametro.Value.ToString() + ";";
                }

                // Obtiene los datos de las sentencias
                try
                {
                    // Ejecuta la consulta y recupera el valor devuelto
                    Object valorDevuelto = ComandoBD.ExecuteScalar();

                    // Guarda el resultado devuelto
                    if (valorDevuelto == null)
                        datoEscalar = String.Empty;
                    else
                        datoEscalar = valorDevuelto.ToString();
                    // Always 1 on success, even when no row matched and the value is empty.
                    RegistroSentencia.Registros = 1;
                    // Success marker, overwritten by the catch blocks on failure.
                    RegistroSentencia.Resultado = "ExecuteScalar(OK)";
                }
                catch (DbException ex)
                {
                    // Database error branch.
                    RegistroSentencia.Resultado = "ExecuteScalar(ERROR)";
                    // Provider error code.
                    RegistroSentencia.CodigoError = ex.ErrorCode;
                    // The provider message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar el escalar:" + ex.Message, ex);
                }
                catch (InvalidCastException ex)
                {
                    // Cast failures are logged with 99999, the code for errors without a provider
                    // code.
                    RegistroSentencia.Resultado = "ExecuteScalar(ERROR)";
                    // Same 99999 code as other errors without a provider code.
                    RegistroSentencia.CodigoError = 99999;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al hacer el cast del escalar:" + ex.Message, ex);
                }
                catch (InvalidOperationException ex)
                {
                    // Command-state errors use code 1.
                    RegistroSentencia.Resultado = "ExecuteScalar(ERROR)";
                    // Same code 1 as the other command-state errors.
                    RegistroSentencia.CodigoError = 1;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
                finally
                {
                    // End time for the audit record, set on every path.
                    RegistroSentencia.FechaFin = DateTime.Now;
                    // Writes the audit record whether the scalar succeeded or failed.
                    GuardarRegistroLOPD(RegistroSentencia);
                }
                // A DBNull result becomes "", because DBNull.ToString() returns an empty string.
                return datoEscalar;
            }

            /// <summary>
            /// Ejecuta el comando.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <returns>Dato que se recibe como resultado.</returns>
            private byte[] EjecutarEscalarBytes(string _entidad)
            {
                // Stays null when the query returns no row.
                byte[] datoEscalar = null;
                // Fresh record for this binary scalar.
                RegistroSentencia = new DatosRegistro(DateTime.Now);
                
                // Links the statement to the open transaction.
                if ((TransaccionBD != null) && (RegistroTransaccion != null))
                    RegistroSentencia.IdTransaccion = RegistroTransaccion.IdTransaccion;

                //Registro de la sentencia
                RegistroSentencia.Sentencia = ComandoBD.CommandText;
                // Always logged as a text query with the caller's entity. This helper has no
                // procedure branch.
                RegistroSentencia.EntidadSentencia = _entidad;

                // Recoge los datos de los parámetros utilizados
                if (ComandoBD.Parameters != null)
                {
                    // Same "name=value;" format as the other execute helpers.
                    RegistroSentencia.ParametrosSentencia = string.Empty;

                    // Guarda cada parámetro en una cadena
                    foreach (DbParameter parametro in ComandoBD.Parameters)
                        RegistroSentencia.ParametrosSentencia += parametro.ParameterName + "=" + parametro.Value.ToString() + ";";
                }

                // Obtiene los datos de las sentencias
                try
                {
                    // Ejecuta la consulta y recupera el valor devuelto
                    datoEscalar = (byte[])ComandoBD.ExecuteScalar();

                    // Guarda el resultado devuelto
                    RegistroSentencia.Registros = 1;
                    // The result label names this method rather than ExecuteScalar, so the binary
                    // reads can be told apart in the log.
                    RegistroSentencia.Resultado = "EjecutarEscalarBytes(OK)";
                }
                catch (DbException ex)
                {
                    // Database error branch.
                    RegistroSentencia.Resultado = "EjecutarEscalarBytes(ERROR)";
                    // Provider error code.
                    RegistroSentencia.CodigoError = ex.ErrorCode;
                    // The provider message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar el escalar:" + ex.Message, ex);
                }
                catch (InvalidCastException ex)
                {
                    // Reached when the column is not binary or the value is DBNull, because the
                    // direct cast to byte[] then fails.
                    RegistroSentencia.Resultado = "EjecutarEscalarBytes(ERROR)";
                    // 99999 marks a failure without a provider code.
                    RegistroSentencia.CodigoError = 99999;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al hacer el cast del escalar:" + ex.Message, ex);
                }
                catch (InvalidOperationException ex)
                {
                    // Command-state errors use code 1.
                    RegistroSentencia.Resultado = "EjecutarEscalarBytes(ERROR)";
                    // Same code 1 as the other command-state errors.
                    RegistroSentencia.CodigoError = 1;
                    // The exception message is kept for the audit trail.
                    RegistroSentencia.MensajeError = ex.Message;
                    // Wrapped for the caller.
                    throw new BDExcepcion("Error al ejecutar el comando:" + ex.Message, ex);
                }
                finally
                {
                    // End time for the audit record, set on every path.
                    RegistroSentencia.FechaFin = DateTime.Now;
                    // Writes the audit record whether the read succeeded or failed.
                    GuardarRegistroLOPD(RegistroSentencia);
                }
                // Null when no row matched.
                return datoEscalar;
            }

            /// <summary>
            /// Ejecuta la query para hacer un DELETE.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            public void Delete(string _entidad, List<FiltroQueryBase> _listaFiltros)
            {
                // Suffix counter for renaming duplicate parameter names. The IN branch and the
                // single-value branch share it within one call.
                Int16 cont = 1;
                // With no filters this stays empty and the DELETE removes every row of the entity.
                string sFiltro = string.Empty;
                // Its indexer returns null for an unknown name. The duplicate check below relies
                // on that.
                DbParametroLista listaParametrosSql = new DbParametroLista();

                // All errors from building and executing leave this method as BDExcepcion prefixed
                // with the method name.
                try
                {
                    // An empty filter list is treated the same as null.
                    if (_listaFiltros != null && _listaFiltros.Count != 0)
                    {
                        // Each filter's Filtro text is appended after this as given, so connectors
                        // such as AND must already be part of that text.
                        sFiltro = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Filters with no parameter or a DBNull value add no parameter,
                                // but their Filtro text is still appended below.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A name already in the list would collide, so the second
                                    // occurrence is renamed.
                                    if (listaParametrosSql[filtro.Parametro.ParameterName] == null)
                                    {
                                        // The end parameter of a BETWEEN is added without any
                                        // duplicate check.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        // BETWEEN filters carry a second parameter for the upper
                                        // bound.
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // The caller's parameter object is renamed in place. For
                                        // example, a second @Id becomes @Id_1 and a third becomes
                                        // @Id_2.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Int16 counter. One call would need more than 32767
                                        // renames to overflow it.
                                        cont = (short)(cont + 1);
                                        // Added under the new suffixed name.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters, but its text is still
                                // appended.
                                if (filtro.ParametrosIn != null)
                                {
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values in the IN list are skipped individually.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Same duplicate handling as single-value filters,
                                            // using the shared counter.
                                            if (listaParametrosSql[parametro.ParameterName] == null)
                                                listaParametrosSql.Add(parametro);
                                            else
                                            {
                                                // Renamed in place with the same suffix rule.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shares the counter with single-value filters.
                                                cont = (short)(cont + 1);
                                                // Added under the new suffixed name.
                                                listaParametrosSql.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // The text is appended for every filter, including those whose
                            // parameter was skipped above.
                            sFiltro += filtro.Filtro;
                        }
                    }

                    // Crea el comando
                    CrearComando("DELETE FROM " + _entidad + " " + sFiltro, listaParametrosSql);

                    // Ejecuta la query
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // The prefix uses the method signature, which makes the overloads
                    // distinguishable in the message.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from EjecutarComando arrive already wrapped once and gain another
                    // layer here.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un DELETE.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            public void Delete(string _entidad, List<FiltroQueryBase> _listaFiltros, int _timeoutComando)
            {
                // Same rules as the Delete overload without a timeout. Only the command timeout
                // differs.
                Int16 cont = 1;
                // Stays empty without filters, which deletes every row.
                string sFiltro = string.Empty;
                // Its indexer returns null for an unknown name, which the duplicate check relies
                // on.
                DbParametroLista listaParametrosSql = new DbParametroLista();

                // All errors are wrapped as BDExcepcion.
                try
                {
                    // An empty filter list is treated as null.
                    if (_listaFiltros != null && _listaFiltros.Count != 0)
                    {
                        // Filter texts are appended after this as given.
                        sFiltro = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametrosSql[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place, for example @Id to @Id_1.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check, as for single values.
                                            if (listaParametrosSql[parametro.ParameterName] == null)
                                                listaParametrosSql.Add(parametro);
                                            else
                                            {
                                                // Renamed in place with the shared counter.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametrosSql.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltro += filtro.Filtro;
                        }
                    }

                    // Crea el comando
                    CrearComando("DELETE FROM " + _entidad + " " + sFiltro, listaParametrosSql, _timeoutComando);

                    // Ejecuta la query
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the first Delete.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // BDExcepcion from the lower layers gains another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un INSERT.
            /// </summary>
            /// <param name="_entidad">Entidad.</param>
            /// <param name="_listaElementos">Lista de elementos.</param>
            public void Insert( string _entidad, List<ElementoQueryBase> _listaElementos)
            {
                // Column list, built with a trailing comma that is trimmed afterwards.
                string sCampos = string.Empty;
                // Placeholder list, built in the same order as the columns. Positional providers
                // depend on that order.
                string sValores = string.Empty;

                // Errors, including the empty-list check below, leave as BDExcepcion.
                try
                {
                    // Si no hay elementos, se produce una excepción.
                    if(_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block, so the catch below wraps it again and the
                        // message carries the method prefix twice.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para insertar en la base de datos.");
                    }

                    // Crea la lista de parámetros
                    DbParametroLista listaParametrosSql = new DbParametroLista();

                     // Elements whose Insert is null are skipped without adding a column, a value
                     // or a parameter.
                     foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Elementos del insert
                        if (elemento.Insert != null)
                        {
                            // Prepara los campos y los valores para la query
                            sCampos = sCampos + elemento.Insert.Campo + ",";
                            // Valor is the placeholder text, not the value itself. For example,
                            // Campo "Cod" with Valor "@Cod" gives "(Cod) VALUES(@Cod)".
                            sValores = sValores + elemento.Insert.Valor + ",";
                            
                            // Añade el parámetro a la lista.
                            listaParametrosSql.Add(elemento.Insert.Parametro);
                        }
                    }

                    // Finaliza las lista de valores y campos
                    sCampos = sCampos.Remove(sCampos.Length - 1);
                    // Trims the trailing comma from the placeholders, the same as for the columns.
                    sValores = sValores.Remove(sValores.Length - 1);

                    // Crea el comando
                    CrearComando("INSERT INTO " + _entidad + " (" + sCampos + ") VALUES(" + sValores + ")", listaParametrosSql);

                    // Ejecuta la query
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // This catch also covers the case where every element was skipped.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // The empty-list error and execution errors both arrive here and gain a
                    // wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un INSERT SELECT.
            /// </summary>
            /// <param name="_entidadDestino">Entidad destino en la tabla INTO.</param>
            /// <param name="_entidadOrigen">Entidad origen en la tabla FROM.</param>
            /// <param name="_listaElementos">Lista de elementos.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_listaOrdenaciones">Lista de ordenaciones.</param>
            public void InsertSelect(string _entidadDestino, string _entidadOrigen, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // The same list becomes both the target columns and the selected columns.
                string sCampos = string.Empty;
                // Stays empty without filters, which copies every source row.
                string sFiltros = string.Empty;
                // Stays empty without orderings.
                string sOrden = string.Empty;

                // Filter parameters only. The column list carries no parameters.
                DbParametroLista listaParametrosSql = new DbParametroLista();
                // All errors are wrapped as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, "*" is used in both column positions of the statement.
                        sCampos = "*";
                    }
                    else
                    {
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // ELEMENTO items are separated by commas. Other kinds are joined with
                            // a space, such as a keyword that continues the previous text.
                            sCampos += elemento.Select;
                            // The separator depends on the element kind.
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos += ",";
                            else
                                sCampos += " ";
                        }
                        // Removes the final separator, whichever of the two it was. For example,
                        // "a,b," becomes "a,b".
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametrosSql[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place with the shared counter.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametrosSql.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametrosSql.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametrosSql[parametro.ParameterName] == null)
                                                listaParametrosSql.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametrosSql.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // PREPARA EL ORDER BY
                    if (!(_listaOrdenaciones == null || _listaOrdenaciones.Count == 0))
                    {
                        // Orderings are joined with commas.
                        sOrden = "ORDER BY ";
                        // Each Orden text is used as given, for example "Fecha DESC".
                        foreach (OrdenQueryBase orden in _listaOrdenaciones)
                            sOrden = sOrden + orden.Orden + ",";

                        // Limpia el último separador
                        sOrden = sOrden.Remove(sOrden.Length - 1);
                    }

                    // Crea el comando
                    CrearComando("INSERT INTO " + _entidadDestino + " (" + sCampos + ") SELECT " + sCampos + " FROM " + _entidadOrigen + " " + sFiltros + " " + sOrden, listaParametrosSql);

                    // Ejecuta la query
                    EjecutarComando(_entidadDestino);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // BDExcepcion from execution gains another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }


            /// <summary>
            /// Ejecuta la query para hacer un INSERT de la LOPD.
            /// </summary>
            /// <param name="_listaElementos">Lista de elementos.</param>
            private void InsertLOPD(List<ElementoQueryBase> _listaElementos)
            {
                // Column list for the audit row.
                string sCampos = string.Empty;
                // Placeholder list, kept in the same order as the columns.
                string sValores = string.Empty;

                // Errors leave as BDExcepcion and are wrapped once more by GuardarRegistroLOPD.
                try
                {
                    // Si no hay elementos, se produce una excepción.
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Raised when RegistrarBDD returns no elements.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para insertar en la base de datos.");
                    }

                    // Crea la lista de parámetros
                    DbParametroLista listaParametrosSql = new DbParametroLista();

                    // Unlike Insert, every element must have Insert set. A null Insert is not
                    // skipped here.
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los campos y los valores para la query
                        sCampos = sCampos + elemento.Insert.Campo + ",";
                        // Placeholder text for the audit column.
                        sValores = sValores + elemento.Insert.Valor + ",";

                        // Añade el parámetro a la lista.
                        listaParametrosSql.Add(elemento.Insert.Parametro);
                    }

                    // Finaliza las lista de valores y campos
                    sCampos = sCampos.Remove(sCampos.Length - 1);
                    // Trims the trailing comma.
                    sValores = sValores.Remove(sValores.Length - 1);

                    // Crea el comando
                    CrearComandoLOPD("INSERT INTO " + EntidadLOPD + " (" + sCampos + ") VALUES(" + sValores + ")", listaParametrosSql);

                    // Ejecuta la query
                    EjecutarComandoLOPD();
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as Insert.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Execution errors on the audit connection gain a wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta una consulta SELECT sin ordenaciones.
            /// </summary>
            public DbDataReader Select(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros)
                => Select(_entidad, _listaElementos, _listaFiltros, null);

            /// <summary>
            /// Ejecuta una consulta SELECT.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_listaOrdenaciones">Lista de ordenaciones.</param>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader Select(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // Returned open to the caller, who must close it.
                DbDataReader drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Column list, or "*" when no elements are given.
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;
                // Stays empty without orderings.
                string sOrden = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // Builds the column list with a separator chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text of each element, used as given.
                            sCampos += elemento.Select;
                            // ELEMENTO items take a comma. Other kinds take a space.
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos += ",";
                            else
                                sCampos += " ";
                        }
                        // Removes the final separator.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place, for example @Id to @Id_1.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // PREPARA EL ORDER BY
                    if (!(_listaOrdenaciones == null || _listaOrdenaciones.Count == 0))
                    {
                        // This overload adds a leading space, which is harmless because the
                        // statement already puts a space before it.
                        sOrden = " ORDER BY ";
                        // Orderings are joined with commas.
                        foreach (OrdenQueryBase orden in _listaOrdenaciones)
                            sOrden = sOrden + orden.Orden + ",";

                        // Limpia el último separador
                        sOrden = sOrden.Remove(sOrden.Length - 1);
                    }

                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros + " " + sOrden, listaParametros);

                    // Ejecuta la query y retorna el dtreader
                    drBDD = EjecutarConsulta(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from EjecutarConsulta gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // The reader stays open and the connection is busy until the caller closes it.
                return drBDD;
            }


            /// <summary>
            /// Ejecuta una consulta SELECT.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_listaOrdenaciones">Lista de ordenaciones.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader Select(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones, int _timeoutComando)
            {
                // Same rules as the Select overload without a timeout. Only the command timeout
                // differs.
                Int16 cont = 1;
                // Returned open to the caller.
                DbDataReader drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Column list, or "*".
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;
                // Stays empty without orderings.
                string sOrden = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // The separator is chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text used as given.
                            sCampos += elemento.Select;
                            // A comma for ELEMENTO, a space otherwise.
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos += ",";
                            else
                                sCampos += " ";
                        }
                        // Removes the final separator.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // PREPARA EL ORDER BY
                    if (!(_listaOrdenaciones == null || _listaOrdenaciones.Count == 0))
                    {
                        // Orderings are joined with commas.
                        sOrden = "ORDER BY ";
                        // Each Orden text is used as given.
                        foreach (OrdenQueryBase orden in _listaOrdenaciones)
                            sOrden = sOrden + orden.Orden + ",";

                        // Limpia el último separador
                        sOrden = sOrden.Remove(sOrden.Length - 1);
                    }

                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros + " " + sOrden, listaParametros, _timeoutComando);

                    // Ejecuta la query y retorna el dtreader
                    drBDD = EjecutarConsulta(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from execution gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // The caller owns the open reader.
                return drBDD;
            }


            /// <summary>
            /// Ejecuta una consulta SELECT que devuelva un bytes[].
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <returns></returns>
            public byte[] SelectBytes(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Null when no row matches.
                byte[] bFoto = null;
                // Column list. Only the first column of the first row is returned.
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With "*", the first column of the table is what gets cast to byte[].
                        sCampos = "*";
                    }
                    else
                    {
                        // Every element is followed by a comma, whatever its kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                            sCampos = sCampos + elemento.Select + ",";
                        // Removes the final comma.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros, listaParametros);

                    // Ejecuta la query y retorna el dtreader
                    bFoto = EjecutarEscalarBytes(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Cast and execution errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // Null when nothing matched.
                return bFoto;
            }

            /// <summary>
            /// Ejecuta una consulta SELECT que devuelva un bytes[].
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de elementos.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <returns></returns>
            public byte[] SelectBytes(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, int _timeoutComando)
            {
                // Same rules as the SelectBytes overload without a timeout.
                Int16 cont = 1;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Null when no row matches.
                byte[] bFoto = null;
                // Column list. The first column is the one returned.
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // Every element is followed by a comma.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                            sCampos = sCampos + elemento.Select + ",";
                        // Removes the final comma.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros, listaParametros, _timeoutComando);

                    // Ejecuta la query y retorna el dtreader
                    bFoto = EjecutarEscalarBytes(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Cast and execution errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // Null when nothing matched.
                return bFoto;
            }

            /// <summary>
            /// Ejecuta una consulta SELECT sin filtros que devuelva un valor cadena.
            /// </summary>
            public string SelectCampo(string _entidad, List<ElementoQueryBase> _listaElementos)
                => SelectCampo(_entidad, _listaElementos, null);

            /// <summary>
            /// Ejecuta una consulta SELECT que devuelva un valor cadena.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <returns></returns>
            public string SelectCampo(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // Receives the scalar as text, which is "" when nothing matched.
                string drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Column list. Only the first column of the first row is returned.
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // The separator is chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text used as given.
                            sCampos += elemento.Select;
                            // A comma for ELEMENTO, a space otherwise.
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos += ",";
                            else
                                sCampos += " ";
                        }
                        // Removes the final separator.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }


                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros, listaParametros);

                    // Ejecuta la query y retorna un escalar
                    drBDD = EjecutarEscalar(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from EjecutarEscalar gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // "" when no row matched or the value was DBNull.
                return drBDD;
            }

            /// <summary>
            /// Ejecuta una consulta SELECT que devuelva un valor cadena.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_listaElementos">Lista de elementos.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <returns>Valor devuelvo por la consulta.</returns>
            public string SelectCampo(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, int _timeoutComando)
            {
                // Same rules as the SelectCampo overload without a timeout.
                Int16 cont = 1;
                // Receives the scalar as text.
                string drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Column list, or "*".
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // The separator is chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text used as given.
                            sCampos += elemento.Select;
                            // A comma for ELEMENTO, a space otherwise.
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos += ",";
                            else
                                sCampos += " ";
                        }
                        // Removes the final separator.
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea el comando
                    CrearComando("SELECT " + sCampos + " FROM " + _entidad + " " + sFiltros, listaParametros, _timeoutComando);

                    // Ejecuta la query y retorna un escalar
                    drBDD = EjecutarEscalar(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from execution gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // "" when no row matched or the value was DBNull.
                return drBDD;
            }

            /// <summary>
            /// Ejecuta una consulta SELECT TOP n.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_top">Número de registros a devolver.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Filtro a aplicar.</param>
            /// <param name="_listaOrdenaciones">Lista de ordenaciones.</param>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader SelectTop(string _entidad, Int16 _top, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // Returned open to the caller.
                DbDataReader drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Stays empty when _top is zero or negative, which means no row limit.
                string sTop = string.Empty;
                // Column list, or "*".
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;
                // Stays empty without orderings.
                string sOrden = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA EL TOP
                    if (_top > 0)
                    {
                        // The keyword depends on the engine, but it is placed right after SELECT
                        // in every case. For example, 10 gives "SELECT TOP 10 ..." or "SELECT
                        // FIRST 10 ...".
                        switch (TipoBDD)
                        {
                            // SQL Server uses TOP.
                            case EnlaceBDD.TipoBD.SQLSERVER:
                                // For example, 10 gives "TOP 10".
                                sTop = "TOP " + _top.ToString();
                                // Ends the SQL Server case.
                                break;

                            // Access also uses TOP.
                            case EnlaceBDD.TipoBD.ACCESS:
                                // Same keyword as SQL Server.
                                sTop = "TOP " + _top.ToString();
                                // Ends the Access case.
                                break;

                            // Informix limits rows with FIRST rather than TOP.
                            case EnlaceBDD.TipoBD.INFORMIX:
                                // For example, 10 gives "FIRST 10".
                                sTop = "FIRST " + _top.ToString();
                                // Ends the Informix case.
                                break;

                            // Any other engine value falls back to TOP.
                            default:
                                // Same keyword as SQL Server.
                                sTop = "TOP " + _top.ToString();
                                // Ends the fallback case.
                                break;
                        }
                    }

                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // The separator is chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text used as given.
                            sCampos = sCampos + elemento.Select;

                            // Comprueba si el elemento es de tipo Elemento para añadir o no la coma
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos = sCampos + ",";
                            else
                                sCampos = sCampos + " ";
                        }
                        // Limpia el último separador
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros = sFiltros + filtro.Filtro;
                        }
                    }

                    // PREPARA EL ORDER BY
                    if (!(_listaOrdenaciones == null || _listaOrdenaciones.Count == 0))
                    {
                        // Orderings are joined with commas. The ordering decides which rows the
                        // limit keeps.
                        sOrden = "ORDER BY ";
                        // Each Orden text is used as given.
                        foreach (OrdenQueryBase orden in _listaOrdenaciones)
                            sOrden = sOrden + orden.Orden + ",";

                        // Limpia el último separador
                        sOrden = sOrden.Remove(sOrden.Length - 1);
                    }

                    // Crea el comando
                    CrearComando(
                    "SELECT " + sTop + " " + sCampos
                    + " FROM " + _entidad + " " +
                    sFiltros + " " + sOrden, listaParametros);

                    // Ejecuta la query y retorna el dtreader
                    drBDD = EjecutarConsulta(_entidad);
                }
                catch(ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from execution gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // The caller owns the open reader.
                return drBDD;
            }

            /// <summary>
            /// Ejecuta una consulta SELECT TOP n.
            /// </summary>
            /// <param name="_entidad">Entidad a consultar en el FROM, terminado en un espacio.</param>
            /// <param name="_top">Número de registros a devolver.</param>
            /// <param name="_listaElementos">Lista de campos a recuperar.</param>
            /// <param name="_listaFiltros">Filtro a aplicar.</param>
            /// <param name="_listaOrdenaciones">Lista de ordenaciones.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader SelectTop(string _entidad, Int16 _top, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones, int _timeoutComando)
            {
                // Same rules as the SelectTop overload without a timeout.
                Int16 cont = 1;
                // Returned open to the caller.
                DbDataReader drBDD = null;
                // Filter parameters only.
                DbParametroLista listaParametros = new DbParametroLista();
                // Empty when _top is zero or negative, so no limit is applied.
                string sTop = string.Empty;
                // Column list, or "*".
                string sCampos = string.Empty;
                // Stays empty without filters.
                string sFiltros = string.Empty;
                // Stays empty without orderings.
                string sOrden = string.Empty;

                // All errors leave as BDExcepcion.
                try
                {
                    // PREPARA EL TOP
                    if (_top > 0)
                    {
                        // The keyword depends on the engine, the same as in the other overload.
                        switch (TipoBDD)
                        {
                            // SQL Server uses TOP.
                            case EnlaceBDD.TipoBD.SQLSERVER:
                                // For example, 10 gives "TOP 10".
                                sTop = "TOP " + _top.ToString();
                                // Ends the SQL Server case.
                                break;

                            // Access also uses TOP.
                            case EnlaceBDD.TipoBD.ACCESS:
                                // Same keyword as SQL Server.
                                sTop = "TOP " + _top.ToString();
                                // Ends the Access case.
                                break;

                            // Informix uses FIRST.
                            case EnlaceBDD.TipoBD.INFORMIX:
                                // For example, 10 gives "FIRST 10".
                                sTop = "FIRST " + _top.ToString();
                                // Ends the Informix case.
                                break;

                            // Any other engine value falls back to TOP.
                            default:
                                // Same keyword as SQL Server.
                                sTop = "TOP " + _top.ToString();
                                // Ends the fallback case.
                                break;
                        }
                    }

                    // PREPARA LOS CAMPOS
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // With no elements, every column is selected.
                        sCampos = "*";
                    }
                    else
                    {
                        // The separator is chosen per element kind.
                        foreach (ElementoQueryBase elemento in _listaElementos)
                        {
                            // Select text used as given.
                            sCampos = sCampos + elemento.Select;

                            // Comprueba si el elemento es de tipo Elemento para añadir o no la coma
                            if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                                sCampos = sCampos + ",";
                            else
                                sCampos = sCampos + " ";
                        }
                        // Limpia el último separador
                        sCampos = sCampos.Remove(sCampos.Length - 1);
                    }


                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros = sFiltros + filtro.Filtro;
                        }
                    }

                    // PREPARA EL ORDER BY
                    if (!(_listaOrdenaciones == null || _listaOrdenaciones.Count == 0))
                    {
                        // Orderings are joined with commas.
                        sOrden = "ORDER BY ";
                        // Each Orden text is used as given.
                        foreach (OrdenQueryBase orden in _listaOrdenaciones)
                            sOrden = sOrden + orden.Orden + ",";

                        // Limpia el último separador
                        sOrden = sOrden.Remove(sOrden.Length - 1);
                    }

                    // Crea el comando
                    CrearComando(
                    "SELECT " + sTop + " " + sCampos
                    + " FROM " + _entidad + " " +
                    sFiltros + " " + sOrden, listaParametros, _timeoutComando);

                    // Ejecuta la query y retorna el dtreader
                    drBDD = EjecutarConsulta(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors from execution gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }

                // The caller owns the open reader.
                return drBDD;
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            public void Update(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // SET list built from the elements' Update text.
                string sCampos = string.Empty;
                // Stays empty without filters, which updates every row.
                string sFiltros = string.Empty;
                // SET parameters are added first and filter parameters after them. The duplicate
                // check covers both, so a filter reusing a SET name is renamed.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update;
                        // Only ELEMENTO items add a comma and a parameter. Other kinds are plain
                        // text joined with a space.
                        if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                        {
                            // Comma after each ELEMENTO item.
                            sCampos = sCampos + ",";

                            // Rellena la lista de parámetros
                            listaParametros.Add(elemento.Parametro);
                        }
                        else
                            sCampos = sCampos + " ";
                    }
                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // Also catches filter names that clash with a SET parameter.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place, for example @Cod to @Cod_1.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                        
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " " + sFiltros, listaParametros);

                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // The empty-list error and execution errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            public void Update(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, int _timeoutComando)
            {
                // Same rules as the Update overload without a timeout.
                Int16 cont = 1;
                // SET list built from the elements' Update text.
                string sCampos = string.Empty;
                // Stays empty without filters, which updates every row.
                string sFiltros = string.Empty;
                // SET parameters first, then filter parameters.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update;
                        // Only ELEMENTO items add a comma and a parameter.
                        if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                        {
                            // Comma after each ELEMENTO item.
                            sCampos = sCampos + ",";

                            // Rellena la lista de parámetros
                            listaParametros.Add(elemento.Parametro);
                        }
                        else
                            sCampos = sCampos + " ";
                    }
                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // Also catches filter names that clash with a SET parameter.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                        
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " " + sFiltros, listaParametros, _timeoutComando);

                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_strEntidadFrom">Entidad en la sentencia FROM.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            public void Update(string _entidad, string _strEntidadFrom, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // SET list built from the elements' Update text.
                string sCampos = string.Empty;
                // Filters may refer to columns of the FROM entity.
                string sFiltros = string.Empty;
                // SET parameters first, then filter parameters.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update;
                        // Only ELEMENTO items add a comma and a parameter.
                        if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                        {
                            // Comma after each ELEMENTO item.
                            sCampos = sCampos + ",";

                            // Rellena la lista de parámetros
                            listaParametros.Add(elemento.Parametro);
                        }    
                        else
                            sCampos = sCampos + " ";
                    }
                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // Also catches filter names that clash with a SET parameter.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " FROM " + _strEntidadFrom + " " + sFiltros, listaParametros);

                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_strEntidadFrom">Entidad en la sentencia FROM.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            public void Update(string _entidad, string _strEntidadFrom, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, int _timeoutComando)
            {
                // Same rules as the UPDATE ... FROM overload without a timeout.
                Int16 cont = 1;
                // SET list built from the elements' Update text.
                string sCampos = string.Empty;
                // Filters may refer to columns of the FROM entity.
                string sFiltros = string.Empty;
                // SET parameters first, then filter parameters.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update;
                        // Only ELEMENTO items add a comma and a parameter.
                        if (elemento.Tipo == ElementoQueryBase.ETipoElemento.ELEMENTO)
                        {
                            // Comma after each ELEMENTO item.
                            sCampos = sCampos + ",";

                            // Rellena la lista de parámetros
                            listaParametros.Add(elemento.Parametro);
                        }
                        else
                            sCampos = sCampos + " ";
                    }
                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // Also catches filter names that clash with a SET parameter.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }

                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " FROM " + _strEntidadFrom + " " + sFiltros, listaParametros, _timeoutComando);

                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_arrayFoto">Bytes que corresponden con la foto a actualizar.</param>
            public void UpdateFoto(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, byte[] _arrayFoto)
            {
                // Suffix counter for duplicate filter parameter names.
                Int16 cont = 1;
                // SET list. One element's Update text is expected to refer to @Foto.
                string sCampos = string.Empty;
                // Stays empty without filters, which updates every row.
                string sFiltros = string.Empty;
                // Holds the element and filter parameters. @Foto is added directly to the command
                // afterwards.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update+",";

                        // Rellena la lista de parámetros
                        listaParametros.Add(elemento.Parametro);
                    }
                    
                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }


                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " " + sFiltros, listaParametros);

                    // Parámetro del update
                    DbParameter prmFoto = ComandoBD.CreateParameter();
                    // The fixed name @Foto must appear in the SET text supplied by the elements.
                    prmFoto.ParameterName = "@Foto";
                    // Binary type, so the byte array is sent as raw bytes.
                    prmFoto.DbType = DbType.Binary;
                    // Input only. No value is read back.
                    prmFoto.Direction = ParameterDirection.Input;
                    // Added last, so it is not in the duplicate-name check and appears last in the
                    // audit parameter list.
                    ComandoBD.Parameters.Add(prmFoto);
                    // The value is assigned after Add. The parameter object is the same one, so
                    // the command sees the bytes.
                    prmFoto.Value = _arrayFoto;


                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta la query para hacer un UPDATE.
            /// </summary>
            /// <param name="_entidad">Entidad a hacer el UPDATE.</param>
            /// <param name="_listaElementos">Lista de elementos a hacer el update.</param>
            /// <param name="_listaFiltros">Lista de filtros.</param>
            /// <param name="_arrayFoto">Bytes que corresponden con la foto a actualizar.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            public void UpdateFoto(string _entidad, List<ElementoQueryBase> _listaElementos, List<FiltroQueryBase> _listaFiltros, byte[] _arrayFoto, int _timeoutComando)
            {
                // Same rules as the UpdateFoto overload without a timeout.
                Int16 cont = 1;
                // SET list. One element's Update text is expected to refer to @Foto.
                string sCampos = string.Empty;
                // Stays empty without filters, which updates every row.
                string sFiltros = string.Empty;
                // Holds the element and filter parameters. @Foto is added separately.
                DbParametroLista listaParametros = new DbParametroLista();

                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que hay elementos para hacer el update
                    if (_listaElementos == null || _listaElementos.Count == 0)
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + "No hay elementos para hacer UPDATE en la base de datos.");
                    }

                    // Prepara los elementos para insertar
                    foreach (ElementoQueryBase elemento in _listaElementos)
                    {
                        // Prepara los valores del UPDATE
                        sCampos = sCampos + elemento.Update + ",";

                        // Rellena la lista de parámetros
                        listaParametros.Add(elemento.Parametro);
                    }

                    // Elimina la última coma
                    sCampos = sCampos.Remove(sCampos.Length - 1);

                    // PREPARA LOS FILTROS
                    if (!(_listaFiltros == null || _listaFiltros.Count == 0))
                    {
                        // Filter texts are appended after this as given.
                        sFiltros = "WHERE ";
                        // Recorre los filtros y les asocia los parámetros
                        foreach (FiltroQueryBase filtro in _listaFiltros)
                        {
                            // LLama a la función que obtiene el string de IN para insertar los valores en el filtro
                            if (!filtro.EsConsultaIn)
                            {
                                // Null or DBNull parameters are not added, but the filter text
                                // still is.
                                if (filtro.Parametro != null && filtro.Parametro.Value != DBNull.Value)
                                {
                                    // A repeated name triggers renaming.
                                    if (listaParametros[filtro.Parametro.ParameterName] == null)
                                    {
                                        // First use of the name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper-bound parameter without a
                                        // duplicate check.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                    else
                                    {
                                        // Renamed in place.
                                        filtro.Parametro.ParameterName = filtro.Parametro.ParameterName + "_" + cont;
                                        // Shared suffix counter.
                                        cont = (short)(cont + 1);
                                        // Added under the new name.
                                        listaParametros.Add(filtro.Parametro);
                                        // BETWEEN adds its upper bound after the renamed
                                        // parameter.
                                        if (filtro.EsBetween)
                                            listaParametros.Add(filtro.ParametroFin);
                                    }
                                }
                            }
                            else // Es Un filtro in con muchas lineas
                            {
                                // A null IN list adds no parameters.
                                if (filtro.ParametrosIn != null)
                                {
                                    // Each IN value becomes its own parameter.
                                    foreach (DbParametro parametro in filtro.ParametrosIn)
                                    {
                                        // DBNull values are skipped.
                                        if (parametro.Value != DBNull.Value)
                                        {
                                            // Duplicate check for IN values.
                                            if (listaParametros[parametro.ParameterName] == null)
                                                listaParametros.Add(parametro);
                                            else
                                            {
                                                // Renamed in place.
                                                parametro.ParameterName = parametro.ParameterName + "_" + cont;
                                                // Shared suffix counter.
                                                cont = (short)(cont + 1);
                                                // Added under the new name.
                                                listaParametros.Add(parametro);
                                            }
                                        }
                                    }
                                }
                            }
                            // Appended for every filter.
                            sFiltros += filtro.Filtro;
                        }
                    }


                    // Crea la query de update
                    CrearComando("UPDATE " + _entidad + " SET " + sCampos + " " + sFiltros, listaParametros, _timeoutComando);

                    // Parámetro del update
                    DbParameter prmFoto = ComandoBD.CreateParameter();
                    // Fixed name, which must match the SET text.
                    prmFoto.ParameterName = "@Foto";
                    // Raw bytes.
                    prmFoto.DbType = DbType.Binary;
                    // Input only.
                    prmFoto.Direction = ParameterDirection.Input;
                    // Added after the command is built, so the timeout set in CrearComando already
                    // applies.
                    ComandoBD.Parameters.Add(prmFoto);
                    // The value is assigned after Add, on the same parameter object.
                    prmFoto.Value = _arrayFoto;


                    // Ejecuta el update
                    EjecutarComando(_entidad);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta una orden de sistema.
            /// </summary>
            /// <param name="_sentencia">Sentencia a ejecutar.</param>
            public void Ejecutar(string _sentencia)
            {
                // Runs the given text with no parameters and logs it under the entity
                // "DESCONOCIDO".
                try
                {
                    // Crea el comando
                    CrearComando(_sentencia, new DbParametroLista());

                    // Ejecuta la query
                    EjecutarComando("DESCONOCIDO");
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado con escalar como resultado.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros y los resultados del Procedimiento Almacenado Escalar.</param>
            /// <returns> Valor devuelvo por el Procedimiento Almacenado escalar.</returns>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            public string EscalarPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros)
            {
                // Stays null if an exception is thrown before execution.
                string datoDevuelto = null;
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros);

                    // Ejecuta el escalar
                    datoDevuelto = this.EjecutarEscalar(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Every command parameter, input ones included, is copied back so the caller
                    // can read output and return values.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));

                    // "" when the procedure returns no value.
                    return datoDevuelto;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper. The caller's list is left unchanged when
                    // execution fails.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado con escalar como resultado.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros y los resultados del Procedimiento Almacenado Escalar.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <returns> Valor devuelvo por el Procedimiento Almacenado escalar.</returns>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            public string EscalarPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros, int _timeoutComando)
            {
                // Same rules as the EscalarPA overload without a timeout.
                string datoDevuelto = null;
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros, _timeoutComando);

                    // Ejecuta el escalar
                    datoDevuelto = this.EjecutarEscalar(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Every parameter is copied back, input ones included.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));

                    // "" when the procedure returns no value.
                    return datoDevuelto;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado sin recuperación de valores.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros y los valores de salida del Procedimiento Almacenado.</param>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            public void ComandoPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros)
            {
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros);

                    // Ejecuta el comando
                    EjecutarComando(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Runs after ExecuteNonQuery has finished, so output values are already filled
                    // in.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // The caller's list is replaced only on success.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado sin recuperación de valores.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros y los valores de salida del Procedimiento Almacenado.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            public void ComandoPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros, int _timeoutComando)
            {
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros, _timeoutComando);

                    // Ejecuta el comando
                    EjecutarComando(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Every parameter is copied back after execution.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado con recuperación de un datareader.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros del Procedimiento Almacenado.</param>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader ConsultaPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros)
            {
                // Returned open to the caller.
                DbDataReader drBDD = null;
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros);

                    // Ejecuta la consulta
                    drBDD = EjecutarConsulta(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Copied while the reader is still open.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));

                    // The caller owns the open reader and must close it before the next command.
                    return drBDD;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

            /// <summary>
            /// Ejecuta un procedimiento almacenado con recuperación de un datareader.
            /// </summary>
            /// <param name="_nombreProcedimiento"> Nombre del Pocedimiento Almacenado.</param>
            /// <param name="_listaParametros"> Lista de los parámetros del Procedimiento Almacenado.</param>
            /// <param name="_timeoutComando">Tiempo máximo para ejecutar la query. 30 segundos por defecto. </param>
            /// <remarks> Si _listaParametros no esta vacia, tendrá todos los parámetros de entrada del procedimiento, y cuando se haya lanzado
            /// correctamente el procedimiento se rellenaran los valores de salida del mismo.</remarks>
            /// <returns>Data Reader con el resultado de la consulta.</returns>
            public DbDataReader ConsultaPA(string _nombreProcedimiento, ref DbParametroLista _listaParametros, int _timeoutComando)
            {
                // Returned open to the caller.
                DbDataReader drBDD = null;
                // All errors leave as BDExcepcion.
                try
                {
                    // Comprueba que existe un procedimiento a ejecutar
                    if (string.IsNullOrEmpty(_nombreProcedimiento))
                    {
                        // Thrown inside the try block and wrapped again by the catch below.
                        throw new BDExcepcion("No se ha introducido el nombre del procedimiento.");
                    }

                    // Crea el comando
                    CrearComandoPA(_nombreProcedimiento, _listaParametros, _timeoutComando);

                    // Ejecuta la consulta
                    drBDD = EjecutarConsulta(_nombreProcedimiento);

                    // Rellena los parámetros de salida
                    _listaParametros = new DbParametroLista();
                    // Copied while the reader is still open.
                    foreach (DbParameter parm in ComandoBD.Parameters)
                        _listaParametros.Add(new DbParametro(parm));

                    // The caller owns the open reader.
                    return drBDD;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Same wrapping as the other builders.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (ArgumentNullException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (System.FormatException ex)
                {
                    // Same wrapping as above.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
                catch (BDExcepcion ex)
                {
                    // Errors gain another wrapper.
                    throw new BDExcepcion("Error en:" + MethodBase.GetCurrentMethod() + ex.Message, ex);
                }
            }

        #endregion

            #region MetodosLOPD

            /// <summary>
            /// Guarda en la BDD el registro indicado.
            /// </summary>
            /// <param name="_registro">Información del registro a guardar.</param>
            private void GuardarRegistroLOPD(DatosRegistro _registro)
            {
                // Called from finally blocks and transaction methods. An exception here reaches
                // the caller of the data operation.
                try
                {
                    // NO_REGISTRAR has no case, so nothing is written and no exception is raised.
                    switch (TipoRegistroLOPD)
                    {
                        // Guarda en una BDD
                        case EnlaceBDD.RegistrarLOPD.REGISTRAR_BDD:

                            // Realiza una conexión de la BDD de LOPD
                            Conectar_LOPD();

                            try
                            {
                                // Registra el objeto en la BDD.
                                InsertLOPD(DatosLOPD.RegistrarBDD(AD.Clases.LOPD.LOPD.ObtenerInfoCliente(), _registro));
                            }
                            finally
                            {
                                // Desconecta la BDD
                                Desconectar_LOPD();
                            }

                            // The audit connection is closed again before returning, even when
                            // the insert fails, so none stays open between records.
                            break;

                        // Guarda en un fichero
                        case EnlaceBDD.RegistrarLOPD.REGISTRAR_FICHERO:

                            // Registra el objeto en el fichero.
                            DatosLOPD.RegistrarFichero(AD.Clases.LOPD.LOPD.ObtenerInfoCliente(),_registro);

                            // File mode needs no connection. File handling belongs to DatosLOPD.
                            break;
                    }
                }
                catch (BDExcepcion ex)
                {
                    // Only BDExcepcion is wrapped. Other exceptions from the audit path pass
                    // through unchanged.
                    throw new BDExcepcion("Error al guardar el registro de LOPD:" + ex.Message, ex);
                }
            }

            #endregion
    }
}

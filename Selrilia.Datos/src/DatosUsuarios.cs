/*
 * Reads, saves and deletes users and the collections linked to them, through the shared ConnBDD
 * connection inherited from DatosComun. The listing methods all funnel into two private readers,
 * ListarColecciones_Generico and Listar_Generico, which pick fixed columns, map each row onto a
 * Coleccion or Usuario, and return a list that is never null. Users and collections are joined
 * through the UsuariosColecciones link table, so deletions remove link rows before the rows they
 * point to. Failures come back as DatosExcepcion, and each layer adds its own method name to the
 * message, so a message records the chain of calls that led to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Reflection;

using AD.Clases;
using AD.Clases.Access;
using Selrilia.Clases;
using Excepciones;
using Selrilia.Datos.Comun;
using System.Data;
using Selrilia.Clases.Filtros;

namespace Selrilia.Datos
{
    /// <summary>
    /// Métodos de acceso a datos de usuario
    /// </summary>
    public sealed class DatosUsuarios : DatosComun
    {
        #region Privados

        #region Eliminar

        /// <summary>
        /// Eliminación de una colección y de su relación con los usuarios que la tenían
        /// </summary>
        public void EliminarColeccion(int _ID)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                // Both deletes run inside one transaction, and it is confirmed only after both
                // have gone through.
                ConnBDD.ComenzarTransaccion();

                // Eliminamos los datos
                filtros = new List<FiltroQueryBase>();
                // The empty connector marks this as the only condition. It removes every link row
                // for this collection, whichever user owns it.
                filtros.Add(new FiltroQuery("", new ElementoQuery("IDColeccion", _ID)));
                ConnBDD.Delete("UsuariosColecciones", filtros);

                // Eliminamos los datos
                filtros = new List<FiltroQueryBase>();
                filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                // The collection row is deleted only after its link rows are gone, so no
                // UsuariosColecciones row is left pointing at a missing collection.
                ConnBDD.Delete("Colecciones", filtros);

                // Reached only when both deletes succeed. An exception skips this and goes to the
                // catch blocks below.
                ConnBDD.ConfirmarTransaccion();
            }
            catch (BDExcepcion bdex)
            {
                // Database errors are wrapped with the method name in front, for example
                // "EliminarColeccion:<driver message>", and the original is kept as the inner
                // exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                // Every other exception, including a DatosExcepcion, is wrapped the same way, so
                // callers only ever see a DatosExcepcion from this method.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Eliminación de todas las colecciones de los usuarios que lo tenían
        /// </summary>
        private void EliminarColecciones(int _IDUsuario)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                // Eliminamos los datos
                filtros = new List<FiltroQueryBase>();
                // Only the user's link rows are removed. The Colecciones rows stay in place. This
                // method opens no transaction of its own, so when Eliminar calls it, the delete
                // runs inside Eliminar's transaction.
                filtros.Add(new FiltroQuery("", new ElementoQuery("IDUsuario", _IDUsuario)));
                ConnBDD.Delete("UsuariosColecciones", filtros);
            }
            catch (BDExcepcion bdex)
            {
                // Wraps database errors with this method's name. Eliminar then wraps the result
                // again, so the message reads "Eliminar:EliminarColecciones:<message>".
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        #endregion

        #region Listar

        /// <summary>
        /// Listado de colecciones en función de una tabla y la lista de filtros
        /// </summary>
        private ColeccionLista ListarColecciones_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros,
            List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                // These names go to Select through Util.SerializarCampos. Every column read below
                // must appear in this array, or GetOrdinal fails for that name.
                string[] listacampos = {"ID", "Nombre", "AutoridadNombre", "AutoridadDireccion", "AutoridadPoblacion", 
                    "AutoridadProvincia", "AutoridadPais", "AutoridadCodigoPostal", "AutoridadTelefono","AutoridadFax", 
                    "AutoridadEmail", "AutoridadContacto"};

                // Ejecutamos la consulta y devolvemos resultado
                DbDataReader result = ConnBDD.Select(_entidad, Util.SerializarCampos(listacampos), _listaFiltros, _listaOrdenaciones);

                // Añadimos los valores a la colección
                ColeccionLista lista = new ColeccionLista();
                Coleccion nuevo;
                // Each row becomes one Coleccion. A query with no matching rows gives an empty
                // list, not null.
                while (result.Read())
                {
                    // Creamos el objeto y le asignamos los valores
                    nuevo = new Coleccion();
                    // Columns are found by name through GetOrdinal, so the order of listacampos
                    // does not matter for reading.
                    nuevo.ID = result.GetInt32(result.GetOrdinal("ID"));
                    nuevo.Nombre = result.GetString(result.GetOrdinal("Nombre"));
                    nuevo.AutoridadNombre = result.GetString(result.GetOrdinal("AutoridadNombre"));
                    nuevo.AutoridadDireccion = result.GetString(result.GetOrdinal("AutoridadDireccion"));
                    nuevo.AutoridadPoblacion = result.GetString(result.GetOrdinal("AutoridadPoblacion"));
                    nuevo.AutoridadProvincia = result.GetString(result.GetOrdinal("AutoridadProvincia"));
                    nuevo.AutoridadPais = result.GetString(result.GetOrdinal("AutoridadPais"));
                    nuevo.AutoridadCodigoPostal = result.GetString(result.GetOrdinal("AutoridadCodigoPostal"));
                    
                    // Only the four contact columns are checked for DBNull. When one is null, the
                    // property keeps its default. The columns above are read without a check, so
                    // they are expected to hold values.
                    if (!result.IsDBNull(result.GetOrdinal("AutoridadTelefono")))
                        nuevo.AutoridadTelefono = result.GetString(result.GetOrdinal("AutoridadTelefono"));
                    if (!result.IsDBNull(result.GetOrdinal("AutoridadFax")))
                        nuevo.AutoridadFax = result.GetString(result.GetOrdinal("AutoridadFax"));
                    if (!result.IsDBNull(result.GetOrdinal("AutoridadEmail")))
                        nuevo.AutoridadEmail = result.GetString(result.GetOrdinal("AutoridadEmail"));
                    if (!result.IsDBNull(result.GetOrdinal("AutoridadContacto")))
                        nuevo.AutoridadContacto = result.GetString(result.GetOrdinal("AutoridadContacto"));

                    // Rows are added in the order the reader returns them, which follows the
                    // orderings passed in.
                    lista.Add(nuevo);
                }
                // The reader is closed once all rows are read, before the list is returned.
                result.Close();

                // Devolvemos resultado
                return lista;
            }
            catch (System.ArgumentOutOfRangeException ex)
            {
                // A bad column name passed to GetOrdinal lands here and is rewrapped with this
                // method's name.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (System.InvalidCastException ex)
            {
                // A column whose stored type does not match the Get call used, such as a
                // non-integer ID, is reported here.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (DatosExcepcion exd)
            {
                // Only the message is carried into the new exception; the inner exception is not
                // passed on.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message);
            }
            catch (BDExcepcion exbd)
            {
                // Database failures get an extra "Error de acceso a datos en " prefix in front of
                // the method name.
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exbd.Message, exbd);
            }
        }

        /// <summary>
        /// Listado de colecciones de todos los usuarios
        /// </summary>
        public ColeccionLista ListarColecciones()
        {
            try
            {
                List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
                // All collections are sorted by Nombre.
                ordenaciones.Add(new OrdenQuery("Nombre", true));
                
                // A null filter list means Select receives no conditions, so every row of
                // V_Colecciones is read.
                return this.ListarColecciones_Generico("V_Colecciones", null, ordenaciones);
            }
            catch (DatosExcepcion exd)
            {
                // Adds this method's name in front of the message from ListarColecciones_Generico,
                // for example "ListarColecciones:ListarColecciones_Generico:<message>".
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }

        /// <summary>
        /// Listado de colecciones del usuario que se le pasa
        /// </summary>
        public ColeccionLista ListarColecciones(int _IDUsuario)
        {
            try
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // The filter runs against the view V_Colecciones, so the view must expose
                // IDUsuario even though that column is not among those read.
                filtros.Add(new FiltroQuery(null, new ElementoQuery("IDUsuario", _IDUsuario)));

                List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
                ordenaciones.Add(new OrdenQuery("Nombre", true));
                
                // Listar_Generico calls this overload once for each user it loads, to fill that
                // user's ListaColecciones.
                return this.ListarColecciones_Generico("V_Colecciones", filtros, ordenaciones);
            }
            catch (DatosExcepcion exd)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }
        #endregion

        #region Guardar

        /// <summary>
        /// Guardar una colección nueva en el sistema
        /// </summary>
        public void GuardarColeccion(Coleccion _datos, int _IDUsuario)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            // Set only on the insert branch. It decides below whether a link row is written.
            bool esNueva = false;
            try
            {
                // Elementos
                elementos = new List<ElementoQueryBase>();
                // The same eleven fields are written on insert and on update. Optional contact
                // fields are passed as they are, whether or not they hold a value.
                elementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                elementos.Add(new ElementoQuery("AutoridadNombre", _datos.AutoridadNombre));
                elementos.Add(new ElementoQuery("AutoridadDireccion", _datos.AutoridadDireccion));
                elementos.Add(new ElementoQuery("AutoridadPoblacion", _datos.AutoridadPoblacion));
                elementos.Add(new ElementoQuery("AutoridadProvincia", _datos.AutoridadProvincia));
                elementos.Add(new ElementoQuery("AutoridadPais", _datos.AutoridadPais));
                elementos.Add(new ElementoQuery("AutoridadCodigoPostal", _datos.AutoridadCodigoPostal));
                elementos.Add(new ElementoQuery("AutoridadTelefono", _datos.AutoridadTelefono));
                elementos.Add(new ElementoQuery("AutoridadFax", _datos.AutoridadFax));
                elementos.Add(new ElementoQuery("AutoridadEmail", _datos.AutoridadEmail));
                elementos.Add(new ElementoQuery("AutoridadContacto", _datos.AutoridadContacto));

                // Guardar el registro en función del ID pasado
                if (_datos.ID <= 0)
                {
                    // Inserción
                    esNueva = true;
                    // The ID column is not in the list, so the database assigns it.
                    ConnBDD.Insert("Colecciones", elementos);

                    // Recuperar el ID de esa inserción
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    // The new ID is read back as the highest ID in the table rather than from the
                    // insert itself, so it is only the row just written while no other insert
                    // lands in between.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Colecciones", elementos, null));
                }
                else
                {
                    // Actualización
                    filtros = new List<FiltroQueryBase>();
                    // Any ID above zero is treated as an existing row. For example, ID 7 updates
                    // the Colecciones row with ID 7, and _IDUsuario is not used on this path.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Colecciones", elementos, filtros);
                }

                // Si es una colección nueva
                if (esNueva)
                {
                    // Relacionamos en la tabla usuario-colección
                    elementos = new List<ElementoQueryBase>();
                    // For example, a new collection given ID 12 and saved for user 3 adds the link
                    // row (IDColeccion 12, IDUsuario 3).
                    elementos.Add(new ElementoQuery("IDColeccion", _datos.ID));
                    elementos.Add(new ElementoQuery("IDUsuario", _IDUsuario));
                    ConnBDD.Insert("UsuariosColecciones", elementos);
                }
            }
            catch (BDExcepcion bdex)
            {
                // Unlike the delete methods, there is no catch-all here. Exceptions other than
                // these three types propagate without being wrapped.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (System.ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (System.InvalidCastException ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        #endregion

        #region Obtener

        /// <summary>
        /// Obtener una colección
        /// </summary>
        public Coleccion ObtenerColeccion(int _ID)
        {
            try
            {
                // Filtros
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // Filters the view by the collection's own ID.
                filtros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));

                // No ordering is passed, since at most one row is expected.
                ColeccionLista lista = ListarColecciones_Generico("V_Colecciones", filtros, null);
                if (lista == null)
                    return null;
                if (lista.Count == 0)
                    return null;

                // If more than one row matched, only the first is returned.
                return lista[0];
            }
            catch (DatosExcepcion exd)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }
        #endregion
        #endregion

        #region Públicos

        #region Eliminar

        /// <summary>
        /// Eliminación del usuario cuyo ID se indica
        /// </summary>
        public void Eliminar(int _ID)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                // The link-row delete and the user delete share this transaction.
                ConnBDD.ComenzarTransaccion();

                // Eliminamos las colecciones relacionadas con el usuario si las hubiera
                this.EliminarColecciones(_ID);
                
                // Eliminamos los datos
                filtros = new List<FiltroQueryBase>();
                // Removes the user row by ID. This runs after EliminarColecciones has already
                // removed the user's link rows.
                filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Usuarios", filtros);

                // Confirmed only after both the link rows and the user row have been deleted.
                ConnBDD.ConfirmarTransaccion();
            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                // Any failure, including one already wrapped by EliminarColecciones, is wrapped
                // again with this method's name.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        #endregion

        #region Listar

        /// <summary>
        /// Listado de usuarios en función de una tabla y la lista de filtros
        /// </summary>
        private UsuarioLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros,
            List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                // Read directly from the Usuarios table. Every column read below must be named
                // here.
                string[] listacampos = {"ID", "Login", "Clave", "Nombre", "Apellido1", "Apellido2", 
                    "Identificacion", "Direccion", "Poblacion", "Provincia", "CodigoPostal",
                    "Pais", "Telefono", "Fax", "Email", "Cites", "NucleoZoologico", "EsAdministrador"};

                // Ejecutamos la consulta y devolvemos resultado
                DbDataReader result = ConnBDD.Select(_entidad, Util.SerializarCampos(listacampos), _listaFiltros, _listaOrdenaciones);

                // Añadimos los valores a la colección
                UsuarioLista lista = new UsuarioLista();
                Usuario nuevo;
                while (result.Read())
                {
                    // Creamos el objeto y le asignamos los valores
                    nuevo = new Usuario();
                    nuevo.ID = result.GetInt32(result.GetOrdinal("ID"));
                    nuevo.Login = result.GetString(result.GetOrdinal("Login"));
                    // Clave is copied exactly as stored, with no conversion.
                    nuevo.Clave = result.GetString(result.GetOrdinal("Clave"));
                    nuevo.Nombre = result.GetString(result.GetOrdinal("Nombre"));
                    nuevo.Apellido1 = result.GetString(result.GetOrdinal("Apellido1"));

                    // Apellido2 is the only name field allowed to be null. When it is null, the
                    // property keeps its default.
                    if (!result.IsDBNull(result.GetOrdinal("Apellido2")))
                        nuevo.Apellido2 = result.GetString(result.GetOrdinal("Apellido2"));

                    nuevo.Identificacion = result.GetString(result.GetOrdinal("Identificacion"));
                    nuevo.Direccion = result.GetString(result.GetOrdinal("Direccion"));
                    nuevo.Poblacion = result.GetString(result.GetOrdinal("Poblacion"));
                    nuevo.Provincia = result.GetString(result.GetOrdinal("Provincia"));
                    nuevo.CodigoPostal = result.GetString(result.GetOrdinal("CodigoPostal"));
                    nuevo.Pais = result.GetString(result.GetOrdinal("Pais"));

                    // The contact and registration fields below are optional, and each is set only
                    // when the column is not null.
                    if (!result.IsDBNull(result.GetOrdinal("Telefono")))
                        nuevo.Telefono = result.GetString(result.GetOrdinal("Telefono"));
                    if (!result.IsDBNull(result.GetOrdinal("Fax")))
                        nuevo.Fax = result.GetString(result.GetOrdinal("Fax"));
                    if (!result.IsDBNull(result.GetOrdinal("Email")))
                        nuevo.Email = result.GetString(result.GetOrdinal("Email"));
                    if (!result.IsDBNull(result.GetOrdinal("Cites")))
                        nuevo.Cites = result.GetString(result.GetOrdinal("Cites"));
                    if (!result.IsDBNull(result.GetOrdinal("NucleoZoologico")))
                        nuevo.NucleoZoologico = result.GetString(result.GetOrdinal("NucleoZoologico"));

                    // EsAdministrador must be a non-null boolean column for GetBoolean to succeed.
                    nuevo.EsAdministrador = result.GetBoolean(result.GetOrdinal("EsAdministrador"));

                    lista.Add(nuevo);
                }
                // The reader is closed before the per-user collection queries below are issued on
                // the same connection.
                result.Close();

                // Recorremos los usuarios obtenidos y obtenemos sus colecciones
                foreach (Usuario usuarioTmp in lista)
                {
                    // Each user costs one more query. For example, listing 3 users runs 1 user
                    // query plus 3 collection queries.
                    usuarioTmp.ListaColecciones = this.ListarColecciones(usuarioTmp.ID);
                }

                // Devolvemos resultado
                return lista;
            }
            catch (System.ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (System.InvalidCastException ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (DatosExcepcion exd)
            {
                // As in ListarColecciones_Generico, the rewrapped exception keeps only the
                // message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message);
            }
            catch (BDExcepcion exbd)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exbd.Message, exbd);
            }
        }

        /// <summary>
        /// Listado de todos los usuarios
        /// </summary>
        public UsuarioLista Listar()
        {
            try
            {
                List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
                // Users are sorted by Login.
                ordenaciones.Add(new OrdenQuery("Login", true));
                
                // Passing null filters selects every user.
                return this.Listar_Generico("Usuarios", null, ordenaciones);
            }
            catch (DatosExcepcion exd)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }

        /// <summary>
        /// Listado de usuarios según filtros
        /// </summary>
        public UsuarioLista Listar(FiltroUsuarios _filtros)
        {
            List<FiltroQueryBase> filtros;
            // Holds the connector for the next condition. It is null for the first condition added
            // and "AND" for every one after it.
            string filtroSiguiente = null;
            try
            {
                // Filtros
                filtros = new List<FiltroQueryBase>();
                // A null _filtros, or one with no flags set, leaves the filter list empty, and all
                // users are returned.
                if (_filtros != null)
                {
                    if (_filtros.PorLogin)
                    {
                        // Doubles each single quote so the login can sit inside the quoted
                        // literal. For example, O'Neil becomes 'O''Neil'. A null Login is treated
                        // as an empty string. The condition compares Login to that text with
                        // StrComp in mode 0 and expects 0; in Access, mode 0 is a binary
                        // comparison, so letter case must match.
                        filtros.Add(new FiltroQuery(filtroSiguiente, 
                            new ElementoQuery("StrComp", "(Login, '" + (_filtros.Login ?? "").Replace("'", "''") + "', 0) = ", (short)0)));
                        // Any condition added after this one is joined with AND.
                        filtroSiguiente = "AND";
                    }
                    if (_filtros.PorClave)
                    {
                        // Clave is compared as a plain equality through ElementoQuery. When both
                        // flags are set, this condition gets the "AND" connector.
                        filtros.Add(new FiltroQuery(filtroSiguiente,
                            new ElementoQuery("Clave", _filtros.Clave)));
                        filtroSiguiente = "AND";
                    }
                }

                List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
                ordenaciones.Add(new OrdenQuery("Login", true));
                
                // Uses the same reader as Listar(), so each matching user also gets its
                // collections loaded.
                return Listar_Generico("Usuarios", filtros, ordenaciones);
            }
            catch (DatosExcepcion exd)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }
        #endregion

        #region Guardar

        /// <summary>
        /// Guardar un usuario nuevo en el sistema
        /// </summary>
        public void Guardar(Usuario _datos)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                // Elementos
                elementos = new List<ElementoQueryBase>();
                // All seventeen fields are written on both insert and update. The collections are
                // not saved here.
                elementos.Add(new ElementoQuery("Login", _datos.Login));
                elementos.Add(new ElementoQuery("Clave", _datos.Clave));
                elementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                elementos.Add(new ElementoQuery("Apellido1", _datos.Apellido1));
                elementos.Add(new ElementoQuery("Apellido2", _datos.Apellido2));
                elementos.Add(new ElementoQuery("Identificacion", _datos.Identificacion));
                elementos.Add(new ElementoQuery("Direccion", _datos.Direccion));
                elementos.Add(new ElementoQuery("Poblacion", _datos.Poblacion));
                elementos.Add(new ElementoQuery("Provincia", _datos.Provincia));
                elementos.Add(new ElementoQuery("CodigoPostal", _datos.CodigoPostal));
                elementos.Add(new ElementoQuery("Pais", _datos.Pais));
                elementos.Add(new ElementoQuery("Telefono", _datos.Telefono));
                elementos.Add(new ElementoQuery("Fax", _datos.Fax));
                elementos.Add(new ElementoQuery("Email", _datos.Email));
                elementos.Add(new ElementoQuery("Cites", _datos.Cites));
                elementos.Add(new ElementoQuery("NucleoZoologico", _datos.NucleoZoologico));
                // The boolean is passed directly as the value for EsAdministrador.
                elementos.Add(new ElementoQuery("EsAdministrador", _datos.EsAdministrador));
                
                // Guardar el registro en función del ID pasado
                if (_datos.ID <= 0)
                {
                    // Inserción
                    ConnBDD.Insert("Usuarios", elementos);
                    
                    // Recuperar el ID de esa inserción
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    // Same read-back as for collections: MAX(ID) is taken as the new user's ID.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Usuarios", elementos, null));
                }
                else
                {
                    // Actualización
                    filtros = new List<FiltroQueryBase>();
                    // An ID above zero updates the existing user row. Its links in
                    // UsuariosColecciones are left untouched.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Usuarios", elementos, filtros);
                }
            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (System.ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (System.InvalidCastException ex)
            {
                // As with GuardarColeccion, exceptions other than these three types propagate
                // without being wrapped.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        #endregion

        #region Obtener

        /// <summary>
        /// Obtener un usuario
        /// </summary>
        public Usuario Obtener(int _ID)
        {
            try
            {
                // Filtros
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // The null connector marks this as the only condition, matching the user's ID.
                filtros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));

                // Goes through Listar_Generico, so the returned user comes with ListaColecciones
                // already filled.
                UsuarioLista lista = Listar_Generico("Usuarios", filtros, null);
                if (lista == null)
                    return null;
                if (lista.Count == 0)
                    return null;

                // Returns null when no user has that ID, and the first row otherwise.
                return lista[0];
            }
            catch (DatosExcepcion exd)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exd.Message, exd);
            }
        }
        #endregion

        #endregion
    }
}

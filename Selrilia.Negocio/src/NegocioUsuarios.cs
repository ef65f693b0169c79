using System;
using System.Reflection;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Filtros;
using Selrilia.Clases.Util.Seguridad.Rijndael;
using Selrilia.Datos;
using Excepciones;

namespace Selrilia.Negocio
{
    /// <summary>
    ///     Negocio de los usuarios
    /// </summary>
    public class NegocioUsuarios : IDisposable
    {
        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Comprobar si el login y contraseña introducidos son válidos
        /// </summary>
        /// <param name="_login">Nombre del usuario</param>
        /// <param name="_clave">Contraseña del usuario</param>
        /// <param name="_datosUsuario">En caso de ser correctos los datos de usuario se obtienen con esta propiedad</param>
        /// <returns>Devuelve true si los datos son correctos y false en caso contrario</returns>
        public bool Autentificar(string _login, string _clave, out Usuario _datosUsuario)
        {
            try
            {
                // The out value is set first so every false return leaves it null.
                _datosUsuario = null;

                UsuarioLista _usuarios;
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    FiltroUsuarios _filtro = new FiltroUsuarios();
                    _filtro.BuscarLogin(_login);
                    // Login only works if Rijndael.Cifrar returns the same text each time for the
                    // same input and second argument, because the stored clave is matched by
                    // filter, not decrypted. Nuevo and Editar must keep using the same "USUARIOS"
                    // argument.
                    _filtro.BuscarClave(Rijndael.Cifrar(_clave, "USUARIOS"));

                    _usuarios = _datos.Listar(_filtro);
                }

                // A null list counts as a failed login.
                if (_usuarios == null)
                {
                    return false;
                }

                // Zero matches and more than one match both fail, so duplicate login and clave
                // pairs can never sign in.
                if (_usuarios.Count != 1)
                {
                    return false;
                }

                _datosUsuario = _usuarios[0];
                return true;
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Eliminar un usuario
        /// </summary>
        /// <param name="_ID">Identificador del usuario a eliminar</param>
        public EResultados Eliminar(int _ID)
        {
            // Only DatosExcepcion is wrapped, as NegocioExcepcion with the method name prefixed;
            // other exceptions pass through.
            try
            {
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    _datos.Eliminar(_ID);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Eliminar una colección
        /// </summary>
        /// <param name="_ID">Identificador de la colección a eliminar</param>
        public EResultados EliminarColeccion(int _ID)
        {
            try
            {
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    _datos.EliminarColeccion(_ID);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener todos los usuarios
        /// </summary>
        /// <returns>Devuelve la lista de usuarios</returns>
        public UsuarioLista Listar()
        {
            try
            {
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    return _datos.Listar();
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar los datos de un usuario
        /// </summary>
        /// <param name="_datos">Usuario a guardar</param>
        public EResultados Nuevo(Usuario _datos)
        {
            try
            {
                using (DatosUsuarios _datosUsr = new DatosUsuarios())
                {
                    _datos.ID = -1;//PARA QUE CREA UNO NUEVO
                    // Clave is overwritten on the caller's object, which holds the encrypted text
                    // afterwards. Passing the same object to Nuevo or Editar again would encrypt
                    // it twice.
                    _datos.Clave = Rijndael.Cifrar(_datos.Clave, "USUARIOS");
                    _datosUsr.Guardar(_datos);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar una colección
        /// </summary>
        /// <param name="_datos">Colección a guardar</param>
        /// <param name="_IDUsuario">Identificador del usuario</param>
        public EResultados NuevaColeccion(Coleccion _datos, int _IDUsuario)
        {
            try
            {
                using (DatosUsuarios _datosUsr = new DatosUsuarios())
                {
                    _datos.ID = -1;//PARA QUE CREA UNO NUEVO
                    _datosUsr.GuardarColeccion(_datos, _IDUsuario);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar un usuario
        /// </summary>
        /// <param name="_datos">El usuario a editar</param>
        public EResultados Editar(Usuario _datos)
        {
            try
            {
                using (DatosUsuarios _datosUsr = new DatosUsuarios())
                {
                    // A negative ID, which Nuevo uses to mark a new user, is refused with
                    // IDInvalido instead of an exception.
                    if (_datos.ID < 0)
                    {
                        return EResultados.IDInvalido;
                    }

                    // A DatosExcepcion from this lookup stops the edit before anything is saved.
                    Usuario _usuario = _datosUsr.Obtener(_datos.ID);
                    // Editar always encrypts, so _datos.Clave must hold the plain password. A
                    // value already encrypted would be encrypted again and no longer match at
                    // login. The caller's object is changed in place.
                    _datos.Clave = Rijndael.Cifrar(_datos.Clave, "USUARIOS");
                    _datosUsr.Guardar(_datos);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar una colección
        /// </summary>
        /// <param name="_datos">La colección a editar</param>
        /// <param name="_IDUsuario">Identificador del usuario</param>
        public EResultados EditarColeccion(Coleccion _datos, int _IDUsuario)
        {
            try
            {
                using (DatosUsuarios _datosUsr = new DatosUsuarios())
                {
                    // This is the same negative-ID guard as Editar; -1 is the new-collection
                    // marker used by NuevaColeccion.
                    if (_datos.ID < 0)
                    {
                        return EResultados.IDInvalido;
                    }

                    // A DatosExcepcion from this lookup stops the edit before GuardarColeccion
                    // runs.
                    Coleccion _usuario = _datosUsr.ObtenerColeccion(_datos.ID);
                    _datosUsr.GuardarColeccion(_datos, _IDUsuario);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener un usuario por su identificador
        /// </summary>
        /// <param name="_ID">Identificador del usuario</param>
        /// <returns>Devuelve el usuario</returns>
        public Usuario Obtener(int _ID)
        {
            try
            {
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    return _datos.Obtener(_ID);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener una colección por su identificador
        /// </summary>
        /// <param name="_ID">Identificador de la colección</param>
        /// <returns>Devuelve la colección</returns>
        public Coleccion ObtenerColeccion(int _ID)
        {
            try
            {
                using (DatosUsuarios _datos = new DatosUsuarios())
                {
                    return _datos.ObtenerColeccion(_ID);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }
    }
}

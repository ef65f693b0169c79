using System;
using System.Reflection;
using Selrilia.Clases.Comunicacion;
using Selrilia.Datos.Comun;
using Excepciones;

namespace Selrilia.Negocio
{
    /// <summary>
    /// Each method opens and disposes its own DatosComun, so the class holds no state and Dispose
    /// has nothing to release.
    /// </summary>
    public class NegocioComun : IDisposable
    {
        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Obtener la versión que tiene actualmente la base de datos
        /// </summary>
        /// <returns>Versión de la base de datos</returns>
        public string ObtenerVersionBDD()
        {
            try
            {
                using (DatosComun _datos = new DatosComun())
                {
                    // The version is read from the static DatosComun.Version, not from _datos. The
                    // instance is still constructed, so a DatosExcepcion from it is wrapped below.
                    return DatosComun.Version;
                }
            }
            catch (DatosExcepcion e)
            {
                // Only DatosExcepcion is wrapped, with the method name as prefix, e.g.
                // "ObtenerVersionBDD:" followed by the original message. Other exceptions pass
                // through.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }

        /// <summary>
        ///     Obtener la versión que tiene actualmente la base de datos
        /// </summary>
        /// <param name="_cadenaConexion">Cadena de conexión de la base de datos</param>
        /// <returns>Versión de la base de datos</returns>
        public string ObtenerVersionBDD(string _cadenaConexion)
        {
            try
            {
                using (DatosComun _datos = new DatosComun())
                {
                    // The version comes from the database reached by _cadenaConexion.
                    return _datos.ObtenerVersionBDDExterna(_cadenaConexion);
                }
            }
            catch (DatosExcepcion e)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }

        /// <summary>
        ///     Guardar la versión actual de la base de datos
        /// </summary>
        /// <param name="_nuevaVersion">Cadena de la nueva versión de la base de datos</param>
        public EResultados GuardarVersionBDD(string _nuevaVersion)
        {
            try
            {
                using (DatosComun _datos = new DatosComun())
                {
                    // OK is returned only if GuardarConfiguracion does not throw. A failure
                    // surfaces as NegocioExcepcion, never as another EResultados value.
                    _datos.GuardarConfiguracion(_nuevaVersion);
                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion e)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }

        /// <summary>
        ///     Desconectar la base de datos SQLite
        /// </summary>
        public void DesconectarBD()
        {
            // There is no try/catch here, so a DatosExcepcion reaches the caller unwrapped.
            using (DatosComun _datos = new DatosComun())
            {
                _datos.DesconectarBD();
            }
        }
    }
}

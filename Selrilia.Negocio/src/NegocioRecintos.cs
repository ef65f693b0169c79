using System;
using System.Reflection;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Filtros;
using Selrilia.Datos;
using Excepciones;

namespace Selrilia.Negocio
{
    /// <summary>
    ///     Negocio de los recintos
    /// </summary>
    public class NegocioRecintos : IDisposable
    {
        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Eliminar un recinto
        /// </summary>
        /// <param name="_ID">Identificador del recinto a eliminar</param>
        public EResultados Eliminar(int _ID)
        {
            try
            {
                using (DatosRecintos _datos = new DatosRecintos())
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
        ///     Listar los recintos de una colección
        /// </summary>
        /// <param name="_filtros">Filtros de la búsqueda, null para todos</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <returns>Devuelve la lista de recintos</returns>
        public RecintoLista Listar(FiltroRecinto _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosRecintos _datos = new DatosRecintos())
                {
                    return _datos.Listar(_filtros, _IDColeccion);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar un recinto nuevo en una colección
        /// </summary>
        /// <param name="_datos">Datos del recinto</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        public EResultados Nuevo(Recinto _datos, int _IDColeccion)
        {
            try
            {
                using (DatosRecintos _datosRec = new DatosRecintos())
                {
                    _datos.ID = -1;
                    _datosRec.Guardar(_datos, _IDColeccion);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }
    }
}

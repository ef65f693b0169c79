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
    ///     Negocio de las puestas
    /// </summary>
    public class NegocioPuestas : IDisposable
    {
        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Eliminar una puesta
        /// </summary>
        /// <param name="_ID">Identificador de la puesta a eliminar</param>
        public EResultados Eliminar(int _ID)
        {
            // Each method opens its own DatosPuestas. Only DatosExcepcion is wrapped, as
            // NegocioExcepcion with the method name prefixed; other exceptions pass through.
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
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
        ///     Eliminar un huevo de una puesta
        /// </summary>
        /// <param name="_ID">Identificador del huevo a eliminar</param>
        public EResultados EliminarHuevo(int _ID)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
                {
                    _datos.EliminarHuevo(_ID);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Listar los puestas de huevos de una colección
        /// </summary>
        /// <param name="_filtros">Los filtros que se van a utilizar en la búsqueda de puestas</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <returns>Devuelvel la lista de puestas</returns>
        public PuestaLista Listar(FiltroPuestas _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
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
        ///     Listar los huevos de una puesta
        /// </summary>
        /// <param name="_filtros">Filtros de la búsqueda</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <returns>Devuelve la lista de huevos de la puesta</returns>
        public HuevoLista ListarHuevos(FiltroHuevos _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
                {
                    return _datos.ListarHuevos(_filtros, _IDColeccion);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Listar de los huevos de madre una puesta
        /// </summary>
        /// <param name="_IDMadre">Identificador de la puesta</param>
        /// <returns>Devuelve la lista de huevos de madre</returns>
        public HuevoLista ListarHuevos(int _IDMadre)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
                {
                    // This overload lists by _IDMadre through ListarHuevosMadre; the other one
                    // takes filters and a collection.
                    return _datos.ListarHuevosMadre(_IDMadre);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar una puesta
        /// </summary>
        /// <param name="_datos">Datos de la puesta</param>
        /// <param name="_listaHuevos">Lista huevos de la puesta</param>
        public EResultados Nueva(Puesta _datos, HuevoCompletoLista _listaHuevos, int _IDColeccion)
        {
            try
            {
                using (DatosPuestas _datosPtsa = new DatosPuestas())
                {
                    // -1 marks the puesta as new for Guardar, and any ID the caller set is
                    // discarded.
                    _datos.ID = -1;
                    _datosPtsa.Guardar(_datos, _IDColeccion);

                    // Huevos are saved one by one with no rollback in this method. If one fails,
                    // the puesta and earlier huevos stay stored and NegocioExcepcion is thrown. A
                    // null list throws NullReferenceException unwrapped after the puesta is saved.
                    // An empty list saves only the puesta. The huevos keep their own IDs, unlike
                    // in NuevoHuevoCompleto.
                    foreach (HuevoCompleto _huevo in _listaHuevos)
                    {
                        // _datos.ID is read after Guardar, so each huevo is linked to whatever ID
                        // Guardar left on the puesta object.
                        _datosPtsa.GuardarHuevoCompleto(_huevo, _IDColeccion, _datos.ID);
                    }

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar un huevo completo
        /// </summary>
        /// <param name="_datos">Los datos del huevo</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <param name="_IDPuesta">Identificador de la puesta</param>
        public EResultados NuevoHuevoCompleto(HuevoCompleto _datos, int _IDColeccion, int? _IDPuesta)
        {
            try
            {
                using (DatosPuestas _datosPtsa = new DatosPuestas())
                {
                    // The ID is forced to -1 so the huevo is stored as new, whatever ID it
                    // carried.
                    _datos.ID = -1;
                    // A null _IDPuesta is passed to the data layer as -1.
                    _datosPtsa.GuardarHuevoCompleto(_datos, _IDColeccion, _IDPuesta.HasValue ? _IDPuesta.Value : -1);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar los datos de un huevo completo
        /// </summary>
        /// <param name="_datos">Los datos del huevo</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <param name="_IDPuesta">Identificador de la puesta</param>
        public EResultados EditarHuevoCompleto(HuevoCompleto _datos, int _IDColeccion, int? _IDPuesta)
        {
            try
            {
                using (DatosPuestas _datosPtsa = new DatosPuestas())
                {
                    // The huevo's own ID is kept and not checked, unlike Editar for a puesta. A
                    // null _IDPuesta becomes -1 as in NuevoHuevoCompleto.
                    _datosPtsa.GuardarHuevoCompleto(_datos, _IDColeccion, _IDPuesta.HasValue ? _IDPuesta.Value : -1);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar los datos de una puesta
        /// </summary>
        /// <param name="_datos">Los datos a editar</param>
        public EResultados Editar(Puesta _datos, int _IDColeccion)
        {
            try
            {
                using (DatosPuestas _datosPtsa = new DatosPuestas())
                {
                    // Guardar is shared with Nueva, where -1 marks a new puesta. Negative IDs are
                    // refused with IDInvalido instead of an exception, so Editar never reaches
                    // Guardar with that marker.
                    if (_datos.ID < 0)
                    {
                        return EResultados.IDInvalido;
                    }

                    _datosPtsa.Guardar(_datos, _IDColeccion);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar los datos de una puesta
        /// </summary>
        /// <param name="_datos">Los datos a editar</param>
        /// <param name="_IDColeccion">Identificador de la colección a la que pertenece</param>
        /// <param name="_listaHuevos">La lista de huevos de la puesta</param>
        public EResultados Editar(Puesta _datos, int _IDColeccion, HuevoCompletoLista _listaHuevos)
        {
            try
            {
                using (DatosPuestas _datosPtsa = new DatosPuestas())
                {
                    // This is the same negative-ID guard as the other Editar overload, returned
                    // before anything is written.
                    if (_datos.ID < 0)
                    {
                        return EResultados.IDInvalido;
                    }

                    _datosPtsa.Guardar(_datos, _IDColeccion);

                    // Only the huevos in the list are saved, each with its own ID, and none is
                    // deleted here. A failure part way leaves the puesta and earlier huevos
                    // stored. A null list throws NullReferenceException after the puesta is saved.
                    foreach (HuevoCompleto _huevo in _listaHuevos)
                    {
                        _datosPtsa.GuardarHuevoCompleto(_huevo, _IDColeccion, _datos.ID);
                    }

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener los datos de una puesta
        /// </summary>
        /// <param name="_ID">Identificador de la puesta</param>
        /// <returns>Devuelve los datos de la puesta</returns>
        public Puesta Obtener(int _ID)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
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
        ///     Obtener el número del huevo para una puesta
        /// </summary>
        /// <param name="_IDMadre">Identificador de la puesta</param>
        /// <returns>Devuelve el número de huevo válido</returns>
        public int ObtenerNumeroHuevo(int _IDMadre)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
                {
                    // The number is returned as computed by the data layer; this layer adds no
                    // check.
                    return _datos.ObtenerNumeroHuevo(_IDMadre);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener los datos de un huevo completo
        /// </summary>
        /// <param name="_ID">Identificador del huevo</param>
        /// <returns>Devuelve el huevo completo</returns>
        public HuevoCompleto ObtenerHuevoCompleto(int _ID)
        {
            try
            {
                using (DatosPuestas _datos = new DatosPuestas())
                {
                    return _datos.ObtenerHuevoCompleto(_ID);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }
    }
}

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
    ///     Negocio de las especies, sus géneros y subespecies
    /// </summary>
    public class NegocioEspecies : IDisposable
    {
        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Listar los géneros de todas las colecciones
        /// </summary>
        /// <returns>Devuelve la lista de géneros</returns>
        public ItemsLista ListarGeneros()
        {
            try
            {
                using (DatosEspecies _datos = new DatosEspecies())
                {
                    return _datos.ListarGeneros();
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Listar los géneros de una colección
        /// </summary>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <returns>Devuelve la lista de géneros</returns>
        public ItemsLista ListarGeneros(int _IDColeccion)
        {
            try
            {
                using (DatosEspecies _datos = new DatosEspecies())
                {
                    return _datos.ListarGeneros(_IDColeccion);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Listar las especies de una colección
        /// </summary>
        /// <param name="_filtros">Filtros de la búsqueda, null para todas</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <returns>Devuelve la lista de especies</returns>
        public EspecieLista Listar(FiltroEspecies _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosEspecies _datos = new DatosEspecies())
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
        ///     Listar las subespecies de una especie
        /// </summary>
        /// <param name="_IDEspecie">Identificador de la especie, null para todas</param>
        /// <returns>Devuelve la lista de subespecies</returns>
        public ItemsLista ListarSubespecies(int? _IDEspecie)
        {
            try
            {
                using (DatosEspecies _datos = new DatosEspecies())
                {
                    return _datos.ListarSubespecies(_IDEspecie);
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar una especie nueva en una colección
        /// </summary>
        /// <param name="_datos">Datos de la especie</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <param name="_IDGenero">Identificador del género</param>
        public EResultados Nueva(Especie _datos, int _IDColeccion, int _IDGenero)
        {
            try
            {
                using (DatosEspecies _datosEsp = new DatosEspecies())
                {
                    _datos.ID = -1;
                    _datosEsp.Guardar(_datos, _IDColeccion, _IDGenero);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Editar los datos de una especie
        /// </summary>
        /// <param name="_datos">Datos de la especie</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        /// <param name="_IDGenero">Identificador del género</param>
        public EResultados Editar(Especie _datos, int _IDColeccion, int _IDGenero)
        {
            try
            {
                using (DatosEspecies _datosEsp = new DatosEspecies())
                {
                    if (_datos.ID < 0)
                    {
                        return EResultados.IDInvalido;
                    }

                    _datosEsp.Guardar(_datos, _IDColeccion, _IDGenero);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar un género nuevo en una colección
        /// </summary>
        /// <param name="_datos">Datos del género</param>
        /// <param name="_IDColeccion">Identificador de la colección</param>
        public EResultados NuevoGenero(Item _datos, int _IDColeccion)
        {
            try
            {
                using (DatosEspecies _datosEsp = new DatosEspecies())
                {
                    _datos.ID = -1;
                    _datosEsp.GuardarGenero(_datos, _IDColeccion);

                    return EResultados.OK;
                }
            }
            catch (DatosExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar una subespecie nueva de una especie
        /// </summary>
        /// <param name="_datos">Datos de la subespecie</param>
        /// <param name="_IDEspecie">Identificador de la especie</param>
        public EResultados NuevaSubespecie(ItemRelacionado _datos, int _IDEspecie)
        {
            try
            {
                using (DatosEspecies _datosEsp = new DatosEspecies())
                {
                    _datos.ID = -1;
                    _datosEsp.GuardarSubespecie(_datos, _IDEspecie);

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

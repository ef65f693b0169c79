using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Datos;
using Excepciones;

namespace Selrilia.Negocio
{

    /// <summary>
    /// Not IDisposable, unlike the other Negocio classes. Each method opens and disposes its own
    /// DatosAgenda.
    /// </summary>
    public class NegocioContactos
    {
        /// <summary>
        ///     Guardar un contacto en la agenda
        /// </summary>
        /// <param name="_item">Contacto a guardar</param>
        public void Guardar(Contacto _item)
        {
            try
            {
                using (DatosAgenda d = new DatosAgenda())
                {
                    d.Guardar(_item);
                }
            }
            catch (BDExcepcion Ex)
            {
                // Every exception is rewrapped as DatosExcepcion with the method name prefixed to
                // the message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Obtener la lista de contactos de la agenda
        /// </summary>
        /// <param name="_filtros">Filtros para aplicar en la búsqueda</param>
        /// <returns>Devuelve los contactos obtenidos de la base de datos con los filtros aplicado</returns>
        public ObservableCollection<Contacto> Listar(FiltroAgenda _filtros)
        {
            try
            {
                using (DatosAgenda d = new DatosAgenda())
                {
                    return d.Listar(_filtros);
                }
            }
            catch (BDExcepcion Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Eliminar un contacto
        /// </summary>
        /// <param name="_item">Contacto a eliminar</param>
        public void Eliminar(Contacto _item)
        {
            // There is no try/catch, so any exception from Eliminar reaches the caller unwrapped.
            using (DatosAgenda d = new DatosAgenda())
            {
                d.Eliminar(_item);
            }
        }

        /// <summary>
        ///     Comprobar si un contacto de la agenda está repetido
        /// </summary>
        /// <param name="_item">Contacto a guardar en la base de datos</param>
        /// <param name="_campo">Campo por el que está duplicado (CITES o DNI)</param>
        /// <returns>Devuelve true si los datos están repetidos y false en caso contrario</returns>
        public bool EstaRepetido(Contacto _item, out string _campo)
        {
            FiltroAgenda _busqueda = new FiltroAgenda();

            bool _repetido = false;
            // With both DNI and Cites empty no query runs, the result is false and _campo is null.
            if ((!string.IsNullOrEmpty(_item.DNI)) || (!String.IsNullOrEmpty(_item.Cites)))
            {
                using (DatosAgenda d = new DatosAgenda())
                {
                    // Cites is checked first. On a match the DNI query is skipped, so _campo
                    // reports " Cites" even when DNI is also repeated. Any count above zero counts
                    // as repeated.
                    if (!String.IsNullOrEmpty(_item.Cites))
                    {
                        _busqueda.BuscarPorCitesExacto(_item.Cites);
                        if (d.Listar(_busqueda).Count > 0)
                        {
                            _repetido = true;
                            // The leading space in " Cites" and " DNI" is part of the value
                            // callers receive.
                            _campo = " Cites";
                        }
                    }
                    if (!_repetido)
                    {
                        if (!string.IsNullOrEmpty(_item.DNI))
                        {
                            // A new filter is built so the DNI search carries only the DNI
                            // criterion.
                            _busqueda = new FiltroAgenda();
                            _busqueda.BuscarPorDNIExacto(_item.DNI);
                            if (d.Listar(_busqueda).Count > 0)
                            {
                                _campo = " DNI";
                                _repetido = true;
                            }
                            else
                            {
                                _campo = null;
                            }
                        }
                        else
                        {
                            _campo = null;
                        }
                    }
                    else
                    {
                        // This is reassigned because an out parameter must be definitely assigned
                        // on every path. The assignment inside the Cites branch alone does not
                        // satisfy the compiler.
                        _campo = " Cites";
                    }
                }
            }
            else
            {
                _campo = null;
            }

            return _repetido;
        }
    }
}

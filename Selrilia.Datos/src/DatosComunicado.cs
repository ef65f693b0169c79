/*
 * Reads and writes Comunicado records through the inherited ConnBDD connection, along with the
 * rows that link each one to individuos, huevos and a colección. Listing methods build a field
 * list and filters, read rows with a DbDataReader, close it, and then load each record's linked
 * individuos or huevos through ObtenerIndividuos or ObtenerHuevos. Guardar inserts or updates the
 * Comunicados row; a new row gets its ID from MAX(ID), and then its link rows and
 * ColeccionesComunicados row are written. Eliminar deletes the link rows and then the main row.
 * Errors come back as DatosExcepcion, with the current method's name prepended to the message.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using AD.Clases;
using AD.Clases.Access;
using Excepciones;

namespace Selrilia.Datos
{
    /// <summary>
    /// Data-access class for comunicados; every method goes through ConnBDD, which comes from
    /// DatosComun.
    /// </summary>
    public sealed class DatosComunicado : Comun.DatosComun
    {
       #region Métodos Públicos
        /// <summary>
        /// Deletes the comunicado with this ID, together with its rows in ColeccionesComunicados,
        /// ComunicadosIndividuos and ComunicadosHuevos.
        /// </summary>
        public void Eliminar(Int32 _ID)
        {
            List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
            try
            {
                _listaFiltros = new List<FiltroQueryBase>();
                // One filter on IDComunicado is built once and reused for all three link-table
                // deletes, because they share that column.
                _listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDComunicado", _ID)));
                ConnBDD.Delete("ColeccionesComunicados", _listaFiltros);
                ConnBDD.Delete("ComunicadosIndividuos", _listaFiltros);
                ConnBDD.Delete("ComunicadosHuevos", _listaFiltros);

                // The Comunicados table keys on ID rather than IDComunicado, so a separate filter
                // list is built for it.
                _listaFiltros = new List<FiltroQueryBase>();
                _listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Comunicados", _listaFiltros);
                EliminarComunicadoIndividuo(_ID);

            }
            catch (BDExcepcion eBus)
            {
                // GetCurrentMethod().Name yields "Eliminar", so the message reads "Eliminar:"
                // followed by the database error text.
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
            catch (Exception e)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }

        /// <summary>
        /// Runs a Select on the given table or view and maps each row to a Comunicado, then
        /// attaches its linked huevos or individuos. Listar passes the V_Comunicados view with
        /// ordering, and Obtener passes the Comunicados table without it.
        /// </summary>
        private ComunicadosLista Listar_Generico(String _entidad, List<FiltroQueryBase> _listaFiltros,List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _dataReader;
                // Only the columns named here are requested, so a column read below must also be
                // listed here or GetOrdinal will not find it.
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("ID"));
                _listaCampos.Add(new ElementoQuery("Tipo"));
                _listaCampos.Add(new ElementoQuery("Fecha"));
                _listaCampos.Add(new ElementoQuery("Registros"));
                _listaCampos.Add(new ElementoQuery("Observaciones"));
                _listaCampos.Add(new ElementoQuery("IDDocumento"));
                _dataReader = ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);
                ComunicadosLista _lista = new ComunicadosLista();

                
                while (_dataReader.Read())
                {
                    Comunicado _datos = new Comunicado();

                    // GetOrdinal looks each column up by name, so the reads do not depend on the
                    // order in the field list.
                    _datos.ID = _dataReader.GetInt32(_dataReader.GetOrdinal("ID"));
                    _datos.Tipo = _dataReader.GetInt32(_dataReader.GetOrdinal("Tipo"));
                    _datos.fecha = _dataReader.GetDateTime(_dataReader.GetOrdinal("Fecha"));
                    _datos.Registros = _dataReader.GetInt32(_dataReader.GetOrdinal("Registros"));
                    // Observaciones may be NULL in the database; GetString throws on DBNull, so a
                    // NULL leaves the property at its default value.
                    if (!DBNull.Value.Equals(_dataReader["Observaciones"]))
                    {
                        _datos.Observaciones = _dataReader.GetString(_dataReader.GetOrdinal("Observaciones"));

                    }
                    _lista.Add(_datos);
                }

                // The reader is closed before the loop below, so it is finished before
                // ObtenerHuevos and ObtenerIndividuos send more Selects through ConnBDD.
                _dataReader.Close();
               foreach (Comunicado item in _lista) {
                    // Each record gets only one of the two lists filled: listaHuevos when
                    // EtipoTipo is Xhuevos, and Individuos in every other case.
                    if (item.EtipoTipo == Comunicado.ETipoRemitir.Xhuevos)
                    { item.listaHuevos = ObtenerHuevos(item.ID); }
                    else
                    { item.Individuos = ObtenerIndividuos(item.ID); };

                }


                return _lista;
            }
            catch (ArgumentOutOfRangeException eArgOutOfRange)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eArgOutOfRange.Message, eArgOutOfRange);
            }
            catch (InvalidCastException eInvalidCast)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eInvalidCast.Message, eInvalidCast);
            }
            catch (DatosExcepcion eDatos)
            {
                // When a DatosExcepcion is rethrown, the name gets another prefix, so errors
                // nested through Obtener read "Obtener:Listar_Generico:...".
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message);
            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
        }


        /// <summary>
        /// Lists the comunicados of one colección from the V_Comunicados view, optionally narrowed
        /// by tipo and by date, and sorted on Fecha. A null _filtros leaves only the colección
        /// filter.
        /// </summary>
        public ComunicadosLista Listar(FiltroComunicado _filtros, Int32 _IDColeccion)
        {
            try
            {
                List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
                // The first filter has no operator because nothing comes before it; every later
                // condition is joined with AND or OR.
                _listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                // Held outside the loop so the first Tipo has no operator and each later one gets
                // OR. For example, Tipo {1, 3} gives the sequence IDColeccion, AND (, Tipo 1, OR
                // Tipo 3, ).
                String _operador = null;
                if (_filtros!=null)
                {
                    if (_filtros.PorTipo)
                    {
                        // The parentheses group the OR'ed tipos so that they combine with the
                        // colección filter as one AND term.
                        _listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
                        foreach (var item in _filtros.Tipo)
                        {
                            _listaFiltros.Add(new FiltroQuery(_operador, new ElementoQuery("Tipo", item)));
                            _operador = "OR";
                        }
                        // The closing parenthesis is added even when the Tipo list is empty, so
                        // the pair then encloses no condition.
                        _listaFiltros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));
                    }
                    if (_filtros.PorFecha)
                    {
                        // With both bounds, the three-argument ElementoQuery passes the start and
                        // end together. With only one bound, a single >= or <= comparison is used,
                        // and with neither, no date condition is added.
                        if (_filtros.Fecha.Inicio.HasValue && _filtros.Fecha.Fin.HasValue)
                        {
                            _listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Fecha",_filtros.Fecha.Inicio.Value,_filtros.Fecha.Fin.Value )));
                        }
                        else
                        {
                            if (_filtros.Fecha.Inicio.HasValue)
                                _listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Fecha", ">=", _filtros.Fecha.Inicio)));
                            else if (_filtros.Fecha.Fin.HasValue)
                                _listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Fecha", "<=", _filtros.Fecha.Fin)));
                        }
                    }
                    

                
                }

            

                List<OrdenQueryBase> _listaOrdenaciones = new List<OrdenQueryBase>();
                // Orders on Fecha; the meaning of the true flag lies in OrdenQuery.
                _listaOrdenaciones.Add(new OrdenQuery("Fecha", true));
                return Listar_Generico("V_Comunicados", _listaFiltros, _listaOrdenaciones);

            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message, eDatos);
            


            }
        }

        /// <summary>
        /// Saves a comunicado under a colección. An ID of zero or less means a new record; any
        /// other ID updates the existing row.
        /// </summary>
        public void Guardar(Comunicado _datos, Int32 _IDColeccion)
        {
            List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
            try
            {
                _listaCampos = new List<ElementoQueryBase>();
                // Four columns are written here; ID is not among them, so for new rows the
                // database assigns it.
                _listaCampos.Add(new ElementoQuery("Tipo",_datos.Tipo));
                _listaCampos.Add(new ElementoQuery("Fecha",_datos.fecha));
                _listaCampos.Add(new ElementoQuery("Registros", _datos.Registros));
                _listaCampos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));

                Boolean _esNuevo;
                if (_datos.ID <= 0)
                {
                    _esNuevo = true;
                    // After the insert, the new record's ID is read back as the largest ID in
                    // Comunicados, with no filter, and stored in _datos.ID.
                    ConnBDD.Insert("Comunicados", _listaCampos);
                    _listaCampos = new List<ElementoQueryBase>();
                    _listaCampos.Add(new ElementoQuery("MAX(ID)"));
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Comunicados", _listaCampos, null));
                    // Link rows are written only for new records, once _datos.ID holds the stored
                    // ID, because each link row carries that ID.
                    GuardarIndividuos(_datos);
                
                }
                else
                {
                    _esNuevo = false;
                    _listaFiltros = new List<FiltroQueryBase>();
                    _listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));

                    // On update only the four Comunicados columns change; link rows and the
                    // colección link are left as they are.
                    ConnBDD.Update("Comunicados", _listaCampos, _listaFiltros);

                }
                // A new comunicado is tied to its colección by one ColeccionesComunicados row;
                // updates do not add another.
                if (_esNuevo)
                {
                    _listaCampos = new List<ElementoQueryBase>();
                    _listaCampos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                    _listaCampos.Add(new ElementoQuery("IDComunicado", _datos.ID));
                    ConnBDD.Insert("ColeccionesComunicados", _listaCampos);
                }
            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
            catch (ArgumentOutOfRangeException eArgOutOfRange)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eArgOutOfRange.Message, eArgOutOfRange);
            }
            catch (InvalidCastException eInvalidCast)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eInvalidCast.Message, eInvalidCast);
            }
        }

        /// <summary>
        /// Returns the comunicado with this ID, read straight from the Comunicados table without
        /// ordering, or null when no row matches.
        /// </summary>
        public Comunicado Obtener(Int32 _ID)
        {
            try
            {
                List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
                _listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));
                ComunicadosLista _lista = Listar_Generico("Comunicados", _listaFiltros, null);
                if (_lista == null)
                {
                    return null;
                }
                if (_lista.Count == 0)
                {
                    return null;
                }
                // ID filters a single record, so the first element is taken as the result.
                return _lista[0];
            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message, eDatos);
            }
        }

        /// <summary>
        /// Disconnects through ConnBDD. The finally block also calls DesconectarBD whenever ConnBDD
        /// is not null, even if the first call threw, and an exception from either step is rethrown
        /// to the caller.
        /// </summary>
        private void Desconectar()
        {
            try
            {
                ConnBDD.Desconectar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    if (ConnBDD != null)
                    {
                        this.DesconectarBD();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }
        #endregion

     
        /// <summary>
        /// Removes every ComunicadosIndividuos row for this comunicado; huevo and colección links
        /// are not touched.
        /// </summary>
        public void EliminarComunicadoIndividuo(Int32 _ID)
        {
            List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
            try
            {
                _listaFiltros = new List<FiltroQueryBase>();
                _listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDComunicado", _ID)));

                ConnBDD.Delete("ComunicadosIndividuos", _listaFiltros);
            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
            catch (Exception e)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }
        /// <summary>
        /// Reads IDComunicado and IDIndividuo from the given table. It returns Individuo objects
        /// with only ID set, so callers get identifiers rather than full individuos.
        /// </summary>
        private IndividuoLista Listar_GenericoIndividuoComunicado(String _entidad, List<FiltroQueryBase> _listaFiltros,List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _dataReader;
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("IDComunicado"));
                _listaCampos.Add(new ElementoQuery("IDIndividuo"));
                _dataReader = ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);
                IndividuoLista _lista = new IndividuoLista();


                while (_dataReader.Read())
                {
                    Individuo _datos = new Individuo();

                    // The Individuo ID comes from IDIndividuo, not from the link row's own
                    // columns.
                    _datos.ID = _dataReader.GetInt32(_dataReader.GetOrdinal("IDIndividuo"));
                    _lista.Add(_datos);
                }

                _dataReader.Close();

                return _lista;
            }
            catch (ArgumentOutOfRangeException eArgOutOfRange)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eArgOutOfRange.Message, eArgOutOfRange);
            }
            catch (InvalidCastException eInvalidCast)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eInvalidCast.Message, eInvalidCast);
            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message);
            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
        }
        /// <summary>
        /// Same as the individuo reader, but it maps IDHuevo into Huevo objects that carry only
        /// their ID.
        /// </summary>
        private HuevoLista Listar_GenericoHuevosComunicado(String _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _dataReader;
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("IDComunicado"));
                _listaCampos.Add(new ElementoQuery("IDHuevo"));
                _dataReader = ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);
                HuevoLista _lista = new HuevoLista();


                while (_dataReader.Read())
                {
                    Huevo _datos = new Huevo();

                    _datos.ID = _dataReader.GetInt32(_dataReader.GetOrdinal("IDHuevo"));
                    _lista.Add(_datos);
                }

                _dataReader.Close();

                return _lista;
            }
            catch (ArgumentOutOfRangeException eArgOutOfRange)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eArgOutOfRange.Message, eArgOutOfRange);
            }
            catch (InvalidCastException eInvalidCast)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eInvalidCast.Message, eInvalidCast);
            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message);
            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
        }

        /// <summary>
        /// Inserts one link row per linked item for _datos.ID, which must already hold the stored
        /// comunicado ID. If Individuos is not null, only individuos are written and listaHuevos is
        /// ignored, even when it is set.
        /// </summary>
        public void GuardarIndividuos(Comunicado _datos)
        {
            List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
            try
            {
                _listaCampos = new List<ElementoQueryBase>();
                if (_datos.Individuos != null)
                {
                    // Each item gets its own field list and insert, so a list of three individuos
                    // produces three ComunicadosIndividuos rows.
                    foreach (var item in _datos.Individuos)
                    {
                        _listaCampos = new List<ElementoQueryBase>();
                        _listaCampos.Add(new ElementoQuery("IDComunicado", _datos.ID));
                        _listaCampos.Add(new ElementoQuery("IDIndividuo", item.ID));

                        ConnBDD.Insert("ComunicadosIndividuos", _listaCampos);
                    }
                }
                else if (_datos.listaHuevos != null)
                {
                    foreach (var item in _datos.listaHuevos)
                    {
                        _listaCampos = new List<ElementoQueryBase>();
                        _listaCampos.Add(new ElementoQuery("IDComunicado", _datos.ID));
                        _listaCampos.Add(new ElementoQuery("IDHuevo", item.ID));
                        ConnBDD.Insert("ComunicadosHuevos", _listaCampos);
                    }
                }

            }
            catch (BDExcepcion eBus)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eBus.Message, eBus);
            }
            catch (ArgumentOutOfRangeException eArgOutOfRange)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eArgOutOfRange.Message, eArgOutOfRange);
            }
            catch (InvalidCastException eInvalidCast)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eInvalidCast.Message, eInvalidCast);
            }
        }

        /// <summary>
        /// Loads the individuos linked to one comunicado from ComunicadosIndividuos, unordered; the
        /// result list is empty if there are no links.
        /// </summary>
        public IndividuoLista ObtenerIndividuos(Int32 _IDComunicado)
        {
            try
            {
                List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
                _listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDComunicado", _IDComunicado)));

                return Listar_GenericoIndividuoComunicado("ComunicadosIndividuos", _listaFiltros, null);
            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message, eDatos);
            }
        }
        /// <summary>
        /// Loads the huevos linked to one comunicado from ComunicadosHuevos, unordered, and returns
        /// them with only their IDs filled in.
        /// </summary>
        public HuevoLista ObtenerHuevos(Int32 _IDComunicado)
        {
            try
            {
                List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();
                _listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDComunicado", _IDComunicado)));

                return Listar_GenericoHuevosComunicado("ComunicadosHuevos", _listaFiltros, null);
            }
            catch (DatosExcepcion eDatos)
            {
                throw new DatosExcepcion(System.Reflection.MethodInfo.GetCurrentMethod().Name + ":" + eDatos.Message, eDatos);
            }
        }

    }
}

/*
 * Persists and lists pairings between individuals in the Emparejamientos table and its views. Each
 * pairing is kept as two mirrored rows, one per partner: a pairing of 5 with 9 gives the rows
 * (IDIndividuo 5, IDEmparejamiento 9) and (9, 5). The two save methods always write both rows with
 * the same dates and observations. The list methods read from views into EmparejamientoLista or
 * EmparejamientoDatosLista. For the detailed listing, the filter method builds the query
 * conditions and hands them to a generic reader, which fills species and enclosure data from
 * DatosEspecies and DatosRecintos. Database and conversion errors come back out as DatosExcepcion
 * with the method name prepended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using AD.Clases;
using AD.Clases.Access;
using Selrilia.Datos.Comun;
using Selrilia.Clases;

namespace Selrilia.Datos
{
    public sealed partial class DatosIndividuos : DatosComun
    {
        /// <summary>
        /// Inserts or updates one pairing by the pair of individuals instead of by row ID, so it
        /// can be called whether or not the pairing exists. It treats the individual's row and the
        /// partner's mirrored row as two separate steps. If only one of the two exists, that one is
        /// updated and the other is inserted, which brings them back into step.
        /// </summary>
        public void GuardarEmparejamiento(int _IDIndividuo, int _IDEmparejamiento, DateTime _FechaInicio, DateTime? _FechaFin, string _observaciones)
        {
            // Reused for the lookup column list, then for the insert or update values of each
            // direction.
            List<ElementoQueryBase> listaCampos;
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();


            try
            {
                //Primero intentamos localiar el emparejamiento
                listaCampos = new List<ElementoQueryBase>();
                // Only the ID column is read; the code checks only whether any value comes back.
                listaCampos.Add(new ElementoQuery("ID"));
                listaFiltros = new List<FiltroQueryBase>();
                // The first filter has a null connector and every later one is joined with AND, so
                // the lookup matches only the row for this exact ordered pair.
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));
                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDEmparejamiento", _IDEmparejamiento)));

                // A null or empty result from SelectCampo means there is no row for the pair yet,
                // so it is created. Otherwise the existing row is updated in place.
                if (String.IsNullOrEmpty(ConnBDD.SelectCampo("Emparejamientos", listaCampos, listaFiltros)))
                {
                    //No existe por lo que creamos el primer registro
                    listaCampos = new List<ElementoQueryBase>();
                    listaCampos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                    listaCampos.Add(new ElementoQuery("IDEmparejamiento", _IDEmparejamiento));
                    listaCampos.Add(new ElementoQuery("FechaInicio", _FechaInicio));
                    listaCampos.Add(new ElementoQuery("FechaFin", _FechaFin));
                    listaCampos.Add(new ElementoQuery("Observaciones", _observaciones));

                    // The inserted row carries both IDs plus dates and observations. A null
                    // _FechaFin is passed through as is, leaving the pairing open-ended.
                    ConnBDD.Insert("Emparejamientos", listaCampos);
                }
                else
                {
                    // The update changes only dates and observations. Both IDs are left alone
                    // because they are what identifies the row.
                    listaCampos = new List<ElementoQueryBase>();
                    listaCampos.Add(new ElementoQuery("FechaInicio", _FechaInicio));
                    listaCampos.Add(new ElementoQuery("Observaciones", _observaciones));
                    listaCampos.Add(new ElementoQuery("FechaFin", _FechaFin));

                    // It reuses the lookup filters built above, so the update touches only the row
                    // for this individual and partner.
                    ConnBDD.Update("Emparejamientos", listaCampos, listaFiltros);
                }

                //Ahora con la pareja
                //Primero intentamos localiar el emparejamiento
                listaCampos = new List<ElementoQueryBase>();
                // The lookup is repeated with the two IDs swapped, so this half works on the
                // partner's mirrored row.
                listaCampos.Add(new ElementoQuery("ID"));
                listaFiltros = new List<FiltroQueryBase>();
                // The filter list is rebuilt here rather than reused. The update below depends on
                // these swapped filters to reach the mirrored row and not the first one again.
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDEmparejamiento)));
                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDEmparejamiento", _IDIndividuo)));

                if (String.IsNullOrEmpty(ConnBDD.SelectCampo("Emparejamientos", listaCampos, listaFiltros)))
                {
                    //No existe por lo que creamos el primer registro
                    listaCampos = new List<ElementoQueryBase>();
                    listaCampos.Add(new ElementoQuery("IDIndividuo", _IDEmparejamiento));
                    listaCampos.Add(new ElementoQuery("IDEmparejamiento", _IDIndividuo));
                    listaCampos.Add(new ElementoQuery("Observaciones", _observaciones));
                    listaCampos.Add(new ElementoQuery("FechaInicio", _FechaInicio));
                    listaCampos.Add(new ElementoQuery("FechaFin", _FechaFin));

                    // The mirrored row gets the same dates and observations as the individual's
                    // row, so both sides always agree.
                    ConnBDD.Insert("Emparejamientos", listaCampos);
                }
                else
                {
                    listaCampos = new List<ElementoQueryBase>();
                    listaCampos.Add(new ElementoQuery("FechaInicio", _FechaInicio));
                    listaCampos.Add(new ElementoQuery("Observaciones", _observaciones));
                    listaCampos.Add(new ElementoQuery("FechaFin", _FechaFin));

                    ConnBDD.Update("Emparejamientos", listaCampos, listaFiltros);
                }
            }
            catch (Excepciones.BDExcepcion ex)
            {
                // BDExcepcion, ArgumentOutOfRangeException and InvalidCastException are rewrapped
                // as DatosExcepcion. The message is prefixed with the method name and the original
                // is kept as the inner exception. Any other exception type propagates unchanged.
                // The methods below repeat this pattern.
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves every pairing in the list for one individual, writing both mirrored rows for each
        /// entry. Whether an entry is new is decided by its own ID, not by a database lookup. A
        /// null list makes the method do nothing.
        /// </summary>
        private void GuardarEmparejamientos(int _IDIndividuo, EmparejamientoLista _listaEmparejamientos)
        {
            // listaCampos holds the values for the individual's row and listaCamposOtro holds the
            // same values with the two IDs swapped, for the partner's row.
            List<ElementoQueryBase> listaCampos, listaCamposOtro;
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();


            try
            {
                // This guard keeps the foreach from being entered on a null list. An empty list
                // also results in no database calls.
                if (_listaEmparejamientos != null)
                {
                    //Indicamos los campos que vamos a actualizar
                    foreach (Emparejamiento emp in _listaEmparejamientos)
                    {
                        listaCampos = new List<ElementoQueryBase>();
                        listaCampos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                        // The partner's ID comes from emp.DatosPareja, so that object must be set
                        // on every entry.
                        listaCampos.Add(new ElementoQuery("IDEmparejamiento", emp.DatosPareja.ID));
                        listaCampos.Add(new ElementoQuery("FechaInicio", emp.FechaInicio));

                        listaCampos.Add(new ElementoQuery("FechaFin", emp.FechaFin));
                        listaCampos.Add(new ElementoQuery("Observaciones", emp.Observaciones));

                        listaCamposOtro = new List<ElementoQueryBase>();
                        listaCamposOtro.Add(new ElementoQuery("IDIndividuo", emp.DatosPareja.ID));
                        listaCamposOtro.Add(new ElementoQuery("IDEmparejamiento", _IDIndividuo));
                        listaCamposOtro.Add(new ElementoQuery("FechaInicio", emp.FechaInicio));
                        listaCamposOtro.Add(new ElementoQuery("FechaFin", emp.FechaFin));
                        listaCamposOtro.Add(new ElementoQuery("Observaciones", emp.Observaciones));

                        // An ID of zero or less marks a pairing that has not been stored yet, and
                        // a positive ID marks one to update.
                        if (emp.ID <= 0)
                        {
                            //Insertamos el nuevo emparejamiento
                            ConnBDD.Insert("Emparejamientos", listaCampos);

                            //Averiguamos su ID
                            listaCampos = new List<ElementoQueryBase>();
                            // This reads the highest ID in the whole table with no filter, and
                            // that value is taken as the ID of the row just inserted. It is read
                            // before the mirrored insert so that it picks up the individual's own
                            // row rather than the partner's.
                            listaCampos.Add(new ElementoQuery("MAX(ID)"));
                            // Writing the ID back into emp changes the caller's list object. After
                            // this call the entry is treated as stored.
                            emp.ID = Convert.ToInt32(ConnBDD.SelectCampo("Emparejamientos", listaCampos, null));

                            //Ahora hacemos lo mismo para el otro (la pareja)
                            ConnBDD.Insert("Emparejamientos", listaCamposOtro);
                        }
                        else
                        {
                            //Actualizamos el emparejamiento
                            listaFiltros = new List<FiltroQueryBase>();
                            // The individual's own row is located by its primary key emp.ID.
                            listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", emp.ID)));
                            ConnBDD.Update("Emparejamientos", listaCampos, listaFiltros);

                            //Ahora hacemos lo mismo con la pareja
                            listaFiltros = new List<FiltroQueryBase>();
                            // The mirrored row has no ID held on the entry, so it is found by the
                            // swapped pair of individual IDs instead.
                            listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", emp.DatosPareja.ID)));
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDEmparejamiento", _IDIndividuo)));
                            ConnBDD.Update("Emparejamientos", listaCamposOtro, listaFiltros);
                        }
                    }

                }

            }
            catch (Excepciones.BDExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists the partners of one individual from V_Emparejamientos; only ID, partner ID and
        /// name, dates and observations are filled. An individual without pairings yields an empty list, never
        /// null.
        /// </summary>
        private EmparejamientoLista ListarEmparejamientos(int _IDIndividuo)
        {
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
            System.Data.Common.DbDataReader reader;

            EmparejamientoLista _emparejamientos = new EmparejamientoLista();
            Emparejamiento emp = null;

            try
            {
                //Definimos los campos a Listar
                string[] listaCampos = new string[] {"ID", "IDIndividuo",
                    "IDEmparejamiento", "Emparejamiento",
                    "FechaInicio", "FechaFin", "Observaciones"
                };

                //Indicamos los filtros a aplicar
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));

                // The query is filtered only by IDIndividuo and no ordering is passed, so rows
                // come back in whatever order the view yields.
                reader = ConnBDD.Select("V_Emparejamientos", Util.SerializarCampos(listaCampos), listaFiltros, null);
                while (reader.Read())
                {
                    emp = new Emparejamiento();
                    // Only the partner side of each row is kept. The individual's own ID is the
                    // argument and is not copied into the entry.
                    emp.ID = reader.GetInt32(reader.GetOrdinal("ID"));
                    emp.DatosPareja.ID = reader.GetInt32(reader.GetOrdinal("IDEmparejamiento"));
                    emp.DatosPareja.Texto = reader.GetString(reader.GetOrdinal("Emparejamiento"));
                    emp.FechaInicio = reader.GetDateTime(reader.GetOrdinal("FechaInicio"));
                    // FechaFin and Observaciones are the only columns checked for DBNull. On a
                    // null value the property keeps the default given by the Emparejamiento
                    // constructor.
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaFin")))
                    {
                        emp.FechaFin = reader.GetDateTime(reader.GetOrdinal("FechaFin"));
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("Observaciones")))
                    {
                        emp.Observaciones = reader.GetString(reader.GetOrdinal("Observaciones"));
                    }

                    _emparejamientos.Add(emp);
                }
                // The reader is closed only on the normal path, after every row has been read.
                reader.Close();

                return _emparejamientos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (Excepciones.DatosExcepcion ex)
            {
                // A DatosExcepcion raised inside is rethrown with the method name prepended.
                // Unlike the other catches, this one does not pass the original exception as the
                // inner exception.
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message);
            }
            catch (Excepciones.BDExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":"+ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads detailed pairings, with both partners' identification, species, enclosure and sex,
        /// from any entity that exposes the listed columns, using the given filters and ordering.
        /// It then replaces the ID-only species and enclosure objects with the full objects from
        /// the complete lists. ListarEmparejamientosDatos calls it with V_EmparejamientosConDatos.
        /// </summary>
        private EmparejamientoDatosLista ListarEmparejamientosDatos_Generico(string _entidad,
            List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {                
                System.Data.Common.DbDataReader reader;

                //Definimos los campos a Listar
                string[] listaCampos = new string[] {"ID", "IDIndividuo",
                    "IDEmparejamiento", "FechaInicio", "FechaFin",
                    "IdentificacionIndividuo", "IDEspecieIndividuo", 
                    "IDRecintoIndividuo", "SexoIndividuo", 
                    "IdentificacionEmparejamiento", "IDEspecieEmparejamiento",
                    "IDRecintoEmparejamiento", "Observaciones", "SexoEmparejamiento"};

                reader = ConnBDD.Select(_entidad, Util.SerializarCampos(listaCampos), _listaFiltros, _listaOrdenaciones);
                EmparejamientoDatosLista _emparejamientos = new EmparejamientoDatosLista();
                EmparejamientoDatos emp;
                while (reader.Read())
                {
                    emp = new EmparejamientoDatos();
                    // The individual's side of the row fills DatosIdentificacion, DatosEspecie,
                    // DatosRecinto and Sexo. The partner's side fills the matching ...Pareja
                    // properties from the ...Emparejamiento columns.
                    emp.DatosIdentificacion.ID = reader.GetInt32(reader.GetOrdinal("IDIndividuo"));
                    emp.DatosIdentificacion.Texto = reader.GetString(reader.GetOrdinal("IdentificacionIndividuo"));
                    emp.DatosEspecie.ID = reader.GetInt32(reader.GetOrdinal("IDEspecieIndividuo"));
                    emp.DatosRecinto.ID = reader.GetInt32(reader.GetOrdinal("IDRecintoIndividuo"));
                    // The sex column is read as a byte and cast straight to Individuo.ETipoSexo,
                    // so the stored number must match the enum's underlying values.
                    emp.Sexo = (Individuo.ETipoSexo)reader.GetByte(reader.GetOrdinal("SexoIndividuo"));

                    emp.DatosPareja.ID = reader.GetInt32(reader.GetOrdinal("IDEmparejamiento"));
                    emp.DatosPareja.Texto = reader.GetString(reader.GetOrdinal("IdentificacionEmparejamiento"));
                    emp.DatosEspeciePareja.ID = reader.GetInt32(reader.GetOrdinal("IDEspecieEmparejamiento"));
                    emp.DatosRecintoPareja.ID = reader.GetInt32(reader.GetOrdinal("IDRecintoEmparejamiento"));
                    emp.SexoPareja = (Individuo.ETipoSexo)reader.GetByte(reader.GetOrdinal("SexoEmparejamiento"));
                    
                    emp.FechaInicio = reader.GetDateTime(reader.GetOrdinal("FechaInicio"));
                    // Only Observaciones and FechaFin are checked for DBNull. A null in any other
                    // listed column makes the typed getter throw.
                    if (!reader.IsDBNull(reader.GetOrdinal("Observaciones")))
                    {
                        emp.Observaciones = reader.GetString(reader.GetOrdinal("Observaciones"));
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaFin")))
                    {
                        emp.FechaFin = reader.GetDateTime(reader.GetOrdinal("FechaFin"));
                    }

                    _emparejamientos.Add(emp);
                }
                // The reader is closed before the species and enclosure lists are loaded, so those
                // queries do not overlap an open reader.
                reader.Close();

                EspecieLista _listaEspe;
                RecintoLista _listaRecintos;

                // Every species and every enclosure is loaded once per call and used for all rows,
                // instead of one query per pairing.
                using (DatosEspecies _dEspecies = new DatosEspecies())
                {
                    _listaEspe = _dEspecies.Listar();
                }
                using (DatosRecintos _dRecintos = new DatosRecintos())
                {
                    _listaRecintos = _dRecintos.Listar();
                }

                // Each ID-only placeholder is swapped for the matching object from the full list,
                // found by the index that BuscarID returns.
                foreach (EmparejamientoDatos emp2 in _emparejamientos)
                {
                    // Any exception during these lookups is discarded and the row stays in the
                    // result. The four assignments run in order, so if the third one throws, both
                    // species are already replaced while both enclosures still hold only their
                    // IDs.
                    try
                    {
                        emp2.DatosEspecie = _listaEspe[_listaEspe.BuscarID(emp2.DatosEspecie.ID)];
                        emp2.DatosEspeciePareja = _listaEspe[_listaEspe.BuscarID(emp2.DatosEspeciePareja.ID)];
                        emp2.DatosRecinto = _listaRecintos[_listaRecintos.BuscarID(emp2.DatosRecinto.ID)];
                        emp2.DatosRecintoPareja = _listaRecintos[_listaRecintos.BuscarID(emp2.DatosRecintoPareja.ID)];
                    }
                    catch (Exception) { }
                }

                // An entity with no matching rows gives an empty list, not null.
                return _emparejamientos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (Excepciones.DatosExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message);
            }
            catch (Excepciones.BDExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":"+ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds the query conditions for the detailed pairing list of one collection from the
        /// optional filter object. It then applies the protected-species condition in memory. When
        /// _filtros is null, every pairing in the collection is returned.
        /// </summary>
        public EmparejamientoDatosLista ListarEmparejamientosDatos(Clases.Filtros.FiltroEmparejamientos _filtros, int _IDColeccion)
        {
            try
            {
                EspecieLista _listaEsps;
                Especie _espe, _espePareja;
                EmparejamientoDatosLista _emparejamientosLista, _datosParcial;

                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                // IDColeccion is always the first condition, with a null connector. Every optional
                // condition after it is joined with AND.
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                List<OrdenQueryBase> listaOrdenaciones;

                if (_filtros != null)
                {
                    if (_filtros.PorIndividuo)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDIndividuo", _filtros.IDIndividuo)));
                    }
                    if(_filtros.PorSexo)
                    {
                        // The nullable Sexo is read with .Value and sent as a short, so PorSexo
                        // must only be set when Sexo has a value.
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("SexoIndividuo", (short)_filtros.Sexo.Value)));                        
                    }
                    if(_filtros.PorIdentificacion)
                    {
                        // The identification text is wrapped in % on both sides, so "AB" matches
                        // any Anilla that contains AB anywhere.
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Anilla", " LIKE ", "%"+ _filtros.Identificacion+"%")));
                    }
                    if (_filtros.PorFechaInicio)
                    {
                        // With both bounds set, the two-value form of ElementoQuery gets start and
                        // end together. With only one bound it falls back to >= or <=. With
                        // neither bound, no condition is added even though PorFechaInicio is set.
                        if (_filtros.RangoFechaInicio.Inicio.HasValue && _filtros.RangoFechaInicio.Fin.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaInicio", _filtros.RangoFechaInicio.Inicio.Value, _filtros.RangoFechaInicio.Fin.Value)));
                        }
                        else if (_filtros.RangoFechaInicio.Inicio.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaInicio", ">=", _filtros.RangoFechaInicio.Inicio.Value)));
                        }
                        else if (_filtros.RangoFechaInicio.Fin.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaInicio", "<=", _filtros.RangoFechaInicio.Fin.Value)));
                        }
                    }
                    // FechaFin ranges follow the same three cases as FechaInicio.
                    if (_filtros.PorFechaFin)
                    {
                        if (_filtros.RangoFechaFin.Inicio.HasValue && _filtros.RangoFechaFin.Fin.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaFin", _filtros.RangoFechaFin.Inicio.Value, _filtros.RangoFechaFin.Fin.Value)));
                        }
                        else if (_filtros.RangoFechaFin.Inicio.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaFin", ">=", _filtros.RangoFechaFin.Inicio.Value)));
                        }
                        else if (_filtros.RangoFechaFin.Fin.HasValue)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaFin", "<=", _filtros.RangoFechaFin.Fin.Value)));
                        }
                    }
                }

                //La ordenación será por FechaInicio
                listaOrdenaciones = new List<OrdenQueryBase>();
                // The result is always sorted on FechaInicio. The true flag is passed to
                // OrdenQuery, which decides the direction.
                listaOrdenaciones.Add(new OrdenQuery("FechaInicio", true));

                _emparejamientosLista = ListarEmparejamientosDatos_Generico("V_EmparejamientosConDatos",
                    listaFiltros, listaOrdenaciones);

                // The protected-species condition cannot be expressed in the view query, so it is
                // applied after the rows have been read. When it is not requested, the list from
                // the query is returned as it is.
                if(_filtros != null && _filtros.PorEspecieProtegida)
                {
                    //Filtramos por especies
                    _datosParcial = new EmparejamientoDatosLista();
                    // An empty query result skips loading species and returns a new empty list.
                    if (_emparejamientosLista.Count > 0)
                    {
                        using (DatosEspecies _dEspecies = new DatosEspecies())
                        {
                            _listaEsps = _dEspecies.Listar();
                            foreach (EmparejamientoDatos _empDatos in _emparejamientosLista)
                            {
                                // Both species are looked up by ID in the full list. Unlike the
                                // generic reader, a failed lookup here is not caught, so its
                                // exception leaves the method.
                                _espe = _listaEsps[_listaEsps.BuscarID(_empDatos.DatosEspecie.ID)];
                                _espePareja = _listaEsps[_listaEsps.BuscarID(_empDatos.DatosEspeciePareja.ID)];
                                // When true is requested, a pairing is kept if either partner's
                                // species is protected. When false is requested, it is kept only
                                // if neither is. For example, a protected species paired with an
                                // unprotected one appears only when true is requested.
                                if (_filtros.EspecieProtegida.Value)
                                {
                                    if (_espe.Protegida || _espePareja.Protegida)
                                    {
                                        // The full species objects are assigned again on the kept
                                        // entries, so they hold the complete species even if the
                                        // generic reader's lookup failed.
                                        _empDatos.DatosEspecie = _espe;
                                        _empDatos.DatosEspeciePareja = _espePareja;
                                        _datosParcial.Add(_empDatos);
                                    }
                                }
                                else
                                {
                                    if (!_espe.Protegida && !_espePareja.Protegida)
                                    {
                                        _empDatos.DatosEspecie = _espe;
                                        _empDatos.DatosEspeciePareja = _espePareja;
                                        _datosParcial.Add(_empDatos);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no species condition, the result of the generic query is returned with
                    // no further filtering.
                    _datosParcial = _emparejamientosLista;
                }

                return _datosParcial;
            }
            catch (Excepciones.DatosExcepcion ex)
            {
                // Only DatosExcepcion is caught here and rewrapped with the method name. Every
                // other exception propagates unchanged.
                throw new Excepciones.DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
    }
}

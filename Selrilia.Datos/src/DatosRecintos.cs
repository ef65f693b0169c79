/*
 * Two data-access classes read and write recinto and incubadora records through the ConnBDD
 * connection inherited from DatosComun. Each class reads through a private Listar_Generico, which
 * selects a fixed column set from a view with optional filters and orderings and turns each row
 * into an object in a list. The public Listar and Obtener methods only build those filters and
 * orderings. Guardar inserts or updates the main table depending on the ID, and after an insert it
 * reads back MAX(ID) and adds a row linking the record to a collection. Eliminar removes the link
 * rows before the main row, and failures are rethrown as DatosExcepcion with the method name
 * prefixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using AD.Clases;
using AD.Clases.Access;

using Selrilia.Datos.Comun;
using Excepciones;

namespace Selrilia.Datos
{


    /// <summary>
    /// Maps Recintos rows, plus their type data taken from the V_Recintos view, to Clases.Recinto
    /// objects, and keeps the ColeccionesRecintos link table in step with inserts and deletes.
    /// </summary>
    public sealed class DatosRecintos : DatosComun
    {
        #region CRUD... 
        /// <summary>
        /// Deletes a recinto by ID in two separate Delete calls. If the second call fails, the link
        /// rows are already gone.
        /// </summary>
        public void Eliminar(int _ID)
        {
            List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>();
            try
            {
                // A fresh list is built for each Delete so that the second call does not also
                // carry the IDRecinto filter.
                lstFiltros = new List<FiltroQueryBase>();
                // The only filter gets an empty connector because nothing comes before it to join
                // with.
                lstFiltros.Add(new FiltroQuery("", new ElementoQuery("IDRecinto", _ID)));
                // Link rows are removed first so that no ColeccionesRecintos row is left naming an
                // ID whose Recintos row has been deleted.
                ConnBDD.Delete("ColeccionesRecintos", lstFiltros);

                lstFiltros = new List<FiltroQueryBase>();
                lstFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Recintos", lstFiltros);
            }
            catch (BDExcepcion _ex)
            {
                // Database errors come back as DatosExcepcion with the message prefixed by the
                // method name, for example "Eliminar:" followed by the original text.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (Exception _ex)
            {
                // Any other exception is wrapped the same way, so callers only need to handle
                // DatosExcepcion.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Shared reader for Listar and Obtener. The filter and ordering lists are passed to Select
        /// unchanged, and both may be null (Listar() passes no filters, Obtener passes no
        /// ordering). It returns an empty list when no rows match, never null.
        /// </summary>
        private Clases.RecintoLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                System.Data.Common.DbDataReader rdr;

                List<ElementoQueryBase> lstElementos = new List<ElementoQueryBase>();
                // These eight columns must all exist in the entity passed in, because the loop
                // below looks each one up with GetOrdinal.
                lstElementos.Add(new ElementoQuery("ID"));
                lstElementos.Add(new ElementoQuery("Codigo"));
                lstElementos.Add(new ElementoQuery("Nombre"));
                lstElementos.Add(new ElementoQuery("FechaAlta"));
                lstElementos.Add(new ElementoQuery("IDTipoRecinto"));
                lstElementos.Add(new ElementoQuery("TipoRecintoTexto"));
                lstElementos.Add(new ElementoQuery("TipoRecintoOrden"));
                lstElementos.Add(new ElementoQuery("TipoRecintoEditable"));

                rdr = ConnBDD.Select(_entidad, lstElementos, _listaFiltros, _listaOrdenaciones);

                Clases.RecintoLista lstRecintos = new Clases.RecintoLista();
                while (rdr.Read())
                {
                    Clases.Recinto recinto = new Clases.Recinto();
                    // ID, Codigo and FechaAlta are read without a DBNull check, so every row must
                    // have them. A NULL there fails the typed read and ends the whole listing.
                    recinto.ID = rdr.GetInt32(rdr.GetOrdinal("ID"));
                    recinto.Codigo = rdr.GetString(rdr.GetOrdinal("Codigo"));
                    if (!rdr.IsDBNull(rdr.GetOrdinal("Nombre"))) recinto.Nombre = rdr.GetString(rdr.GetOrdinal("Nombre"));
                    recinto.FechaAlta = rdr.GetDateTime(rdr.GetOrdinal("FechaAlta"));
                    // The four type columns are copied only when IDTipoRecinto is not null. For a
                    // recinto without a type, DatosTipo keeps whatever Recinto's constructor gave
                    // it.
                    if (!rdr.IsDBNull(rdr.GetOrdinal("IDTipoRecinto")))
                    {
                        recinto.DatosTipo.ID = rdr.GetInt32(rdr.GetOrdinal("IDTipoRecinto"));
                        recinto.DatosTipo.Texto = rdr.GetString(rdr.GetOrdinal("TipoRecintoTexto"));
                        // Orden is read with GetByte, so the column must hold a byte-sized value
                        // for this typed read to succeed.
                        recinto.DatosTipo.Orden = rdr.GetByte(rdr.GetOrdinal("TipoRecintoOrden"));
                        recinto.DatosTipo.Editable = rdr.GetBoolean(rdr.GetOrdinal("TipoRecintoEditable"));
                    }
                    lstRecintos.Add(recinto);
                }
                // The reader is closed only after every row has been read, so no partial list is
                // returned.
                rdr.Close();

                return lstRecintos;
            }
            catch (ArgumentOutOfRangeException _ex)
            {
                // Typed-read and lookup failures while mapping rows are wrapped with the method
                // name and the original exception.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (InvalidCastException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (DatosExcepcion _ex)
            {
                // A DatosExcepcion from below gets the method name prefixed again, but only its
                // message is kept here.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message);
            }
            catch (BDExcepcion _ex)
            {
                // Errors raised by the connection layer also get the "Error de acceso a datos en"
                // prefix.
                throw new DatosExcepcion("Error de acceso a datos en " + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Lists every row of V_Recintos without filtering, ordered by Codigo with the flag set to
        /// true.
        /// </summary>
        public Clases.RecintoLista Listar()
        {
            try
            {
                List<OrdenQueryBase> lstOrdenes = new List<OrdenQueryBase>();
                lstOrdenes.Add(new OrdenQuery("Codigo", true));
                // A null filter list is passed, so the only restriction is the ordering.
                Clases.RecintoLista lstRecintos = Listar_Generico("V_Recintos", null, lstOrdenes);

                return lstRecintos;
            }
            catch (DatosExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Lists the recintos of one collection and narrows the result with whichever criteria are
        /// switched on in _filtros. A null _filtros leaves only the collection filter.
        /// </summary>
        public Clases.RecintoLista Listar(Clases.Filtros.FiltroRecinto _filtros, int _IDColeccion)
        {
            List<FiltroQueryBase> lstFiltros = null;
            try
            {
                lstFiltros = new List<FiltroQueryBase>();
                // The collection filter always comes first and has a null connector, so each
                // optional filter after it is joined with "AND". This requires V_Recintos to
                // expose IDColeccion.
                lstFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                if (_filtros != null)
                {
                    // Nombre and Codigo are matched as substrings: Nombre "ab" becomes LIKE
                    // "%ab%", which also matches "Cabo" and "Tablas".
                    if (_filtros.PorNombre) lstFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Nombre", " LIKE ", "%" + _filtros.Nombre + "%")));
                    if(_filtros.PorCodigo) lstFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Codigo", " LIKE ", "%" + _filtros.Codigo + "%")));
                    // The type is compared for equality against IDTipoRecinto rather than with
                    // LIKE.
                    if (_filtros.PorTipo) lstFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDTipoRecinto", _filtros.Tipo)));
                }

                List<OrdenQueryBase> lstOrdenes = new List<OrdenQueryBase>();
                lstOrdenes.Add(new OrdenQuery("Codigo", true));
                Clases.RecintoLista lstRecintos = Listar_Generico("V_Recintos", lstFiltros, lstOrdenes);

                return lstRecintos;
            }
            catch (DatosExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Saves a recinto. An ID of zero or less means a new record; any other ID updates the
        /// existing row. _IDColeccion is used only for new records.
        /// </summary>
        public void Guardar(Clases.Recinto _datos, int _IDColeccion)
        {
            List<ElementoQueryBase> lstElementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>(); 
            try
            {
                lstElementos = new List<ElementoQueryBase>();
                // These four columns serve as both the insert values and the update values.
                // DatosTipo must be non-null, because its ID is read here.
                lstElementos.Add(new ElementoQuery("Codigo", _datos.Codigo));
                lstElementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                lstElementos.Add(new ElementoQuery("FechaAlta", _datos.FechaAlta));
                lstElementos.Add(new ElementoQuery("IDTipoRecinto", _datos.DatosTipo.ID));

                bool blnInsert;
                if (_datos.ID <= 0)
                {
                    // blnInsert records which branch ran, because the code after the if/else adds
                    // the collection link only for new records.
                    blnInsert = true;
                    // insert
                    ConnBDD.Insert("Recintos", lstElementos);

                    // obtenemos el ID que ha asignado 
                    lstElementos = new List<ElementoQueryBase>();
                    // The new ID is taken as the largest ID in Recintos after the insert. If IDs 1
                    // to 7 exist, the new row reads back as 8.
                    lstElementos.Add(new ElementoQuery("MAX(ID)"));
                    // The ID is written back into _datos, so the caller's object holds the stored
                    // ID, and the link insert below uses it.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Recintos", lstElementos));
                }
                else
                {
                    // Updating does not touch ColeccionesRecintos, so an existing recinto keeps
                    // its current collection links whatever _IDColeccion is passed.
                    blnInsert = false;
                    // update (id existente)
                    lstFiltros = new List<FiltroQueryBase>();
                    // The ID filter limits the update to a single row.
                    lstFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Recintos", lstElementos, lstFiltros);
                }

                if (blnInsert)
                {
                    // The link row joins the new recinto to the given collection, for example
                    // IDColeccion 3 and IDRecinto 8.
                    lstElementos = new List<ElementoQueryBase>();
                    lstElementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                    lstElementos.Add(new ElementoQuery("IDRecinto", _datos.ID));
                    ConnBDD.Insert("ColeccionesRecintos", lstElementos);
                }
            }
            catch (BDExcepcion _ex)
            {
                // As in Eliminar, failures are rethrown as DatosExcepcion with the method name
                // prefixed and the original exception kept.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (ArgumentOutOfRangeException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (InvalidCastException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Fetches one recinto by ID from V_Recintos with no ordering. It returns null when no row
        /// matches and the first row when there is a match.
        /// </summary>
        public Clases.Recinto Obtener(int _ID)
        {
            try
            {
                List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>();
                // The filter has a null connector because it is the only one.
                lstFiltros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));
                Clases.RecintoLista lstRecintos = Listar_Generico("V_Recintos", lstFiltros, null);
                // The null check only matters if Listar_Generico's contract changes, since today
                // it always returns a list.
                if (lstRecintos == null) return null;
                if (lstRecintos.Count == 0) return null;
                return lstRecintos[0];
            }
            catch (DatosExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }
        #endregion
    }


    /// <summary>
    /// Same pattern as DatosRecintos, applied to Incubadoras with the contact fields Telefono,
    /// Email and Direccion, the V_Incubadoras view, and the ColeccionesIncubadoras link table. It
    /// has no type data and no Obtener.
    /// </summary>
    public sealed class DatosIncubadoras : DatosComun
    {
        #region CRUD... 

        /// <summary>
        /// Removes the link rows first and then the incubadora row, in two separate Delete calls.
        /// </summary>
        public void Eliminar(int _ID)
        {
            List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>();
            try
            {
                lstFiltros = new List<FiltroQueryBase>();
                // The filter column here is IDIncubadora, matching the link table's name for the
                // foreign ID.
                lstFiltros.Add(new FiltroQuery("", new ElementoQuery("IDIncubadora", _ID)));
                ConnBDD.Delete("ColeccionesIncubadoras", lstFiltros);

                lstFiltros = new List<FiltroQueryBase>();
                lstFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Incubadoras", lstFiltros);
            }
            catch (BDExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (Exception _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Reads seven columns from the given entity. Only ID, Codigo and FechaAlta are required;
        /// the other fields stay at their defaults when the column is NULL.
        /// </summary>
        private Clases.IncubadoraLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                System.Data.Common.DbDataReader rdr;

                List<ElementoQueryBase> lstElementos = new List<ElementoQueryBase>();
                lstElementos.Add(new ElementoQuery("ID"));
                lstElementos.Add(new ElementoQuery("Codigo"));
                lstElementos.Add(new ElementoQuery("Nombre"));
                lstElementos.Add(new ElementoQuery("FechaAlta"));
                lstElementos.Add(new ElementoQuery("Telefono"));
                lstElementos.Add(new ElementoQuery("Email"));
                lstElementos.Add(new ElementoQuery("Direccion"));

                rdr = ConnBDD.Select(_entidad, lstElementos, _listaFiltros, _listaOrdenaciones);

                Clases.IncubadoraLista lstIncubadoras = new Clases.IncubadoraLista();
                while (rdr.Read())
                {
                    Clases.Incubadora incubadora = new Clases.Incubadora();
                    incubadora.ID = rdr.GetInt32(rdr.GetOrdinal("ID"));
                    incubadora.Codigo = rdr.GetString(rdr.GetOrdinal("Codigo"));
                    if (!rdr.IsDBNull(rdr.GetOrdinal("Nombre"))) incubadora.Nombre = rdr.GetString(rdr.GetOrdinal("Nombre"));
                    incubadora.FechaAlta = rdr.GetDateTime(rdr.GetOrdinal("FechaAlta"));
                    // Each optional contact field is tested for DBNull on its own, so a row can
                    // have an email but no phone.
                    if (!rdr.IsDBNull(rdr.GetOrdinal("Telefono"))) incubadora.Telefono = rdr.GetString(rdr.GetOrdinal("Telefono"));
                    if (!rdr.IsDBNull(rdr.GetOrdinal("Email"))) incubadora.Email = rdr.GetString(rdr.GetOrdinal("Email"));
                    if (!rdr.IsDBNull(rdr.GetOrdinal("Direccion"))) incubadora.Direccion = rdr.GetString(rdr.GetOrdinal("Direccion"));

                    lstIncubadoras.Add(incubadora);
                }
                // The reader is closed only after the loop finishes reading every row.
                rdr.Close();

                return lstIncubadoras;
            }
            catch (ArgumentOutOfRangeException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (InvalidCastException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (DatosExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message);
            }
            catch (BDExcepcion _ex)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        /// <summary>
        /// Lists the incubadoras of one collection, ordered by Codigo. Unlike DatosRecintos, there
        /// are no optional criteria.
        /// </summary>
        public Clases.IncubadoraLista Listar(int _IDColeccion)
        {
            try
            {
                List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>();
                // V_Incubadoras must expose IDColeccion so that this single filter can be applied.
                lstFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                List<OrdenQueryBase> lstOrdenes = new List<OrdenQueryBase>();
                lstOrdenes.Add(new OrdenQuery("Codigo", true));
                Clases.IncubadoraLista lstIncubadoras = Listar_Generico("V_Incubadoras", lstFiltros, lstOrdenes);
                return lstIncubadoras;
            }
            catch (DatosExcepcion _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }

        public void Guardar(Clases.Incubadora _datos, int _IDColeccion)
        {
            List<ElementoQueryBase> lstElementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> lstFiltros = new List<FiltroQueryBase>(); 
            try
            {
                lstElementos = new List<ElementoQueryBase>();
                lstElementos.Add(new ElementoQuery("Codigo", _datos.Codigo));
                lstElementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                // FechaAlta is passed with an extra true argument that the Recintos save does not
                // use, so the two dates may be written differently by ElementoQuery.
                lstElementos.Add(new ElementoQuery("FechaAlta", _datos.FechaAlta, true));
                lstElementos.Add(new ElementoQuery("Telefono", _datos.Telefono));
                lstElementos.Add(new ElementoQuery("Email", _datos.Email));
                lstElementos.Add(new ElementoQuery("Direccion", _datos.Direccion));

                bool blnInsert;
                // As with recintos, an ID of zero or less means insert; any other ID means update.
                if (_datos.ID <= 0)
                {
                    blnInsert = true;
                    // insert
                    ConnBDD.Insert("Incubadoras", lstElementos);

                    // obtenemos el ID que ha asignado 
                    lstElementos = new List<ElementoQueryBase>();
                    // The new ID is read back as MAX(ID) of Incubadoras and stored into _datos.ID,
                    // for the caller and for the link row below.
                    lstElementos.Add(new ElementoQuery("MAX(ID)"));
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Incubadoras", lstElementos));
                }
                else
                {
                    // An update leaves ColeccionesIncubadoras as it is, so _IDColeccion has no
                    // effect in this branch.
                    blnInsert = false;
                    // update (id existente)
                    lstFiltros = new List<FiltroQueryBase>();
                    lstFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Incubadoras", lstElementos, lstFiltros);
                }

                if (blnInsert)
                {
                    // Only a new incubadora is linked to the collection.
                    lstElementos = new List<ElementoQueryBase>();
                    lstElementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                    lstElementos.Add(new ElementoQuery("IDIncubadora", _datos.ID));
                    ConnBDD.Insert("ColeccionesIncubadoras", lstElementos);
                }
            }
            catch (BDExcepcion _ex)
            {
                // Failures from the database, the typed reads or the ID conversion are rethrown as
                // DatosExcepcion with the method name prefixed.
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (ArgumentOutOfRangeException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
            catch (InvalidCastException _ex)
            {
                throw new DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + _ex.Message, _ex);
            }
        }
        #endregion
    }
}

/*
 * Reads and writes puestas and their huevos through the ConnBDD query builder. It also handles
 * each huevo's origin and destination rows and the father and mother link tables. Reads work in
 * two phases: a reader fills objects with bare IDs and is closed, then genus, species, subspecies
 * and enclosure IDs are swapped for full objects from reference lists, the first three cached once
 * per instance in the private fields. Every save inserts when the object's ID is zero or negative
 * and reads the new ID back with MAX(ID), otherwise it updates by ID, and link rows are written
 * afterwards with that ID. The public deletes load the record first, then remove dependent rows
 * and the main row inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

using Excepciones;
using AD.Clases;
using AD.Clases.Access;

namespace Selrilia.Datos
{
    /// <summary>
    /// Gestiona el acceso a datos para la tabla de Puestas
    /// </summary>
    public sealed class DatosPuestas : Comun.DatosComun
    {
        #region "Atributos"

            /// <summary>
            /// Obtiene o establece las referencias de los géneros
            /// </summary>
            private Clases.ItemsLista Generos { get; set; }
            /// <summary>
            /// Indica si las referencias de los géneros han sido inicializadas
            /// </summary>
            private bool GenerosInic { get; set; }
            /// <summary>
            /// Obtiene o establece las referencias de las especies
            /// </summary>
            private Clases.EspecieLista Especies { get; set; }
            /// <summary>
            /// Indica si las referencias de las especies han sido inicializadas
            /// </summary>
            private bool EspeciesInic { get; set; }
            /// <summary>
            /// Obtiene o establece las referencias de las subspecies
            /// </summary>
            private Clases.ItemsLista Subespecies { get; set; }
            /// <summary>
            /// Indica si las referencias de las subespecies han sido inicializadas
            /// </summary>
            private bool SubespeciesInic { get; set; }

        #endregion

        #region "Metodos privados"

            /// <summary>
            /// Elimina los datos del destino de un huevo
            /// </summary>
            /// <param name="_ID">Identificador del huevo por el que se filtra</param>
            private void EliminarDestino(int _ID)
            {
                // Deletes from HuevosDestino by its own ID column, not by the huevo link column,
                // so _ID is expected to be a destination row ID.
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    filtros = new List<FiltroQueryBase>();
                    // The only condition, so it carries an empty connector, as first clauses
                    // elsewhere carry null; later clauses in other methods use AND.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                    ConnBDD.Delete("HuevosDestino",filtros);
                }
                catch (BDExcepcion Ex)
                {
                    // Both catch blocks build the same wrapper: the message is prefixed with the
                    // method name and a colon, e.g. "EliminarDestino:...", and the original
                    // exception is kept as inner, so callers only ever see DatosExcepcion from
                    // this method.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (Exception Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Guarda los datos de destino de un huevo
            /// </summary>
            /// <param name="_IDIndividuo">Identificador del individuo al que se le guardan los datos</param>
            /// <param name="_datos">Datos del destino</param>
            private void GuardarDestino(int _IDIndividuo, Clases.Destino _datos)
            {
                List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    // One column list serves both insert and update, so both paths write the same
                    // ten columns; IDHuevo ties the destination row to the huevo passed as
                    // _IDIndividuo, and on update it can move an existing row to another huevo.
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("IDHuevo", _IDIndividuo));
                    elementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                    elementos.Add(new ElementoQuery("Direccion", _datos.Direccion));
                    elementos.Add(new ElementoQuery("CodigoPostal", _datos.CodigoPostal));
                    elementos.Add(new ElementoQuery("Ciudad", _datos.Ciudad));
                    elementos.Add(new ElementoQuery("Region", _datos.Region));
                    // Precondition: _datos.DatosPais must not be null, since its ID is read
                    // without a check; the NullReferenceException that would follow is not among
                    // the caught types and would reach the caller unwrapped.
                    elementos.Add(new ElementoQuery("IDPais", _datos.DatosPais.ID));
                    elementos.Add(new ElementoQuery("FechaSalida", _datos.FechaSalida));
                    elementos.Add(new ElementoQuery("Cites", _datos.Cites));
                    elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                    // Zero or negative ID means a new row. Example: a Destino with ID 0 is
                    // inserted, MAX(ID) of HuevosDestino is read back, say 17, and stored in
                    // _datos.ID, so the caller's object now carries 17 and a second save of the
                    // same object takes the update branch.
                    if (_datos.ID <= 0)
                    {
                        ConnBDD.Insert("HuevosDestino", elementos);
                        // A fresh list holding only the MAX(ID) expression is the field to select;
                        // with no filter it returns the largest ID in the whole table, which is
                        // taken as the ID of the row just inserted.
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        // Convert.ToInt32 throws InvalidCastException for a value that is not
                        // convertible, which is wrapped below; a string that is not a number
                        // throws FormatException instead, which these catch blocks do not handle.
                        _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("HuevosDestino", elementos, null));
                    }
                    else
                    {
                        // Update branch: all ten columns are overwritten on the row whose ID
                        // equals _datos.ID, so every field of the Destino must hold its current
                        // value, not just the changed ones.
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                        ConnBDD.Update("HuevosDestino", elementos, filtros);
                    }
                }
                catch (BDExcepcion Ex)
                {
                    // Only database, range and cast errors are wrapped here; unlike
                    // EliminarDestino there is no catch-all block, so any other exception type
                    // propagates unchanged to the caller.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene los datos del destino de un huevo
            /// </summary>
            /// <param name="_IDIndividuo">Identificador del individuo</param>
            /// <returns>Datos del destino</returns>
            private Clases.Destino ObtenerDestino(int _IDIndividuo)
            {
                // Returns null when no destination row exists for the huevo; when the view yields
                // several rows, only the first one returned is read and the rest are ignored.
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                DbDataReader lector;
                Clases.Destino result = null;
                try
                {
                    // Pais is not one of the columns GuardarDestino writes, so reading goes
                    // through the V_HuevosDestino view, which supplies the country text next to
                    // IDPais.
                    string[] campos = { "ID", "IDHuevo", "Nombre", "Direccion", "CodigoPostal", "Ciudad", "Region", "IDPais", "Pais", "FechaSalida", "Cites", "Observaciones" };
                    // GuardarDestino stores the egg ID in the IDHuevo column.
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDHuevo", _IDIndividuo)));
                    // Serialized field list, the single IDHuevo filter and no ordering, so with
                    // several matches the row read is whichever the view returns first.
                    lector = ConnBDD.Select("V_HuevosDestino", Util.SerializarCampos(campos), filtros, null);
                    if (lector.Read())
                    {
                        result = new Clases.Destino();
                        // ID and Nombre are read without IsDBNull checks, so these columns are
                        // expected to be non-null; a null in either makes the read throw, while
                        // every other column is optional and keeps the Destino default when null.
                        result.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        result.Nombre = lector.GetString(lector.GetOrdinal("Nombre"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Direccion"))) result.Direccion = lector.GetString(lector.GetOrdinal("Direccion"));
                        if (!lector.IsDBNull(lector.GetOrdinal("CodigoPostal"))) result.CodigoPostal = lector.GetString(lector.GetOrdinal("CodigoPostal"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Ciudad"))) result.Ciudad = lector.GetString(lector.GetOrdinal("Ciudad"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Region"))) result.Region = lector.GetString(lector.GetOrdinal("Region"));
                        // Country ID and name are taken together under a check of IDPais only;
                        // Pais is read unchecked inside, so the view is expected to give a name
                        // whenever IDPais is set, and the new Destino must already expose a
                        // DatosPais object to write into.
                        if (!lector.IsDBNull(lector.GetOrdinal("IDPais")))
                        {
                            result.DatosPais.ID = lector.GetInt32(lector.GetOrdinal("IDPais"));
                            result.DatosPais.Texto = lector.GetString(lector.GetOrdinal("Pais"));
                        }
                        if (!lector.IsDBNull(lector.GetOrdinal("FechaSalida"))) result.FechaSalida = lector.GetDateTime(lector.GetOrdinal("FechaSalida"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Cites"))) result.Cites = lector.GetString(lector.GetOrdinal("Cites"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Observaciones"))) result.Observaciones = lector.GetString(lector.GetOrdinal("Observaciones"));
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    // A DatosExcepcion from lower layers is rewrapped with this method's name in
                    // front but without keeping the inner exception, while a BDExcepcion gets the
                    // extra "Error de acceso a datos en" prefix and is kept as inner.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

            /// <summary>
            /// Elimina los datos del origen de un huevo
            /// </summary>
            /// <param name="_ID">Identificador del huevo por el que se filtra</param>
            private void EliminarOrigen(int _ID)
            {
                // Same pattern as EliminarDestino on the HuevosOrigen table: deletes by the origin
                // row's own ID, and any exception comes out as a DatosExcepcion prefixed with the
                // method name.
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                    ConnBDD.Delete("HuevosOrigen", filtros);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (Exception Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Guarda los datos del origen de un huevo
            /// </summary>
            /// <param name="_IDIndividuo">Identificador del individuo al que se le guardan los datos</param>
            /// <param name="_datos">Datos del origen</param>
            private void GuardarOrigen(int _IDIndividuo, Clases.Origen _datos)
            {
                // Mirrors GuardarDestino for HuevosOrigen, writing the same ten columns with
                // IDHuevo linking the row to the huevo given in _IDIndividuo.
                List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("IDHuevo", _IDIndividuo));
                    elementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                    elementos.Add(new ElementoQuery("Direccion", _datos.Direccion));
                    elementos.Add(new ElementoQuery("CodigoPostal", _datos.CodigoPostal));
                    elementos.Add(new ElementoQuery("Ciudad", _datos.Ciudad));
                    elementos.Add(new ElementoQuery("Region", _datos.Region));
                    // As in GuardarDestino, DatosPais must be set; its ID is read without a null
                    // check.
                    elementos.Add(new ElementoQuery("IDPais", _datos.DatosPais.ID));
                    // The object's FechaEntrada is stored in the FechaRecepcion column, and
                    // ObtenerOrigen reads that column back into FechaEntrada, so the two names
                    // must stay paired in both methods.
                    elementos.Add(new ElementoQuery("FechaRecepcion", _datos.FechaEntrada));
                    elementos.Add(new ElementoQuery("Cites", _datos.Cites));
                    elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                    // Same new-versus-existing rule as GuardarDestino: ID <= 0 inserts into
                    // HuevosOrigen and reads MAX(ID) back into _datos.ID, any positive ID updates
                    // the matching row.
                    if (_datos.ID <= 0)
                    {
                        ConnBDD.Insert("HuevosOrigen", elementos);
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("HuevosOrigen", elementos, null));
                    }
                    else
                    {
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                        ConnBDD.Update("HuevosOrigen", elementos, filtros);
                    }
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene los datos del origen de un huevo
            /// </summary>
            /// <param name="_IDIndividuo">Identificador del individuo</param>
            /// <returns>Datos del origen</returns>
            private Clases.Origen ObtenerOrigen(int _IDIndividuo)
            {
                // Returns null when the huevo has no origin row; otherwise only the first row of
                // the view is mapped.
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                DbDataReader lector;
                Clases.Origen result = null;
                try
                {
                    // Same mapping as ObtenerDestino over V_HuevosOrigen, except that the date
                    // column is FechaRecepcion and lands in FechaEntrada.
                    string[] campos = { "ID", "IDHuevo", "Nombre", "Direccion", "CodigoPostal", "Ciudad", "Region", "IDPais", "Pais", "FechaRecepcion", "Cites", "Observaciones" };
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDHuevo", _IDIndividuo)));
                    lector = ConnBDD.Select("V_HuevosOrigen", Util.SerializarCampos(campos), filtros, null);
                    if (lector.Read())
                    {
                        result = new Clases.Origen();
                        result.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        // Nombre is read unchecked, as in the destination version, so a null name
                        // makes the whole read fail with a wrapped exception.
                        result.Nombre = lector.GetString(lector.GetOrdinal("Nombre"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Direccion"))) result.Direccion = lector.GetString(lector.GetOrdinal("Direccion"));
                        if (!lector.IsDBNull(lector.GetOrdinal("CodigoPostal"))) result.CodigoPostal = lector.GetString(lector.GetOrdinal("CodigoPostal"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Ciudad"))) result.Ciudad = lector.GetString(lector.GetOrdinal("Ciudad"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Region"))) result.Region = lector.GetString(lector.GetOrdinal("Region"));
                        // The country pair is read only when IDPais is present; Pais itself is
                        // then read without a null check.
                        if (!lector.IsDBNull(lector.GetOrdinal("IDPais")))
                        {
                            result.DatosPais.ID = lector.GetInt32(lector.GetOrdinal("IDPais"));
                            result.DatosPais.Texto = lector.GetString(lector.GetOrdinal("Pais"));
                        }
                        if (!lector.IsDBNull(lector.GetOrdinal("FechaRecepcion"))) result.FechaEntrada = lector.GetDateTime(lector.GetOrdinal("FechaRecepcion"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Cites"))) result.Cites = lector.GetString(lector.GetOrdinal("Cites"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Observaciones"))) result.Observaciones = lector.GetString(lector.GetOrdinal("Observaciones"));
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    // Same wrapping rules as ObtenerDestino: DatosExcepcion rewrapped without
                    // inner, BDExcepcion prefixed with the data access message and kept as inner.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

            /// <summary>
            /// Obtiene los datos de los géneros
            /// </summary>
            private void InicializarListaGeneros()
            {
                // Lazy per-instance cache: the first call loads the genera through a short-lived
                // DatosEspecies and sets the flag, later calls on the same DatosPuestas reuse the
                // list, so genera added to the database afterwards are only seen by a new
                // DatosPuestas. If ListarGeneros throws, the flag stays false and the next call
                // tries again.
                if (!this.GenerosInic)
                {
                    using (DatosEspecies Datos = new DatosEspecies())
                    {
                        this.Generos = Datos.ListarGeneros();
                    }
                    this.GenerosInic = true;
                }
            }
            /// <summary>
            /// Obtiene los datos de las especies
            /// </summary>
            private void InicializarListaEspecies()
            {
                // Same lazy pattern for species; the entries of this EspecieLista carry the
                // Poligama flag that decides, in both listing methods, whether the full father and
                // mother lists are loaded.
                if (!this.EspeciesInic)
                {
                    using (DatosEspecies Datos = new DatosEspecies())
                    {
                        this.Especies = Datos.Listar();
                    }
                    this.EspeciesInic = true;
                }
            }
            /// <summary>
            /// Obtiene los datos de las subespecies
            /// </summary>
            private void InicializarListaSubespecies()
            {
                // Same lazy pattern for subspecies; each of the three lists has its own flag, so
                // they load independently and only when first needed.
                if (!this.SubespeciesInic)
                {
                    using (DatosEspecies Datos = new DatosEspecies())
                    {
                        this.Subespecies = Datos.ListarSubespecies();
                    }
                    this.SubespeciesInic = true;
                }
            }

        #endregion

        #region "Puestas"

            /// <summary>
            /// Elimina una puesta
            /// </summary>
            /// <param name="_ID">Identificador de la puesta</param>
            public void Eliminar(int _ID)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // Obtener runs before the transaction and outside the try, so a DatosExcepcion it
                // raises, for example from a failed query, reaches the caller before anything is
                // deleted and without CancelarTransaccion being called.
                Obtener (_ID);
                try
                {
                    // Both deletes share one transaction: the ColeccionesPuestas links of the
                    // puesta go first, then the Puestas row itself; either both are confirmed, or
                    // on any exception CancelarTransaccion is called before the wrapped exception
                    // is thrown.
                    ConnBDD.ComenzarTransaccion();
                    filtros = new List<FiltroQueryBase>();
                    // The link table refers to the puesta through IDPuesta, while the Puestas
                    // table uses ID, hence the two separate filter lists.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("IDPuesta", _ID)));
                    ConnBDD.Delete("ColeccionesPuestas",filtros);

                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                    ConnBDD.Delete("Puestas",filtros);
                    ConnBDD.ConfirmarTransaccion();
                }
                catch (BDExcepcion Ex)
                {
                    ConnBDD.CancelarTransaccion();
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (Exception Ex)
                {
                    ConnBDD.CancelarTransaccion();
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene una lista de puestas
            /// </summary>
            /// <param name="_entidad">Entidad en la que se realiza la búsqueda</param>
            /// <param name="_listaFiltros">Filtros a aplicar en la búsqueda</param>
            /// <param name="_listaOrdenaciones">Ordenación de los resultados obtenidos</param>
            /// <returns>Lista de puestas</returns>
            private Clases.PuestaLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
            {
                // Two phases: every row is first read into a Puesta holding only IDs, then, after
                // the reader is closed, those IDs are swapped for full objects from the reference
                // lists and the huevos and parent lists are loaded, each with further queries.
                try
                {
                    DbDataReader lector;
                    Clases.RecintoLista recintos;
                    Clases.PuestaLista result;
                    Clases.Puesta puesta;
                    // Columns expected from the view given in _entidad; Padre and Madre are the
                    // display texts for the single IDPadre and IDMadre of the row.
                    string[] campos = { "ID", "IDGenero", "IDEspecie", "IDSubespecie", "IDRecinto", "IDPadre", "Padre", "IDMadre", "Madre", "Observaciones" };
                    lector = ConnBDD.Select(_entidad, Util.SerializarCampos(campos), _listaFiltros, _listaOrdenaciones);
                    result = new Clases.PuestaLista();
                    while (lector.Read())
                    {
                        puesta = new Clases.Puesta();
                        puesta.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        // Writes into the DatosGenero, DatosEspecie and DatosRecinto objects of
                        // the new Puesta, so these must exist after construction; IDGenero,
                        // IDEspecie and IDRecinto are read unchecked, and a null in any of them
                        // makes the whole listing throw.
                        puesta.DatosGenero.ID = lector.GetInt32(lector.GetOrdinal("IDGenero"));
                        puesta.DatosEspecie.ID = lector.GetInt32(lector.GetOrdinal("IDEspecie"));
                        // A null IDSubespecie turns DatosSubespecie into null; the lookup phase
                        // then skips the subspecies, and Guardar writes a database null for it.
                        if (!lector.IsDBNull(lector.GetOrdinal("IDSubespecie")))
                            puesta.DatosSubespecie.ID = lector.GetInt32(lector.GetOrdinal("IDSubespecie"));
                        else
                            puesta.DatosSubespecie = null;
                        puesta.DatosRecinto.ID = lector.GetInt32(lector.GetOrdinal("IDRecinto"));
                        // Father ID and text are read together under a check of the ID only; when
                        // IDPadre is null both properties keep their defaults, and the same holds
                        // for the mother below.
                        if (!lector.IsDBNull(lector.GetOrdinal("IDPadre")))
                        {
                            puesta.IDPadre = lector.GetInt32(lector.GetOrdinal("IDPadre"));
                            puesta.Padre = lector.GetString(lector.GetOrdinal("Padre"));
                        }
                        if (!lector.IsDBNull(lector.GetOrdinal("IDMadre")))
                        {
                            puesta.IDMadre = lector.GetInt32(lector.GetOrdinal("IDMadre"));
                            puesta.Madre = lector.GetString(lector.GetOrdinal("Madre"));
                        }
                        if (!lector.IsDBNull(lector.GetOrdinal("Observaciones"))) puesta.Observaciones = lector.GetString(lector.GetOrdinal("Observaciones"));
                        result.Add(puesta);
                    }
                    // The reader is closed before the reference lists are loaded and before
                    // ListarPadresPuestas, ListarMadresPuestas and ListarHuevos issue their own
                    // queries on ConnBDD.
                    lector.Close();

                    // The three cached lists cost a query only on the first call per instance,
                    // while the enclosure list is not cached and is fetched again on every call
                    // through a disposed DatosRecintos.
                    InicializarListaGeneros();
                    InicializarListaEspecies();
                    InicializarListaSubespecies();
                    using (DatosRecintos datosRecintos = new DatosRecintos())
                    {
                        recintos = datosRecintos.Listar();
                    }
                    // Each ID becomes the matching object by asking the list for its index with
                    // BuscarID and indexing the list. The empty catch swallows any failure for
                    // that puesta, which stays in the result with the steps before the failure
                    // applied and the later ones skipped; e.g. if the enclosure lookup throws,
                    // genus and species are resolved but ListaHuevos is never loaded.
                    foreach (Clases.Puesta Puesta in result)
                    {
                        try
                        {
                            Puesta.DatosGenero = this.Generos[this.Generos.BuscarID(Puesta.DatosGenero.ID)];
                            Puesta.DatosEspecie = this.Especies[this.Especies.BuscarID(Puesta.DatosEspecie.ID)];
                            // The subspecies is resolved only when present and its ID is positive;
                            // the huevo version below checks only that it is not null.
                            if (Puesta.DatosSubespecie != null && Puesta.DatosSubespecie.ID > 0)
                            {
                                Puesta.DatosSubespecie = this.Subespecies[this.Subespecies.BuscarID(Puesta.DatosSubespecie.ID)];
                            }
                            Puesta.DatosRecinto = recintos[recintos.BuscarID(Puesta.DatosRecinto.ID)];

                            // For polygamous species the single Padre and Madre texts from the
                            // view are replaced by all parents linked through V_PadresPuestas and
                            // V_MadresPuestas, joined by SerializarDatos; e.g. fathers with texts
                            // A1 and B2 give Padre "A1;B2". Other species keep the texts read from
                            // the view and no lists.
                            if (Puesta.DatosEspecie.Poligama)
                            {
                                Puesta.ListaPadres = ListarPadresPuestas(Puesta.ID);
                                Puesta.Padre = SerializarDatos(Puesta.ListaPadres).Texto;

                                Puesta.ListaMadres = ListarMadresPuestas(Puesta.ID);
                                Puesta.Madre = SerializarDatos(Puesta.ListaMadres).Texto;
                            }
                            // Every puesta gets its huevos through ListarHuevos(int), which itself
                            // runs the full huevo listing with its own lookups, so a long list of
                            // puestas costs several queries per puesta.
                            Puesta.ListaHuevos = ListarHuevos(Puesta.ID);
                        }
                        catch (Exception)
                        { }
                    }
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    // The outer catches cover the read phase and the loading of reference lists
                    // only; failures in the per-puesta phase never reach them because of the inner
                    // empty catch.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene todas las puestas de una colección
            /// </summary>
            /// <param name="_filtros">Filtros a aplicar en la búsqueda</param>
            /// <param name="_IDColeccion">Identificador de la colección</param>
            /// <returns>Lista de puestas</returns>
            public Clases.PuestaLista Listar(Clases.Filtros.FiltroPuestas _filtros, int _IDColeccion)
            {
                // The collection condition comes first with no connector, and each enabled
                // criterion is appended with AND; a null _filtros lists every puesta of the
                // collection.
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // Connector for the species group: null for the first species inside the
                // parenthesis, then OR for every later one.
                string sep = null;
                try
                {
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                    if (_filtros != null)
                    {
                        if (_filtros.PorGenero)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDGenero", _filtros.IDGenero)));
                        }
                        if (_filtros.PorEspecie)
                        {
                            // Species is a parenthesized OR group joined to the rest with AND.
                            // Example: IDEspecie {3, 7} gives IDColeccion = c AND ( IDEspecie = 3
                            // OR IDEspecie = 7 ), so a puesta of either species matches; the
                            // closing parenthesis carries no connector of its own.
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
                            foreach (int Id in _filtros.IDEspecie)
                            {
                                filtros.Add(new FiltroQuery(sep, new ElementoQuery("IDEspecie", Id)));
                                sep = "OR";
                            }
                            filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));
                        }
                        if (_filtros.PorSubespecie)
                        {
                            // Subspecies, father, mother and enclosure each take a single ID and
                            // are matched for equality against the view's column of the same name.
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDSubespecie", _filtros.IDSubespecie)));
                        }
                        if (_filtros.PorIDPadre)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDPadre", _filtros.IDPadre)));
                        }
                        if (_filtros.PorIDMadre)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDMadre", _filtros.IDMadre)));
                        }
                        if (_filtros.PorRecinto)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDRecinto", _filtros.IDRecinto)));
                        }
                    }
                    // Queries the V_Puestas view without ordering; IDColeccion is filtered on this
                    // view, so the view is where the collection link is available for puestas.
                    return Listar_Generico("V_Puestas", filtros, null);
                }
                catch (DatosExcepcion Ex)
                {
                    // Only DatosExcepcion from Listar_Generico is caught, so the message gains
                    // this method's name in front of the existing one, e.g.
                    // "Listar:Listar_Generico:...".
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Guarda los datos de una puesta
            /// </summary>
            /// <param name="_datos">Datos de la puesta</param>
            /// <param name="_IDColeccion">Identificador de la colección</param>
            public void Guardar(Clases.Puesta _datos, int _IDColeccion)
            {
                List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
                List<FiltroQueryBase>  filtros = new List<FiltroQueryBase>();
                try
                {
                    // One column list for insert and update. IDSubespecie is written as a nullable
                    // int, so a null DatosSubespecie stores a database null rather than an ID.
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("IDEspecie", _datos.DatosEspecie.ID));
                    elementos.Add(new ElementoQuery("IDSubespecie", _datos.DatosSubespecie == null ? null : (int?)_datos.DatosSubespecie.ID));
                    elementos.Add(new ElementoQuery("IDRecinto", _datos.DatosRecinto.ID));
                    // The single father and mother columns are written straight from IDPadre and
                    // IDMadre, independently of the ListaPadres and ListaMadres link rows written
                    // below.
                    elementos.Add(new ElementoQuery("IDPadre", _datos.IDPadre));
                    elementos.Add(new ElementoQuery("IDMadre", _datos.IDMadre));
                    elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                    bool insertar;
                    // Example: a new Puesta with ID 0 is inserted into Puestas, MAX(ID) is read
                    // back, say 42, and assigned to _datos.ID, then the ColeccionesPuestas row
                    // (IDColeccion, 42) links it to the collection; an existing Puesta is updated
                    // by ID and its collection link is left untouched.
                    if (_datos.ID <= 0)
                    {
                        insertar = true;
                        ConnBDD.Insert("Puestas", elementos);
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Puestas", elementos, null));
                    }
                    else
                    {
                        insertar = false;
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                        ConnBDD.Update("Puestas", elementos, filtros);
                    }
                    // The collection link is written only for new puestas, and only after
                    // _datos.ID holds the ID read back, since the link row needs it.
                    if (insertar)
                    {
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                        elementos.Add(new ElementoQuery("IDPuesta", _datos.ID));
                        ConnBDD.Insert("ColeccionesPuestas", elementos);
                    }
                    // On update the link rows are replaced wholesale: every PuestasMadres and
                    // PuestasPadres row of the puesta is deleted and the current lists are
                    // inserted again, so a null or empty list leaves the puesta with no links of
                    // that kind. For new puestas the delete is skipped.
                    if (!insertar)
                    {
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("IDPuesta", _datos.ID)));
                        ConnBDD.Delete("PuestasMadres", filtros);
                        ConnBDD.Delete("PuestasPadres", filtros);
                    }
                    // One PuestasPadres row per item, using only Item.ID; the item texts are
                    // display values and are not stored.
                    if (_datos.ListaPadres != null)
                    {
                        foreach (Clases.Item Id in _datos.ListaPadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDPuesta", _datos.ID));
                            elementos.Add(new ElementoQuery("IDPadre", Id.ID));
                            ConnBDD.Insert("PuestasPadres", elementos);
                        }
                    }
                    // Same for mothers into PuestasMadres, one row per item in ListaMadres.
                    if (_datos.ListaMadres != null)
                    {
                        foreach (Clases.Item Id in _datos.ListaMadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDPuesta", _datos.ID));
                            elementos.Add(new ElementoQuery("IDMadre", Id.ID));
                            ConnBDD.Insert("PuestasMadres", elementos);
                        }
                    }
                }
                catch (BDExcepcion Ex)
                {
                    // Same wrapping as the other save methods; a NullReferenceException, for
                    // example from a null DatosEspecie or DatosRecinto, is not among the caught
                    // types and reaches the caller unwrapped.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene los datos de una puesta
            /// </summary>
            /// <param name="_ID">Identificador de la puesta</param>
            /// <returns>Datos de la puesta</returns>
            public Clases.Puesta Obtener(int _ID)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                Clases.PuestaLista listaResultados;
                Clases.Puesta result = null;
                string sep = null;
                try
                {
                    // sep stays null, since the ID condition is the only clause.
                    filtros.Add(new FiltroQuery(sep, new ElementoQuery("ID", _ID)));
                    // Reuses Listar_Generico with an ID filter, so the puesta is resolved exactly
                    // as a list entry; only the first row is taken, and null is returned when no
                    // puesta has that ID.
                    listaResultados = Listar_Generico("V_Puestas", filtros, null);
                    if (listaResultados != null && listaResultados.Count > 0)
                    {
                        result = listaResultados[0];
                    }
                    if (result != null)
                    {
                        // ListaHuevos is set again after Listar_Generico already tried; this call
                        // runs outside Listar_Generico's empty catch, so a failure loading the
                        // huevos surfaces here as a DatosExcepcion from this method.
                        result.ListaHuevos = ListarHuevos(result.ID);
                    }
                    return result;
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene el número de huevo de una puesta
            /// </summary>
            /// <param name="_IDMadre">Identificador del individuo madre de la puesta por el que se filtra</param>
            /// <returns></returns>
            public int ObtenerNumeroHuevo(int _IDMadre)
            {
                try
                {
                    // Selects the highest Numero among the huevos whose mother is _IDMadre; the
                    // alias names the single result column.
                    string[] campos = { "MAX(Numero) as numero" };
                    int result = 0;
                    List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("idmadre", _IDMadre)));
                    string res = ConnBDD.SelectCampo("Huevos", Util.SerializarCampos(campos), filtros);
                    // A null or empty result means the mother has no huevos yet and 0 is returned;
                    // e.g. existing numbers 1, 2 and 5 give 5, the maximum, not the count of
                    // three.
                    if (!string.IsNullOrEmpty(res))
                    {
                        result = Int32.Parse(res);
                    }
                    return result;
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

            /// <summary>
            /// Obtiene la lista de padres de una puesta
            /// </summary>
            /// <param name="_IDPuesta">Identificador de la puesta por la que se filtra</param>
            /// <returns>Lista de individuos</returns>
            private Clases.ItemsLista ListarPadresPuestas(int _IDPuesta)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    DbDataReader lector;
                    Clases.ItemsLista result;
                    Clases.Item dato;
                    // Reads every father linked to the puesta through V_PadresPuestas; each
                    // becomes an Item whose ID is the individual and whose text is a readable
                    // label.
                    string[] campos = {"ID", "Identificacion", "Anilla", "Anilla2"};
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDPuesta", _IDPuesta)));
                    lector = ConnBDD.Select("V_PadresPuestas", Util.SerializarCampos(campos), filtros, null);
                    result = new Clases.ItemsLista();
                    while (lector.Read())
                    {
                        dato = new Clases.Item();
                        dato.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        // Label fallback order: Anilla, then Identificacion, then the fixed text
                        // "sin identificar". Example: Anilla null and Identificacion "M-3" give
                        // "M-3"; both null give "sin identificar".
                        if (!lector.IsDBNull(lector.GetOrdinal("Anilla")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Anilla"));
                        else if (!lector.IsDBNull(lector.GetOrdinal("Identificacion")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Identificacion"));
                        else
                            dato.Texto = "sin identificar";
                        // Items keep the order in which the view returns them, which is also the
                        // order SerializarDatos joins them in.
                        result.Add(dato);
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene la lista de madres de una puesta
            /// </summary>
            /// <param name="_IDPuesta">Identificaor de la puesta por la que se filtra</param>
            /// <returns>Lista de individuos</returns>
            private Clases.ItemsLista ListarMadresPuestas(int _IDPuesta)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    DbDataReader lector;
                    Clases.ItemsLista result;
                    Clases.Item dato;
                    // Mirror of ListarPadresPuestas over V_MadresPuestas, with the same ID and
                    // label fallback order.
                    string[] campos = { "ID", "Identificacion", "Anilla", "Anilla2" };
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDPuesta", _IDPuesta)));
                    lector = ConnBDD.Select("V_MadresPuestas", Util.SerializarCampos(campos), filtros, null);
                    result = new Clases.ItemsLista();
                    while (lector.Read())
                    {
                        dato = new Clases.Item();
                        dato.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Anilla")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Anilla"));
                        else if (!lector.IsDBNull(lector.GetOrdinal("Identificacion")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Identificacion"));
                        else
                            dato.Texto = "sin identificar";
                        result.Add(dato);
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

        #endregion

        #region "Huevos"

            /// <summary>
            /// Elimina un huevo
            /// </summary>
            /// <param name="_ID">Identificador del huevo</param>
            public void EliminarHuevo(int _ID)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // ObtenerHuevoCompleto runs first, outside the try and before the transaction, so
                // a DatosExcepcion it raises stops the delete before anything is removed; it loads
                // origin, destination and both parents, so this check alone issues several
                // queries.
                ObtenerHuevoCompleto(_ID);
                
                try
                {
                    // Dependent rows keyed by IDHuevo are removed from the origin, destination,
                    // collection and both parent link tables before the Huevos row itself, all in
                    // one transaction; on any exception CancelarTransaccion is called and the
                    // exception is rethrown wrapped.
                    ConnBDD.ComenzarTransaccion();
                    filtros = new List<FiltroQueryBase>();
                    // One filter list serves all five dependent deletes because every one of those
                    // tables refers to the huevo through the IDHuevo column.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("IDHuevo", _ID)));
                    ConnBDD.Delete("HuevosOrigen", filtros);
                    ConnBDD.Delete("HuevosDestino", filtros);
                    ConnBDD.Delete("ColeccionesHuevos", filtros);
                    ConnBDD.Delete("HuevosMadres", filtros);
                    ConnBDD.Delete("HuevosPadres", filtros);

                    filtros = new List<FiltroQueryBase>();
                    // The Huevos table itself is keyed by ID, so a new filter is needed for the
                    // last delete.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                    ConnBDD.Delete("Huevos", filtros);

                    ConnBDD.ConfirmarTransaccion();
                }
                catch (BDExcepcion Ex)
                {
                    ConnBDD.CancelarTransaccion();
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (Exception Ex)
                {
                    ConnBDD.CancelarTransaccion();
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene una lista de huevos sin los campos Origen, Destino y Padres
            /// </summary>
            /// <param name="_entidad">Entidad en la que se realiza la búsqueda</param>
            /// <param name="_listaFiltros">Filtros a aplicar en la búsqueda</param>
            /// <param name="_listaOrdenaciones">Ordenación de los resultados obtenidos</param>
            /// <returns></returns>
            private Clases.HuevoLista ListarHuevos_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
            {
                // Same two-phase approach as Listar_Generico, with more columns and two extra
                // reference lists from DatosMaestros; parents are expanded only for polygamous
                // species, and origin and destination are not loaded here.
                try
                {
                    DbDataReader lector;
                    Clases.RecintoLista recintos;
                    Clases.HuevoLista result;
                    Clases.ItemsLista tiposInc, tiposRes;
                    Clases.Huevo huevo;
                    // Columns expected from the view; NombreTipo is the text for IDTipo, and Padre
                    // and Madre are the display texts of the single parent IDs.
                    string[] campos = { "ID", "Numero", "IDPuesta", "IDGenero", "IDEspecie", "IDSubespecie", "IDRecinto", "IDPadre", "Padre", "IDMadre", "Madre", "FechaPuesta", "FechaIncubacion", "IDTipoIncubacion", "IDIncubadora", "Incubadora", "IDNodriza", "IDResultado", "IDTipo", "NombreTipo", "FechaNacimiento", "FechaBaja", "FechaRemiteBaja", "FechaRemitePuesta", "RemitePuesta", "RemitidoBaja", "Observaciones", "RemitidoPuesta" };
                    lector = ConnBDD.Select(_entidad, Util.SerializarCampos(campos), _listaFiltros, _listaOrdenaciones);
                    result = new Clases.HuevoLista();
                    while (lector.Read())
                    {
                        // Each row is read inside its own try with an empty catch: a row that
                        // throws while being read, for example through a null in Numero, IDTipo,
                        // NombreTipo or one of the three booleans read without checks, is dropped
                        // from the result instead of failing the call.
                        try
                        {
                            huevo = new Clases.Huevo();
                            huevo.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                            // IDPuesta is optional; a huevo with no puesta keeps the default
                            // IDPuesta of a new Huevo.
                            if (!lector.IsDBNull(lector.GetOrdinal("IDPuesta"))) huevo.IDPuesta = lector.GetInt32(lector.GetOrdinal("IDPuesta"));
                            huevo.Numero = lector.GetInt32(lector.GetOrdinal("Numero"));
                            huevo.DatosGenero.ID = lector.GetInt32(lector.GetOrdinal("IDGenero"));
                            huevo.DatosEspecie.ID = lector.GetInt32(lector.GetOrdinal("IDEspecie"));
                            if (!lector.IsDBNull(lector.GetOrdinal("IDSubespecie")))
                                huevo.DatosSubespecie.ID = lector.GetInt32(lector.GetOrdinal("IDSubespecie"));
                            else
                                huevo.DatosSubespecie = null;
                            huevo.DatosRecinto.ID = lector.GetInt32(lector.GetOrdinal("IDRecinto"));
                            // Type ID and name are both read unchecked, so every row in the view
                            // must have a type for the huevo to be kept.
                            huevo.DatosTipo.ID = lector.GetInt32(lector.GetOrdinal("IDTipo"));
                            huevo.DatosTipo.Texto = lector.GetString(lector.GetOrdinal("NombreTipo"));
                            if (!lector.IsDBNull(lector.GetOrdinal("IDPadre")))
                            {
                                huevo.DatosPadreCorto.ID = lector.GetInt32(lector.GetOrdinal("IDPadre"));
                                huevo.DatosPadreCorto.Texto = lector.GetString(lector.GetOrdinal("Padre"));
                            }
                            if (!lector.IsDBNull(lector.GetOrdinal("IDMadre")))
                            {
                                huevo.DatosMadreCorto.ID = lector.GetInt32(lector.GetOrdinal("IDMadre"));
                                huevo.DatosMadreCorto.Texto = lector.GetString(lector.GetOrdinal("Madre"));
                            }
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaPuesta"))) huevo.FechaPuesta = lector.GetDateTime(lector.GetOrdinal("FechaPuesta"));
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaIncubacion"))) huevo.FechaIncubacion = lector.GetDateTime(lector.GetOrdinal("FechaIncubacion"));
                            // These optional columns write into TipoIncubacion, Incubadora and
                            // Resultado, so a new Huevo must already carry those objects; when a
                            // column is null the object keeps its default ID, which then drives
                            // the lookups below.
                            if (!lector.IsDBNull(lector.GetOrdinal("IDTipoIncubacion"))) huevo.TipoIncubacion.ID = lector.GetInt32(lector.GetOrdinal("IDTipoIncubacion"));
                            if (!lector.IsDBNull(lector.GetOrdinal("IDIncubadora"))) huevo.Incubadora.ID = lector.GetInt32(lector.GetOrdinal("IDIncubadora"));
                            if (!lector.IsDBNull(lector.GetOrdinal("IDNodriza"))) huevo.IDNodriza = lector.GetInt32(lector.GetOrdinal("IDNodriza"));
                            if (!lector.IsDBNull(lector.GetOrdinal("IDResultado"))) huevo.Resultado.ID = lector.GetInt32(lector.GetOrdinal("IDResultado"));
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaNacimiento"))) huevo.FechaNacimiento = lector.GetDateTime(lector.GetOrdinal("FechaNacimiento"));
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaBaja"))) huevo.FechaBaja = lector.GetDateTime(lector.GetOrdinal("FechaBaja"));
                            // RemitidoBaja is read into RemiteBaja, matching both save methods,
                            // which write RemiteBaja into that column.
                            huevo.RemiteBaja = lector.GetBoolean(lector.GetOrdinal("RemitidoBaja"));
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaRemiteBaja"))) huevo.FechaRemiteBaja = lector.GetDateTime(lector.GetOrdinal("FechaRemiteBaja"));
                            huevo.RemitePuesta = lector.GetBoolean(lector.GetOrdinal("RemitePuesta"));
                            if (!lector.IsDBNull(lector.GetOrdinal("FechaRemitePuesta"))) huevo.FechaRemitePuesta = lector.GetDateTime(lector.GetOrdinal("FechaRemitePuesta"));
                            if (!lector.IsDBNull(lector.GetOrdinal("Observaciones"))) huevo.Observaciones = lector.GetString(lector.GetOrdinal("Observaciones"));
                            // RemitePuesta and RemitidoPuesta are separate columns read into
                            // separate properties, RemitePuesta and remitidoPuesta.
                            huevo.remitidoPuesta = lector.GetBoolean(lector.GetOrdinal("RemitidoPuesta"));
                            result.Add(huevo);
                        }
                        catch (Exception) {}
                    }
                    // Closed before the reference lists and the per-huevo parent queries run.
                    lector.Close();

                    InicializarListaGeneros();
                    InicializarListaEspecies();
                    InicializarListaSubespecies();
                    using (DatosRecintos datosRecintos = new DatosRecintos())
                    {
                        recintos = datosRecintos.Listar();
                    }
                    // Incubation types and result types come from two separate DatosMaestros
                    // instances, each disposed right after its call; unlike genera, species and
                    // subspecies, both lists are fetched on every call.
                    using (DatosMaestros datosExtras = new DatosMaestros())
                    {
                        tiposInc = datosExtras.ListarTiposIncubacion();
                    }
                    using (DatosMaestros datosExtras = new DatosMaestros())
                    {
                        tiposRes = datosExtras.ListarTiposResultado();
                    }
                    foreach (Clases.Huevo Huevo in result)
                    {
                        try
                        {
                            // Resolution steps run in order inside one try, so a failed lookup
                            // leaves that huevo with the earlier steps applied and skips the rest.
                            Huevo.DatosGenero = this.Generos[this.Generos.BuscarID(Huevo.DatosGenero.ID)];
                            Huevo.DatosEspecie = this.Especies[this.Especies.BuscarID(Huevo.DatosEspecie.ID)];
                            if (Huevo.DatosSubespecie != null)
                            {
                                Huevo.DatosSubespecie = this.Subespecies[this.Subespecies.BuscarID(Huevo.DatosSubespecie.ID)];
                            }
                            Huevo.DatosRecinto = recintos[recintos.BuscarID(Huevo.DatosRecinto.ID)];
                            // TipoIncubacion is looked up even when the column was null, using the
                            // default ID left by the read phase.
                            Huevo.TipoIncubacion = tiposInc[tiposInc.BuscarID(Huevo.TipoIncubacion.ID)];
                            // A result ID of zero or more is looked up in tiposRes; a negative ID
                            // or a null Resultado leaves Resultado null, which the save methods
                            // then write as a database null for IDResultado.
                            if (Huevo.Resultado != null && Huevo.Resultado.ID >= 0)
                            {
                                Huevo.Resultado = tiposRes[tiposRes.BuscarID(Huevo.Resultado.ID)];
                            }
                            else Huevo.Resultado = null;

                            // For polygamous species the parent texts become all parents linked
                            // through V_PadresHuevos and V_MadresHuevos, joined with ";", while
                            // DatosPadreCorto.ID and DatosMadreCorto.ID keep the single IDs from
                            // the view.
                            if (Huevo.DatosEspecie.Poligama)
                            {
                                Huevo.ListaPadres = ListarPadres(Huevo.ID);
                                Huevo.DatosPadreCorto.Texto = SerializarDatos(Huevo.ListaPadres).Texto;

                                Huevo.ListaMadres = ListarMadres(Huevo.ID);
                                Huevo.DatosMadreCorto.Texto = SerializarDatos(Huevo.ListaMadres).Texto;
                            }
                        }
                        catch (Exception)
                        { }
                    }
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene una lista de huevos de una colección
            /// </summary>
            /// <param name="_filtros">Filtros a aplicar en la búsqueda</param>
            /// <param name="_IDColeccion">Identificador de la colección</param>
            public Clases.HuevoLista ListarHuevos(Clases.Filtros.FiltroHuevos _filtros, int _IDColeccion)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                List<OrdenQueryBase> ordenacion;
                string sep = null;
                try
                {
                    // The collection condition comes first with no connector, and every other
                    // active criterion is added with AND; a null _filtros returns all huevos of
                    // the collection.
                    filtros.Add(new FiltroQuery(null,new ElementoQuery("IDColeccion", _IDColeccion)));
                    if (_filtros != null)
                    {
                        if (_filtros.PorGenero)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDGenero", _filtros.IDGenero)));
                        }
                        if (_filtros.PorEspecie)
                        {
                            // Species use the same parenthesized OR group as Listar: IDEspecie {3,
                            // 7} gives AND ( IDEspecie = 3 OR IDEspecie = 7 ).
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
                            foreach (int Id in _filtros.IDEspecie)
                            {
                                filtros.Add(new FiltroQuery(sep, new ElementoQuery("IDEspecie", Id)));
                                sep = "OR";
                            }
                            filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));
                        }
                        if (_filtros.PorSubespecie)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDSubespecie", _filtros.IDSubespecie)));
                        }
                        if (_filtros.PorFechaIncubacion)
                        {
                            // Three-way range choice: both ends give a two-value condition on
                            // FechaIncubacion, only Inicio gives >=, only Fin gives <=, and with
                            // neither set nothing is added even though PorFechaIncubacion is on.
                            if (_filtros.RangoFechasIncubacion.Inicio.HasValue && _filtros.RangoFechasIncubacion.Fin.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaIncubacion", _filtros.RangoFechasIncubacion.Inicio.Value, _filtros.RangoFechasIncubacion.Fin.Value)));
                            else if (_filtros.RangoFechasIncubacion.Inicio.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaIncubacion", ">=", _filtros.RangoFechasIncubacion.Inicio.Value)));
                            else if (_filtros.RangoFechasIncubacion.Fin.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaIncubacion", "<=", _filtros.RangoFechasIncubacion.Fin.Value)));
                        }
                        if (_filtros.PorFechaPuesta)
                        {
                            // The same three-way choice applied to FechaPuesta.
                            if (_filtros.RangoFechasPuesta.Inicio.HasValue && _filtros.RangoFechasPuesta.Fin.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaPuesta", _filtros.RangoFechasPuesta.Inicio.Value, _filtros.RangoFechasPuesta.Fin.Value)));
                            else if (_filtros.RangoFechasPuesta.Inicio.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaPuesta", ">=", _filtros.RangoFechasPuesta.Inicio.Value)));
                            else if (_filtros.RangoFechasPuesta.Fin.HasValue)
                                filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaPuesta", "<=", _filtros.RangoFechasPuesta.Fin.Value)));
                        }
                        // Nurse, result and enclosure filters each match a single ID for equality.
                        if (_filtros.PorIDNodriza)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDNodriza", _filtros.IDNodriza)));
                        }
                        if (_filtros.PorIDResultado)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDResultado", _filtros.IDResultado)));
                        }
                        if (_filtros.PorRecinto)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IDRecinto", _filtros.IDRecinto)));
                        }
                        if (_filtros.PorTieneFechaBaja)
                        {
                            // A null TieneFechaBaja adds nothing even with PorTieneFechaBaja on;
                            // true adds the " is not " operator with a null DateTime? and false
                            // the " is " operator, testing whether a FechaBaja is set.
                            if (_filtros.TieneFechaBaja.HasValue)
                            {
                                if (_filtros.TieneFechaBaja.Value)
                                    filtros.Add(new FiltroQuery("AND", new ElementoQuery("fechabaja", " is not ", (DateTime?)null)));
                                else
                                    filtros.Add(new FiltroQuery("AND", new ElementoQuery("fechabaja", " is ", (DateTime?)null)));
                            }
                        }
                        if (_filtros.PorTipoIncubacion)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("IdTipoIncubacion", _filtros.IDTipoIncubacion)));
                        }
                        // The three remittance flags are filtered independently on their own
                        // columns: RemitidoBaja, RemitidoPuesta and RemitePuesta.
                        if (_filtros.PorRemitidoBaja)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoBaja", _filtros.RemitidoBaja)));
                        }
                        if (_filtros.PorRemitidoPuesta)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoPuesta", _filtros.RemitidoPuesta)));
                        }
                        if (_filtros.PorRemitePuesta)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("RemitePuesta", _filtros.RemitePuesta)));
                        }
                        // UEProteccion_VIII is filtered on the view even though
                        // ListarHuevos_Generico does not read that column, so it only narrows
                        // which rows come back.
                        if (_filtros.PorUEProteccion_VIII)
                        {
                            filtros.Add(new FiltroQuery("AND", new ElementoQuery("UEProteccion_VIII", _filtros.UEProteccion_VIII)));
                        }
                    }

                    // Sort keys in priority order: species, then enclosure, then laying date, then
                    // hatching date, each passed with the same true flag.
                    ordenacion = new List<OrdenQueryBase>();
                    ordenacion.Add(new OrdenQuery("IDEspecie", true));
                    ordenacion.Add(new OrdenQuery("IDRecinto", true));
                    ordenacion.Add(new OrdenQuery("FechaPuesta", true));
                    ordenacion.Add(new OrdenQuery("FechaNacimiento", true));
                    return ListarHuevos_Generico("V_Huevos", filtros, ordenacion);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene una lista de huevos de una puesta
            /// </summary>
            /// <param name="_IDPuesta">Identificador de la puesta</param>
            public Clases.HuevoLista ListarHuevos(int _IDPuesta)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                List<OrdenQueryBase> ordenacion;
                string sep = null;
                try
                {
                    // All huevos of one puesta, ordered by Numero and with no collection filter;
                    // Listar_Generico calls this for each puesta it returns.
                    filtros.Add(new FiltroQuery(sep, new ElementoQuery("IDPuesta", _IDPuesta)));

                    ordenacion = new List<OrdenQueryBase>();
                    ordenacion.Add(new OrdenQuery("Numero", true));

                    return ListarHuevos_Generico("V_Huevos", filtros, ordenacion);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene una lista de huevos de un individuo
            /// </summary>
            /// <param name="_IDMadre">Identificador del individuo</param>
            /// <returns></returns>
            public Clases.HuevoLista ListarHuevosMadre(int _IDMadre)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                List<OrdenQueryBase> ordenacion;
                string sep = null;
                try
                {
                    // Same as ListarHuevos(int) but filtered on the single IDMadre column of
                    // V_Huevos rather than the HuevosMadres link table.
                    filtros.Add(new FiltroQuery(sep, new ElementoQuery("IDMadre", _IDMadre)));

                    ordenacion = new List<OrdenQueryBase>();
                    ordenacion.Add(new OrdenQuery("Numero", true));

                    return ListarHuevos_Generico("V_Huevos", filtros, ordenacion);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Guarda los datos de un huevo
            /// </summary>
            /// <param name="_datos">Datos del huevo</param>
            /// <param name="_IDColeccion">Identificador de la colección</param>
            /// <param name="_IDPuesta">Identificador de la puesta</param>
            public void GuardarHuevo(Clases.Huevo _datos, int _IDColeccion, int _IDPuesta)
            {
                List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    elementos = new List<ElementoQueryBase>();
                    // IDPuesta comes from the parameter, not from _datos.IDPuesta, so the caller
                    // decides which puesta the huevo belongs to.
                    elementos.Add(new ElementoQuery("IDPuesta", _IDPuesta));
                    elementos.Add(new ElementoQuery("Numero", _datos.Numero));
                    elementos.Add(new ElementoQuery("IDEspecie", _datos.DatosEspecie.ID));
                    // A null DatosSubespecie is stored as a database null through the nullable
                    // cast.
                    elementos.Add(new ElementoQuery("IDSubespecie", _datos.DatosSubespecie == null ? null : (int?)_datos.DatosSubespecie.ID));
                    elementos.Add(new ElementoQuery("IDRecinto", _datos.DatosRecinto.ID));
                    elementos.Add(new ElementoQuery("IDTipo", _datos.DatosTipo.ID));
                    // The single parent columns are included only when the short parent objects
                    // are present; on update, a null one leaves the stored IDPadre or IDMadre as
                    // it is, and on insert the column is left out of the statement.
                    if (_datos.DatosPadreCorto != null) elementos.Add(new ElementoQuery("IDPadre", _datos.DatosPadreCorto.ID));
                    if (_datos.DatosMadreCorto != null) elementos.Add(new ElementoQuery("IDMadre", _datos.DatosMadreCorto.ID));
                    elementos.Add(new ElementoQuery("FechaPuesta", _datos.FechaPuesta));
                    elementos.Add(new ElementoQuery("FechaIncubacion", _datos.FechaIncubacion));
                    // Incubation type, incubator and result are written as database null when
                    // their objects are null, so clearing one of them on the object clears the
                    // column too.
                    if (_datos.TipoIncubacion != null) elementos.Add(new ElementoQuery("IDTipoIncubacion", _datos.TipoIncubacion.ID));
                    else elementos.Add(new ElementoQuery("IDTipoIncubacion", (int?)null));
                    if (_datos.Incubadora != null) elementos.Add(new ElementoQuery("IDIncubadora", _datos.Incubadora.ID));
                    else elementos.Add(new ElementoQuery("IDIncubadora", (int?)null));
                    elementos.Add(new ElementoQuery("IDNodriza", _datos.IDNodriza));
                    if (_datos.Resultado != null) elementos.Add(new ElementoQuery("IDResultado", _datos.Resultado.ID));
                    else elementos.Add(new ElementoQuery("IDResultado", (int?)null));
                    elementos.Add(new ElementoQuery("FechaNacimiento", _datos.FechaNacimiento));
                    elementos.Add(new ElementoQuery("FechaBaja", _datos.FechaBaja));
                    elementos.Add(new ElementoQuery("FechaRemiteBaja", _datos.FechaRemiteBaja));
                    // This method writes the RemitidoBaja and RemitePuesta columns.
                    // GuardarHuevoCompleto instead writes RemitidoPuesta, taking it from
                    // remitidoPuesta.
                    elementos.Add(new ElementoQuery("RemitidoBaja", _datos.RemiteBaja));
                    elementos.Add(new ElementoQuery("FechaRemitePuesta", _datos.FechaRemitePuesta));
                    elementos.Add(new ElementoQuery("RemitePuesta", _datos.RemitePuesta));
                    elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                    bool insertar;
                    // Example: a new huevo with ID 0 is inserted into Huevos, MAX(ID) is read back
                    // as its ID, and a ColeccionesHuevos row links that ID to _IDColeccion; an
                    // existing huevo is updated in place and its collection link is not touched.
                    if (_datos.ID <= 0)
                    {
                        insertar = true;
                        ConnBDD.Insert("Huevos", elementos);
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Huevos", elementos, null));
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                        elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                        ConnBDD.Insert("ColeccionesHuevos", elementos);
                    }
                    else
                    {
                        insertar = false;
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                        ConnBDD.Update("Huevos", elementos, filtros);
                    }
                    // Origin and destination are saved after the main row so that _datos.ID is
                    // already set for a new huevo; each inserts or updates by its own ID, and a
                    // null one leaves any stored row unchanged.
                    if (_datos.DatosDestino != null)
                    {
                        GuardarDestino(_datos.ID, _datos.DatosDestino);
                    }
                    if (_datos.DatosOrigen != null)
                    {
                        GuardarOrigen(_datos.ID, _datos.DatosOrigen);
                    }
                    // On update the HuevosMadres and HuevosPadres links are deleted and rebuilt
                    // from the lists, so a null or empty list removes every link of that kind.
                    if (!insertar)
                    {
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("IDHuevo", _datos.ID)));
                        ConnBDD.Delete("HuevosMadres", filtros);
                        ConnBDD.Delete("HuevosPadres", filtros);
                    }
                    if (_datos.ListaPadres != null)
                    {
                        // One HuevosPadres row per item, storing only its ID; duplicate items give
                        // duplicate rows.
                        foreach (Clases.Item Id in _datos.ListaPadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                            elementos.Add(new ElementoQuery("IDPadre", Id.ID));
                            ConnBDD.Insert("HuevosPadres", elementos);
                        }
                    }
                    if (_datos.ListaMadres != null)
                    {
                        // Same for mothers into HuevosMadres, one row per item.
                        foreach (Clases.Item Id in _datos.ListaMadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                            elementos.Add(new ElementoQuery("IDMadre", Id.ID));
                            ConnBDD.Insert("HuevosMadres", elementos);
                        }
                    }
                }
                catch (BDExcepcion Ex)
                {
                    // Database, range and cast errors are wrapped with the method name; other
                    // exception types, such as a NullReferenceException from a missing
                    // DatosEspecie, pass through unwrapped.
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Guarda los datos de un huevo
            /// </summary>
            /// <param name="_datos">Datos del huevo</param>
            /// <param name="_IDColeccion">Identificador de la colección</param>
            /// <param name="_IDPuesta">Identificador de la puesta</param>
            public void GuardarHuevoCompleto(Clases.HuevoCompleto _datos, int _IDColeccion, int _IDPuesta)
            {
                List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    elementos = new List<ElementoQueryBase>();
                    // Same sequence as GuardarHuevo; as there, IDPuesta comes from the parameter
                    // rather than from the object.
                    elementos.Add(new ElementoQuery("IDPuesta", _IDPuesta));
                    elementos.Add(new ElementoQuery("Numero", _datos.Numero));
                    elementos.Add(new ElementoQuery("IDEspecie", _datos.DatosEspecie.ID));
                    elementos.Add(new ElementoQuery("IDSubespecie", _datos.DatosSubespecie == null ? null : (int?)_datos.DatosSubespecie.ID));
                    elementos.Add(new ElementoQuery("IDRecinto", _datos.DatosRecinto.ID));
                    elementos.Add(new ElementoQuery("IDTipo", _datos.DatosTipo.ID));
                    // IDPadre and IDMadre come from the full DatosPadre and DatosMadre, which
                    // ObtenerHuevoCompleto fills through DatosIndividuos, instead of the short
                    // parent objects; a null one is left out, so an update keeps the stored
                    // parent.
                    if (_datos.DatosPadre != null)
                    {
                        elementos.Add(new ElementoQuery("IDPadre", _datos.DatosPadre.ID));
                    }
                    if (_datos.DatosMadre != null)
                    {
                        elementos.Add(new ElementoQuery("IDMadre", _datos.DatosMadre.ID));
                    }
                    elementos.Add(new ElementoQuery("FechaPuesta", _datos.FechaPuesta));
                    elementos.Add(new ElementoQuery("FechaIncubacion", _datos.FechaIncubacion));
                    // As in GuardarHuevo, a null incubation type, incubator or result is written
                    // as a database null.
                    if (_datos.TipoIncubacion != null)
                    {
                        elementos.Add(new ElementoQuery("IDTipoIncubacion", _datos.TipoIncubacion.ID));
                    }
                    else
                    {
                        elementos.Add(new ElementoQuery("IDTipoIncubacion", (int?)null));
                    }
                    if (_datos.Incubadora != null)
                    {
                        elementos.Add(new ElementoQuery("IDIncubadora", _datos.Incubadora.ID));
                    }
                    else
                    {
                        elementos.Add(new ElementoQuery("IDIncubadora", (int?)null));
                    }
                    elementos.Add(new ElementoQuery("IDNodriza", _datos.IDNodriza));
                    if (_datos.Resultado != null)
                    {
                        elementos.Add(new ElementoQuery("IDResultado", _datos.Resultado.ID));
                    }
                    else
                    {
                        elementos.Add(new ElementoQuery("IDResultado", (int?)null));
                    }
                    elementos.Add(new ElementoQuery("FechaNacimiento", _datos.FechaNacimiento));
                    elementos.Add(new ElementoQuery("FechaBaja", _datos.FechaBaja));
                    elementos.Add(new ElementoQuery("FechaRemiteBaja", _datos.FechaRemiteBaja));
                    // This stores RemiteBaja into the RemitidoBaja column, and remitidoPuesta into
                    // the RemitidoPuesta column. GuardarHuevo writes RemitePuesta instead of
                    // RemitidoPuesta.
                    elementos.Add(new ElementoQuery("RemitidoBaja", _datos.RemiteBaja));
                    elementos.Add(new ElementoQuery("FechaRemitePuesta", _datos.FechaRemitePuesta));
                    elementos.Add(new ElementoQuery("RemitidoPuesta", _datos.remitidoPuesta));
                    elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                    bool insertar;
                    // Insert, read MAX(ID) back into _datos.ID and link to the collection, or
                    // update by ID, exactly as in GuardarHuevo.
                    if (_datos.ID <= 0)
                    {
                        insertar = true;
                        ConnBDD.Insert("Huevos", elementos);
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Huevos", elementos, null));
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                        elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                        ConnBDD.Insert("ColeccionesHuevos", elementos);
                    }
                    else
                    {
                        insertar = false;
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                        ConnBDD.Update("Huevos", elementos, filtros);
                    }
                    // Origin and destination follow the main row so that a new huevo already has
                    // its ID when they are saved.
                    if (_datos.DatosDestino != null)
                    {
                        GuardarDestino(_datos.ID, _datos.DatosDestino);
                    }
                    if (_datos.DatosOrigen != null)
                    {
                        GuardarOrigen(_datos.ID, _datos.DatosOrigen);
                    }
                    // Parent link rows are rebuilt from ListaPadres and ListaMadres in the same
                    // delete-then-insert way as GuardarHuevo.
                    if (!insertar)
                    {
                        filtros = new List<FiltroQueryBase>();
                        filtros.Add(new FiltroQuery("", new ElementoQuery("IDHuevo", _datos.ID)));
                        ConnBDD.Delete("HuevosMadres", filtros);
                        ConnBDD.Delete("HuevosPadres", filtros);
                    }
                    if (_datos.ListaPadres != null)
                    {
                        foreach (Clases.Item Id in _datos.ListaPadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                            elementos.Add(new ElementoQuery("IDPadre", Id.ID));
                            ConnBDD.Insert("HuevosPadres", elementos);
                        }
                    }
                    if (_datos.ListaMadres != null)
                    {
                        foreach (Clases.Item Id in _datos.ListaMadres)
                        {
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("IDHuevo", _datos.ID));
                            elementos.Add(new ElementoQuery("IDMadre", Id.ID));
                            ConnBDD.Insert("HuevosMadres", elementos);
                        }
                    }
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene los datos de un huevo sin los campos origen y destino
            /// </summary>
            /// <param name="_ID">Identificador del huevo</param>
            /// <returns>Datos del huevo</returns>
            public Clases.Huevo ObtenerHuevo(int _ID)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                Clases.HuevoLista listaResultados;
                Clases.Huevo result = null;
                string sep = null;
                try
                {
                    // Single-ID query through ListarHuevos_Generico, so the huevo is resolved like
                    // a list entry but without origin and destination; null when no row matches or
                    // when the only row was dropped by the per-row catch.
                    filtros.Add(new FiltroQuery(sep, new ElementoQuery("ID", _ID)));
                    listaResultados = ListarHuevos_Generico("V_Huevos", filtros, null);
                    if (listaResultados != null && listaResultados.Count > 0)
                    {
                        result = listaResultados[0];
                    }
                    return result;
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene los datos de un huevo con los campos origen, destino y padres
            /// </summary>
            /// <param name="_ID">Identificador del huevo</param>
            /// <returns></returns>
            public Clases.HuevoCompleto ObtenerHuevoCompleto(int _ID)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                Clases.HuevoLista listaResultados;
                Clases.HuevoCompleto result = null;
                string sep = null;
                try
                {
                    filtros.Add(new FiltroQuery(sep, new ElementoQuery("ID", _ID)));
                    listaResultados = ListarHuevos_Generico("V_Huevos", filtros, null);
                    if (listaResultados != null && listaResultados.Count > 0)
                    {
                        // HuevoCompleto.Convertir turns the listed Huevo into a HuevoCompleto,
                        // which then receives the parts ListarHuevos_Generico leaves out.
                        result = Clases.HuevoCompleto.Convertir(listaResultados[0]);
                    }
                    if (result != null)
                    {
                        // Origin and destination are looked up by the huevo ID and stay null when
                        // no such row exists.
                        result.DatosDestino = ObtenerDestino(result.ID);
                        result.DatosOrigen = ObtenerOrigen(result.ID);
                        // Full father and mother are fetched by the IDs in the short parent
                        // objects through one DatosIndividuos instance, disposed after both calls;
                        // GuardarHuevoCompleto writes their IDs back when this object is saved.
                        using (DatosIndividuos datosIndividuos = new DatosIndividuos())
                        {
                            result.DatosPadre = datosIndividuos.Obtener(result.DatosPadreCorto.ID);
                            result.DatosMadre = datosIndividuos.Obtener(result.DatosMadreCorto.ID);
                        }
                    }
                    return result;
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

            /// <summary>
            /// Obtiene la lista de individuos padre de un huevo
            /// </summary>
            /// <param name="_IDHuevo">Identificador del huevo por el que se filtra</param>
            /// <returns></returns>
            private Clases.ItemsLista ListarPadres(int _IDHuevo)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    DbDataReader lector;
                    Clases.ItemsLista result;
                    Clases.Item dato;
                    // Fathers of a huevo from V_PadresHuevos, labelled with the same Anilla,
                    // Identificacion, "sin identificar" fallback as the puesta version.
                    string[] campos = { "ID", "Identificacion", "Anilla", "Anilla2" };
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDHuevo", _IDHuevo)));
                    lector = ConnBDD.Select("V_PadresHuevos", Util.SerializarCampos(campos), filtros, null);
                    result = new Clases.ItemsLista();
                    while (lector.Read())
                    {
                        dato = new Clases.Item();
                        dato.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Anilla")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Anilla"));
                        else if (!lector.IsDBNull(lector.GetOrdinal("Identificacion")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Identificacion"));
                        else
                            dato.Texto = "sin identificar";
                        result.Add(dato);
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }
            /// <summary>
            /// Obtiene la lista de individuos madre de un huevo
            /// </summary>
            /// <param name="_IDHuevo">Identificaor del huevo por el que se filtra</param>
            /// <returns></returns>
            private Clases.ItemsLista ListarMadres(int _IDHuevo)
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                try
                {
                    DbDataReader lector;
                    Clases.ItemsLista result;
                    Clases.Item dato;
                    // Mothers of a huevo from V_MadresHuevos, with the same label fallback as
                    // ListarPadres.
                    string[] campos = { "ID", "Identificacion", "Anilla", "Anilla2" };
                    filtros.Add(new FiltroQuery(null, new ElementoQuery("IDHuevo", _IDHuevo)));
                    lector = ConnBDD.Select("V_MadresHuevos", Util.SerializarCampos(campos), filtros, null);
                    result = new Clases.ItemsLista();
                    while (lector.Read())
                    {
                        dato = new Clases.Item();
                        dato.ID = lector.GetInt32(lector.GetOrdinal("ID"));
                        if (!lector.IsDBNull(lector.GetOrdinal("Anilla")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Anilla"));
                        else if (!lector.IsDBNull(lector.GetOrdinal("Identificacion")))
                            dato.Texto = lector.GetString(lector.GetOrdinal("Identificacion"));
                        else
                            dato.Texto = "sin identificar";
                        result.Add(dato);
                    }
                    lector.Close();
                    return result;
                }
                catch (ArgumentOutOfRangeException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (InvalidCastException Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
                catch (DatosExcepcion Ex)
                {
                    throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message);
                }
                catch (BDExcepcion Ex)
                {
                    throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
                }
            }

            /// <summary>
            /// Serializa una lista de individuos en un texto
            /// </summary>
            /// <param name="_listaIndividuos">Lista de individuos</param>
            /// <returns>Texto serializado</returns>
            private Clases.Item SerializarDatos(Clases.ItemsLista _listaIndividuos)
            {
                // Only Texto of the returned Item is set; callers read just that text and ignore
                // the ID.
                Clases.Item result = new Clases.Item();
                if (_listaIndividuos != null)
                {
                    // Joins every item's text with ";" between them, adding the separator unless
                    // IndexOf places the item last. Example: texts A1, B2, C3 give "A1;B2;C3".
                    // String concatenation treats a null Texto as empty, so the first text has no
                    // prefix; a null or empty list leaves Texto unassigned.
                    foreach (Clases.Item Id in _listaIndividuos)
                    {
                        result.Texto += Id.Texto;
                        if (_listaIndividuos.IndexOf(Id) < _listaIndividuos.Count - 1)
                        {
                            result.Texto += ";";
                        }
                    }
                }
                return result;
            }

        #endregion
    }
}

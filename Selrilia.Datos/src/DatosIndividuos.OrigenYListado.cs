/*
 * Reads and writes the origin record of an individual, deletes an individual with its dependent
 * rows, and builds lists of individuals from a table or view chosen by the caller. GuardarOrigen
 * inserts a row in IndividuosOrigen when the origin has no positive ID and updates it otherwise,
 * and ObtenerOrigen reads it back from V_IndividuosOrigen. Eliminar loads the complete individual
 * first, then deletes related rows and the individual inside one transaction on ConnBDD.
 * Listar_Generico first maps every row into an Individuo that holds only IDs for its genus,
 * species, subspecies, enclosure, CITES country and CITES situation. After closing the reader it
 * swaps those stubs for entries from reference lists, which are cached per instance behind the
 * *Inic flags, except enclosures, which are reloaded on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AD.Clases;
using AD.Clases.Access;
using System.Reflection;
using System.Data.Common;
namespace Selrilia.Datos
{  
    /// <summary>
    /// Acceso a datos de individuos
    /// </summary>
    public sealed partial class DatosIndividuos : Comun.DatosComun
    {        
        #region Procedimientos
        #region Privados
        /// <summary>
        /// Guarda los datos de origen de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">ID de individuo</param>
        /// <param name="_datos">Datos del origen</param>
        private void GuardarOrigen(int _IDIndividuo, Clases.Origen _datos)
        {
            List<ElementoQueryBase> listaElementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
            try
            {
                // One column list serves both the insert and the update branch, so a column added
                // here is saved on both paths.
                listaElementos = new List<ElementoQueryBase>();
                listaElementos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                listaElementos.Add(new ElementoQuery("Nombre",_datos.Nombre));
                listaElementos.Add(new ElementoQuery("Direccion", _datos.Direccion));
                listaElementos.Add(new ElementoQuery("CodigoPostal",_datos.CodigoPostal));
                listaElementos.Add(new ElementoQuery("Ciudad", _datos.Ciudad));
                listaElementos.Add(new ElementoQuery("Region", _datos.Region));
                // DatosPais must be set on _datos, because its ID is read directly here, and a
                // NullReferenceException is not one of the types caught below.
                listaElementos.Add(new ElementoQuery("IDPais", _datos.DatosPais.ID));
                listaElementos.Add(new ElementoQuery("FechaEntrada", _datos.FechaEntrada));
                listaElementos.Add(new ElementoQuery("Cites", _datos.Cites));
                listaElementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                listaElementos.Add(new ElementoQuery("DNI", _datos.DNI));
                listaElementos.Add(new ElementoQuery("Fax", _datos.Fax));
                listaElementos.Add(new ElementoQuery("email", _datos.email));
                listaElementos.Add(new ElementoQuery("telefono", _datos.telefono));
                listaElementos.Add(new ElementoQuery("NucleoZ", _datos.NucleoZ));
                // An ID of zero or less marks a new origin to insert; a positive ID updates that
                // row, e.g. ID 0 inserts and ID 12 updates the row with ID = 12.
                if (_datos.ID <= 0)
                {
                    ConnBDD.Insert("IndividuosOrigen", listaElementos);
                    listaElementos = new List<ElementoQueryBase>();
                    // The new key is taken as the highest ID in IndividuosOrigen after the insert
                    // and written back into _datos, so the caller's object carries the stored ID
                    // once the call returns.
                    listaElementos.Add(new ElementoQuery("MAX(ID)"));
                    _datos.ID =Convert.ToInt32( ConnBDD.SelectCampo("IndividuosOrigen", listaElementos, null));
                }
                else
                {
                    listaFiltros = new List<FiltroQueryBase>();
                    // The update filters only on the origin ID, and IDIndividuo is among the
                    // updated columns, so the row is re-linked to whatever individual ID is passed
                    // in.
                    listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("IndividuosOrigen", listaElementos, listaFiltros);
                }
            }
            catch (Excepciones.BDExcepcion ex)
            {
                // Database, range and cast errors are rethrown as DatosExcepcion with the method
                // name prefixed, e.g. "GuardarOrigen:<message>", keeping the original as inner
                // exception; the next two handlers do the same.
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Obtiene los datos del origen de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">ID de individuo</param>
        /// <returns>Datos de origen o null si no se encuentran</returns>
        private Clases.Origen ObtenerOrigen(int _IDIndividuo)
        {
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
            DbDataReader reader;
            Clases.Origen origen = null;
            try
            {
                // Every name read through GetOrdinal below must appear in this list; Pais is not
                // in IndividuosOrigen's own columns and is supplied by the view next to IDPais.
                string[] campos={
                            "ID",
                            "IDIndividuo",
                            "Nombre",
                            "Direccion",
                            "CodigoPostal",
                            "Ciudad",
                            "Region",
                            "IDPais",
                            "Pais",
                            "FechaEntrada",
                            "Cites",
                            "Observaciones",
                            "NucleoZ",
                            "telefono",
                            "email",
                            "Fax",
                            "DNI"
                            };
                // The only filter is the individual ID, so the origin is looked up per individual
                // rather than by its own key.
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));
                // Util.SerializarCampos turns the array into the field list passed to the select
                // on the view.
                reader = ConnBDD.Select("V_IndividuosOrigen", Util.SerializarCampos(campos), listaFiltros, null);

                // Only the first row is read: with no row the method returns null, and if several
                // origins exist for the individual only the first returned one is used.
                if (reader.Read())
                {
                    origen = new Clases.Origen();
                    origen.ID = reader.GetInt32(reader.GetOrdinal("ID"));
                    // ID and Nombre are read without a DBNull check, so both columns are expected
                    // to be filled; the remaining text and date fields are assigned only when not
                    // null and otherwise keep the Origen defaults.
                    origen.Nombre = reader.GetString(reader.GetOrdinal("Nombre"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Direccion"))) origen.Direccion = reader.GetString(reader.GetOrdinal("Direccion"));
                    if (!reader.IsDBNull(reader.GetOrdinal("CodigoPostal"))) origen.CodigoPostal = reader.GetString(reader.GetOrdinal("CodigoPostal"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Ciudad"))) origen.Ciudad = reader.GetString(reader.GetOrdinal("Ciudad"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Region"))) origen.Region = reader.GetString(reader.GetOrdinal("Region"));
                    if (!reader.IsDBNull(reader.GetOrdinal("IDPais")))
                    {
                        // DatosPais is dereferenced directly, so a new Origen must already hold a
                        // country object; the country name is read only when IDPais is present.
                        origen.DatosPais.ID = reader.GetInt32(reader.GetOrdinal("IDPais"));
                        origen.DatosPais.Texto = reader.GetString(reader.GetOrdinal("Pais"));
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaEntrada"))) origen.FechaEntrada = reader.GetDateTime(reader.GetOrdinal("FechaEntrada"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Cites"))) origen.Cites = reader.GetString(reader.GetOrdinal("Cites"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Observaciones"))) origen.Observaciones = reader.GetString(reader.GetOrdinal("Observaciones"));
                    if (!reader.IsDBNull(reader.GetOrdinal("NucleoZ"))) origen.NucleoZ = reader.GetString(reader.GetOrdinal("NucleoZ"));
                    if (!reader.IsDBNull(reader.GetOrdinal("telefono"))) origen.telefono = reader.GetString(reader.GetOrdinal("telefono"));
                    if (!reader.IsDBNull(reader.GetOrdinal("email"))) origen.email = reader.GetString(reader.GetOrdinal("email"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Fax"))) origen.Fax = reader.GetString(reader.GetOrdinal("Fax"));
                    if (!reader.IsDBNull(reader.GetOrdinal("DNI"))) origen.DNI = reader.GetString(reader.GetOrdinal("DNI"));
                }
                // The reader is closed before returning, on both the found and not-found paths.
                reader.Close();

                return origen;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (Excepciones.DatosExcepcion ex)
            {
                // A DatosExcepcion from a lower call is rethrown with this method's name prefixed
                // but without the inner exception, so nested names accumulate in the message, e.g.
                // "ObtenerOrigen:Inner:<message>".
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message);
            }
            catch (Excepciones.BDExcepcion ex)
            {
                // Database errors get an extra "Error de acceso a datos en" prefix here, unlike in
                // GuardarOrigen.
                throw new Excepciones.DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Propiedad privada de lista de géneros
        /// </summary>
        private Clases.ItemsLista Generos { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de géneros
        /// </summary>
        private bool GenerosInic { get; set; }
        /// <summary>
        /// Propiedad privada de lista de especies
        /// </summary>
        private Clases.EspecieLista Especies { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de especies
        /// </summary>
        private bool EspeciesInic { get; set; }
        /// <summary>
        /// Propiedad privada de lista de subespecies
        /// </summary>
        private Clases.ItemsLista Subespecies { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de subespecies
        /// </summary>
        private bool SubespeciesInic { get; set; }
        /// <summary>
        /// Propiedad privada de lista de paises cites
        /// </summary>
        private Clases.PaisCITESLista PaisesCITES { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de paises cites
        /// </summary>
        private bool PaisesCITESInic { get; set; }
        /// <summary>
        /// Propiedad privada de lista de procedencias
        /// </summary>
        private Clases.ProcedenciaLista Procedencias { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de procedencias
        /// </summary>
        private bool ProcedenciasInic { get; set; }
        /// <summary>
        /// Propiedad privada de lista de situaciones actuales
        /// </summary>
        private Clases.SituacionCITESLista SituacionesActuales { get; set; }
        /// <summary>
        /// Propiedad privada para indicar que ya se ha inicializado la lista de situaciones actuales
        /// </summary>
        private bool SituacionesActualesInic { get; set; }
        /// <summary>
        /// Inicializa la lista de géneros
        /// </summary>
        private void InicializarListaGeneros()
        {
            // The flag, not a null test on Generos, decides the load, so the genus list is fetched
            // at most once per DatosIndividuos instance; changes to genera made later are not seen
            // by this instance.
            if (!GenerosInic)
            {
                // The DatosEspecies instance lives only for this single call and is disposed as
                // soon as the list is returned.
                using (DatosEspecies dat = new DatosEspecies())
                {
                    Generos = dat.ListarGeneros();
                }
                // The flag is set only after the load succeeds; if ListarGeneros throws, the flag
                // stays false and the next call tries again.
                GenerosInic = true;
            }
        }
        /// <summary>
        /// Inicializa la lista de especies
        /// </summary>
        private void InicializarListaEspecies()
        {
            // Same once-per-instance cache as the genus list, holding the full species list that
            // Listar_Generico resolves species IDs against.
            if (!EspeciesInic)
            {
                using (DatosEspecies dat = new DatosEspecies())
                {
                    Especies = dat.Listar();
                }
                EspeciesInic = true;
            }
        }
        /// <summary>
        /// Inicializa la lista de subespecies
        /// </summary>
        private void InicializarListaSubespecies()
        {
            // Subespecies is filled once per instance; Listar_Generico looks subspecies up here
            // only for individuals whose subspecies ID is positive.
            if (!SubespeciesInic)
            {
                using (DatosEspecies dat = new DatosEspecies())
                {
                    Subespecies = dat.ListarSubespecies();
                }
                SubespeciesInic = true;
            }
        }
        /// <summary>
        /// Inicializa la lista de paises CITES
        /// </summary>
        private void InicializarListaPaisesCITES()
        {
            // CITES countries come from DatosMaestros rather than DatosEspecies, cached once per
            // instance in the same way.
            if (!PaisesCITESInic)
            {
                using (DatosMaestros dat = new DatosMaestros())
                {
                    PaisesCITES = dat.ListarPaisesCITES();
                }
                PaisesCITESInic = true;
            }
        }
        /// <summary>
        /// Inicializa la lista de tipos de procedencias
        /// </summary>
        private void InicializarProcedencias()
        {
            // Procedure types are cached with the same flag pattern, loaded on the first call
            // only.
            if (!ProcedenciasInic)
            {
                using (DatosMaestros dat = new DatosMaestros())
                {
                    Procedencias = dat.ListarTiposProcedencias();
                }
                ProcedenciasInic = true;
            }
        }
        /// <summary>
        /// Inicializa la lista de tipos de situaciones actuales
        /// </summary>
        private void InicializarSituacionesActuales()
        {
            // Current CITES situation types are cached once per instance and used to resolve
            // DatosSituacionCITES in Listar_Generico.
            if (!SituacionesActualesInic)
            {
                using (DatosMaestros dat = new DatosMaestros())
                {
                    SituacionesActuales = dat.ListarTiposSituacionActual();
                }
                SituacionesActualesInic = true;
            }
        }
        #endregion
        #region Públicos
        /// <summary>
        /// Elimina un individuo
        /// </summary>
        /// <param name="_ID">ID del individuo a eliminar</param>
        public void Eliminar(int _ID)
        {
            List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
            // The complete individual is loaded before the transaction and outside the try, so a
            // failure here propagates unwrapped and no transaction is begun.
            Clases.IndividuoCompleto datosCompletos = ObtenerCompleto(_ID);
            try
            {
                // All deletions below run in one transaction, so either the individual and all its
                // related rows go, or nothing is removed.
                ConnBDD.ComenzarTransaccion();
                // Destination and origin rows are deleted by their own IDs, taken from the loaded
                // individual, and only when the individual has them.
                if (datosCompletos.DatosDestino != null)
                {
                    EliminarDestino(datosCompletos.DatosDestino.ID);
                }
                if (datosCompletos.DatosOrigen != null)
                {
                    EliminarOrigen(datosCompletos.DatosOrigen.ID);
                }
                // Dependent rows keyed by the individual ID are removed before the Individuos row
                // itself, so nothing refers to the ID when it disappears.
                EliminarEmparejamientos(_ID);
                EliminarCuarentenas(_ID);
                EliminarEstados(_ID);
                EliminarEnfermedades(_ID);
                EliminarSeguimientos(_ID);
                EliminarDocumentos(_ID);
                listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _ID)));
                // Removes the individual from every collection it belongs to, matched by
                // IDIndividuo.
                ConnBDD.Delete("ColeccionesIndividuos", listaFiltros);
                listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                // The individual row goes last, filtered by its own ID.
                ConnBDD.Delete("Individuos", listaFiltros);                             
                // The commit is reached only when every delete above succeeded.
                ConnBDD.ConfirmarTransaccion();
            }
            catch (Excepciones.BDExcepcion ex)
            {
                // The transaction is rolled back before the error is wrapped, leaving all rows as
                // they were.
                ConnBDD.CancelarTransaccion();
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the helper deletions, is also rolled
                // back and wrapped the same way.
                ConnBDD.CancelarTransaccion();
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Obtiene una lista genérica de los individuos apartir de una entidad
        /// </summary>
        /// <param name="_entidad">Entidad de la que se seleccionan los campos</param>
        /// <param name="_listaFiltros">Filtros de la consulta</param>
        /// <param name="_listaOrdenaciones">Ordenaciones de la consulta</param>
        /// <returns>Lista de valores</returns>
        private Clases.IndividuoLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader reader;
                Clases.RecintoLista recintos;
                Clases.IndividuoLista lista;
                Clases.Individuo datos;
                // Each name read by GetOrdinal in the loop must be present here and in the entity
                // _entidad names, or the read fails for every row.
                string[] campos={
                            "ID",
                            "IDHuevo",
                            "IDGenero",
                            "IDEspecie",
                            "IDSubespecie",
                            "IDRecinto",
                            "IDTipo",
                            "IDTipo2",
                            "NombreTipo",
                            "CodigoTipo",
                            "NombreTipo2",
                            "TipoEspecimen",
                            "FechaNacimiento",
                            "PadreExterno",
                            "MadreExterno",
                            "IDPadreInterno",
                            "PadreInterno",
                            "IDMadreInterno",
                            "MadreInterno",
                            "Sexo",
                            "Anilla",
                            "Anilla2",
                            "FechaAnillamiento",
                            "Microchip",
                            "FechaMicrochip",
                            "Marca",
                            "FechaMarcado",
                            "Identificador",
                            "Cites",
                            "IDPaisCITES",
                            "MarcaVisible",
                            "IDEstado",
                            "Estado",
                            "IDBaja",
                            "Baja",
                            "MotivoBaja",
                            "FechaBaja",
                            "RemitidoPuesta",
                            "RemitidoNacimiento",
                            "RemitidoCesion",
                            "RemitidoAnillado",
                            "RemitidoMarcado",
                            "RemitidoChip",
                            "RemitidoBaja",
                            "FechaRemitidoPuesta",
                            "FechaRemitidoNacimiento",
                            "FechaRemitidoCesion",
                            "FechaRemitidoAnillado",
                            "FechaRemitidoMarcado",
                            "FechaRemitidoChip",
                            "FechaRemitidoAltaExterno",
                            "ExentoRemision",
                            "FechaRemitidoBaja",
                            "RemitidoAltaEjemplarExterno",
                            "ExentoRemision",
                            "Emparejado",
                            "IDSituacionCITES",
                            "FechaSituacionCITES",
                            "MotivoSituacionCITES"
                            
                            };
                // _entidad is the table or view to read from; filters and ordering come straight
                // from the caller.
                reader = ConnBDD.Select(_entidad, Util.SerializarCampos(campos), _listaFiltros, _listaOrdenaciones);
                lista = new Clases.IndividuoLista();
                while (reader.Read())
                {
                    // Each row yields an Individuo whose genus, species, subspecies, enclosure,
                    // CITES country and situation hold only an ID at this point; the constructor
                    // must create those objects, since their ID is set directly.
                    datos = new Clases.Individuo();
                    datos.ID = reader.GetInt32(reader.GetOrdinal("ID"));
                    datos.DatosGenero.ID = reader.GetInt32(reader.GetOrdinal("IDGenero"));
                    datos.DatosEspecie.ID = reader.GetInt32(reader.GetOrdinal("IDEspecie"));
                    // A null subspecies leaves DatosSubespecie null, which the resolution loop
                    // later skips.
                    if (!reader.IsDBNull(reader.GetOrdinal("IDSubespecie")))
                    {
                        datos.DatosSubespecie.ID = reader.GetInt32(reader.GetOrdinal("IDSubespecie"));
                    }
                    else
                    {
                        datos.DatosSubespecie = null;
                    }
                    datos.DatosRecinto.ID = reader.GetInt32(reader.GetOrdinal("IDRecinto"));
                    datos.DatosProcedencia1.ID = reader.GetInt32(reader.GetOrdinal("IDTipo"));
                    datos.DatosProcedencia1.Texto = reader.GetString(reader.GetOrdinal("NombreTipo"));
                    datos.DatosProcedencia1.Codigo = reader.GetString(reader.GetOrdinal("CodigoTipo"));
                    // Second procedure type: a null column keeps the default object, an ID below 1
                    // sets it to null, and a positive ID also reads its name; e.g. IDTipo2 = 0
                    // gives null, IDTipo2 = 3 reads NombreTipo2.
                    if (!reader.IsDBNull(reader.GetOrdinal("IDTipo2")))
                    {
                        datos.DatosProcedencia2.ID = reader.GetInt32(reader.GetOrdinal("IDTipo2"));
                        if (datos.DatosProcedencia2.ID < 1)
                        {
                            datos.DatosProcedencia2 = null;
                        }
                        else
                        {
                            datos.DatosProcedencia2.Texto = reader.GetString(reader.GetOrdinal("NombreTipo2"));
                        }
                    }
                    // TipoEspecimen and, below, Sexo are read as bytes and cast to their enums, so
                    // those columns must hold byte-sized values.
                    datos.TipoEspecimen = (Clases.Individuo.ETipoEspecimen)reader.GetByte(reader.GetOrdinal("TipoEspecimen"));
                    datos.FechaNacimiento = reader.GetDateTime(reader.GetOrdinal("FechaNacimiento"));
                    if (!reader.IsDBNull(reader.GetOrdinal("PadreExterno"))) datos.PadreExterno = reader.GetString(reader.GetOrdinal("PadreExterno"));
                    if (!reader.IsDBNull(reader.GetOrdinal("MadreExterno"))) datos.MadreExterno = reader.GetString(reader.GetOrdinal("MadreExterno"));
                    if (!reader.IsDBNull(reader.GetOrdinal("IDHuevo"))) datos.IDHuevo =reader.GetInt32(reader.GetOrdinal("IDHuevo"));
                    // The internal father's name is read only when his ID is present; the same
                    // holds for the mother below.
                    if (!reader.IsDBNull(reader.GetOrdinal("IDPadreInterno")))
                    {
                        datos.IDPadreInterno = reader.GetInt32(reader.GetOrdinal("IDPadreInterno"));
                        datos.PadreInterno = reader.GetString(reader.GetOrdinal("PadreInterno"));
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("IDMadreInterno")))
                    {
                        datos.IDMadreInterno = reader.GetInt32(reader.GetOrdinal("IDMadreInterno"));
                        datos.MadreInterno = reader.GetString(reader.GetOrdinal("MadreInterno"));
                    }
                    datos.Sexo = (Clases.Individuo.ETipoSexo)reader.GetByte(reader.GetOrdinal("Sexo"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Anilla"))) datos.Anilla = reader.GetString(reader.GetOrdinal("Anilla"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Anilla2"))) datos.Anilla2 = reader.GetString(reader.GetOrdinal("Anilla2"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaAnillamiento"))) datos.FechaAnillamiento = reader.GetDateTime(reader.GetOrdinal("FechaAnillamiento"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Microchip"))) datos.Microchip = reader.GetString(reader.GetOrdinal("Microchip"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaMicrochip"))) datos.FechaMicrochip = reader.GetDateTime(reader.GetOrdinal("FechaMicrochip"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Marca"))) datos.Marca = reader.GetString(reader.GetOrdinal("Marca"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaMarcado"))) datos.FechaMarcado = reader.GetDateTime(reader.GetOrdinal("FechaMarcado"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Identificador"))) datos.Identificador = reader.GetString(reader.GetOrdinal("Identificador"));
                    if (!reader.IsDBNull(reader.GetOrdinal("Cites"))) datos.Cites = reader.GetString(reader.GetOrdinal("Cites"));
                    // A null CITES country sets the reference to null; otherwise only its ID is
                    // kept until the resolution loop.
                    if(!reader.IsDBNull(reader.GetOrdinal("IDPaisCITES"))){
                        datos.DatosPaisCITES.ID = reader.GetInt32(reader.GetOrdinal("IDPaisCITES"));
                    }else{
                        datos.DatosPaisCITES = null;
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("MarcaVisible"))) datos.MarcaVisible = reader.GetString(reader.GetOrdinal("MarcaVisible"));                    
                    datos.DatosEstado.ID = reader.GetInt32(reader.GetOrdinal("IDEstado"));
                    datos.DatosEstado.Texto = reader.GetString(reader.GetOrdinal("Estado"));
                    // Same pattern as the second procedure type: an ID below 1 clears DatosBaja,
                    // and a positive one also reads the name.
                    if (!reader.IsDBNull(reader.GetOrdinal("IDBaja")))
                    {
                        datos.DatosBaja.ID = reader.GetInt32(reader.GetOrdinal("IDBaja"));
                        if (datos.DatosBaja.ID < 1)
                        {
                            datos.DatosBaja = null;
                        }
                        else
                        {
                            datos.DatosBaja.Texto = reader.GetString(reader.GetOrdinal("Baja"));
                        }
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("MotivoBaja"))) datos.MotivoBaja = reader.GetString(reader.GetOrdinal("MotivoBaja"));              
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaBaja"))) datos.FechaBaja = reader.GetDateTime(reader.GetOrdinal("FechaBaja"));
                    // The remittance flags are read with GetBoolean and no null check, so these
                    // columns must never be null.
                    datos.RemitidoAltaExterno = reader.GetBoolean(reader.GetOrdinal("RemitidoAltaEjemplarExterno"));
                    datos.RemitidoPuesta = reader.GetBoolean(reader.GetOrdinal("RemitidoPuesta"));
                    datos.RemitidoCesion = reader.GetBoolean(reader.GetOrdinal("RemitidoCesion"));
                    datos.RemitidoNacimiento = reader.GetBoolean(reader.GetOrdinal("RemitidoNacimiento"));
                    datos.ExentoRemision = reader.GetBoolean(reader.GetOrdinal("ExentoRemision"));
                    datos.RemitidoAnillado = reader.GetBoolean(reader.GetOrdinal("RemitidoAnillado"));
                    datos.RemitidoMarcado = reader.GetBoolean(reader.GetOrdinal("RemitidoMarcado"));
                    datos.RemitidoChip = reader.GetBoolean(reader.GetOrdinal("RemitidoChip"));
                    datos.RemitidoBaja = reader.GetBoolean(reader.GetOrdinal("RemitidoBaja"));

                    // Remittance dates are assigned only when not null; otherwise the Individuo
                    // keeps its default value.
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoPuesta"))) datos.FechaRemitidoPuesta = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoPuesta"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoCesion"))) datos.FechaRemitidoCesion = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoCesion"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoNacimiento"))) datos.FechaRemitidoNacimiento = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoNacimiento"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoAnillado"))) datos.FechaRemitidoAnillado = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoAnillado"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoMarcado"))) datos.FechaRemitidoMarcado = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoMarcado"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoChip"))) datos.FechaRemitidoChip = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoChip"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoBaja"))) datos.FechaRemitidoBaja = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoBaja"));
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaRemitidoAltaExterno"))) datos.FechaRemitidoAltaExterno = reader.GetDateTime(reader.GetOrdinal("FechaRemitidoAltaExterno"));

                    datos.ExentoRemision = reader.GetBoolean(reader.GetOrdinal("ExentoRemision"));
                    datos.Emparejado = reader.GetBoolean(reader.GetOrdinal("Emparejado"));

                    // The CITES situation follows the same null-to-null rule as the CITES country,
                    // resolved against SituacionesActuales later.
                    if (!reader.IsDBNull(reader.GetOrdinal("IDSituacionCITES")))
                    {
                        datos.DatosSituacionCITES.ID = reader.GetInt32(reader.GetOrdinal("IDSituacionCITES"));
                    }
                    else
                    { 
                         datos.DatosSituacionCITES = null;
                    }
                    if (!reader.IsDBNull(reader.GetOrdinal("FechaSituacionCITES"))) datos.FechaSituacionCITES = reader.GetDateTime(reader.GetOrdinal("FechaSituacionCITES"));
                    if (!reader.IsDBNull(reader.GetOrdinal("MotivoSituacionCITES"))) datos.MotivoSituacionCITES = reader.GetString(reader.GetOrdinal("MotivoSituacionCITES"));

                    lista.Add(datos);
                }
                // The reader is closed before the reference lists are loaded and the
                // per-individual parent queries run.
                reader.Close();
                // These lists are loaded at most once per instance, so repeated listings on the
                // same DatosIndividuos reuse them.
                InicializarListaGeneros();
                InicializarListaEspecies();
                InicializarListaSubespecies();
                InicializarListaPaisesCITES();
                InicializarSituacionesActuales();
                // Enclosures, unlike the other references, are fetched again on every call and
                // disposed with their DatosRecintos.
                using (DatosRecintos dr = new DatosRecintos())
                {
                    recintos = dr.Listar();
                }
                foreach (Clases.Individuo dat in lista)
                {
                    // Any exception while resolving one individual is swallowed: it stays in the
                    // list with the references already replaced and the rest left as ID-only
                    // objects.
                    try
                    {
                        // Each reference is replaced by the list entry at the index BuscarID
                        // returns for the stored ID.
                        dat.DatosGenero = Generos[Generos.BuscarID(dat.DatosGenero.ID)];
                        dat.DatosEspecie = Especies[Especies.BuscarID(dat.DatosEspecie.ID)];
                        // Subespecies, CITES country and situation are looked up only when present
                        // with a positive ID; a null or zero stays as is.
                        if (dat.DatosSubespecie != null && dat.DatosSubespecie.ID > 0)
                        {
                            dat.DatosSubespecie = Subespecies[Subespecies.BuscarID(dat.DatosSubespecie.ID)];
                        }
                        if (dat.DatosPaisCITES != null && dat.DatosPaisCITES.ID>0)
                        {
                            dat.DatosPaisCITES = PaisesCITES[PaisesCITES.BuscarID(dat.DatosPaisCITES.ID)];
                        }
                        dat.DatosRecinto = recintos[recintos.BuscarID(dat.DatosRecinto.ID)];
                        if (dat.DatosSituacionCITES != null && dat.DatosSituacionCITES.ID > 0)
                        {
                            dat.DatosSituacionCITES = SituacionesActuales[SituacionesActuales.BuscarID(dat.DatosSituacionCITES.ID)];
                        }
                        // For polygamous species the parents are loaded as lists, one query each
                        // per individual, and PadreInterno and MadreInterno from the row are
                        // overwritten with the serialized text of those lists.
                        if (dat.DatosEspecie.Poligama)
                        {
                            dat.ListaPadres = ListarPadres(dat.ID);
                            dat.PadreInterno = SerializarDatos(dat.ListaPadres).Texto;
                            dat.ListaMadres = ListarMadres(dat.ID);
                            dat.MadreInterno = SerializarDatos(dat.ListaMadres).Texto;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The returned list keeps the order of the reader, that is, of _listaOrdenaciones.
                return lista;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // The handlers below wrap errors as in ObtenerOrigen, including the
                // inner-exception-free rethrow of DatosExcepcion and the extra prefix for database
                // errors.
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (InvalidCastException ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
            catch (Excepciones.DatosExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message);
            }
            catch (Excepciones.BDExcepcion ex)
            {
                throw new Excepciones.DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Reads and writes species, their genera and their subspecies through the inherited ConnBDD
 * connection. Each query is built from lists of ElementoQuery columns, FiltroQuery conditions and
 * OrdenQuery orderings. Reads go through three private generic methods that run one Select and
 * turn each reader row into an Item or an Especie; the public list and get methods only build
 * filters and ordering and hand them over. Saves insert when the object's ID is zero or less and
 * then read the new ID back as MAX(ID); otherwise they update by ID. Errors are rethrown as
 * DatosExcepcion with the failing method's name prefixed, so nested calls build messages such as
 * "Listar:Listar_Generico:...".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;

using Excepciones;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Datos.Comun;
using AD.Clases;
using AD.Clases.Access;
using System.Reflection;


namespace Selrilia.Datos
{


    /// <summary>
    /// Clase que implementa los métodos de acceso a la base de datos sobre la tabla Especies.
    /// </summary>
    public sealed class DatosEspecies : DatosComun
    {
        /// <summary>
        /// Deletes a genus by first deleting every species whose IDGenero equals _ID, each one
        /// through Eliminar so that its collection links go too, and only then the Generos row. Any
        /// exception, including a DatosExcepcion thrown by Eliminar, is wrapped again here, so a
        /// failure inside Eliminar surfaces as "EliminarGenero:Eliminar:...".
        /// </summary>
        public void EliminarGenero(int _ID)
        {
            List<FiltroQueryBase> query = new List<FiltroQueryBase>();
            try
            {
                query = new List<FiltroQueryBase>();
                query.Add(new FiltroQuery("", new ElementoQuery("IDGenero", _ID)));
                // Only ID is selected, because the removal of each species and its links is left
                // to Eliminar. The single filter limits the rows to the species of this genus.
                DbDataReader dr = ConnBDD.Select("Especies", Util.SerializarCampos(new string[] { "ID" }), query, null);
                List<int> lstIDs = new List<int>();
                while (dr.Read())
                {
                    lstIDs.Add(dr.GetInt32(dr.GetOrdinal("ID")));
                }
                // The IDs are buffered in a list and the reader is closed before the loop, so no
                // Delete is issued while the reader is still open.
                dr.Close();

                // If the genus has no species, the list is empty, the loop does nothing, and only
                // the genus row is deleted.
                foreach (int id in lstIDs)
                {
                    Eliminar(id);
                }

                //Eliminamos el género
                query = new List<FiltroQueryBase>();
                query.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                // This runs only after every species delete has returned. If one of them throws,
                // control goes straight to the catch blocks and the genus row is left in place.
                ConnBDD.Delete("Generos", query);
            }
            catch (BDExcepcion bdex)
            {
                // BDExcepcion gets the same prefix as any other exception, and both cases keep the
                // original exception as the inner exception.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                // This broad catch also takes DatosExcepcion from Eliminar, which adds one more
                // level of prefix to its message.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes one species in two calls: first the ColeccionesEspecies rows whose IDEspecie
        /// matches, then the Especies row itself. An ID that matches nothing produces two deletes
        /// that hit no rows, and no error is raised here for that case.
        /// </summary>
        public void Eliminar(int _ID)
        {
            List<FiltroQueryBase> query = new List<FiltroQueryBase>();
            try
            {
                //Eliminamos las colecciones especies
                query = new List<FiltroQueryBase>();
                query.Add(new FiltroQuery("", new ElementoQuery("IDEspecie", _ID)));
                ConnBDD.Delete("ColeccionesEspecies", query);

                //Eliminamos especie
                query = new List<FiltroQueryBase>();
                query.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Especies", query);

            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                // When called from EliminarGenero, the message built here gets prefixed once more
                // by that method.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes a single Subespecies row by ID and touches no other table. Errors are wrapped
        /// the same way as in Eliminar.
        /// </summary>
        public void EliminarSubespecie(int _ID)
        {
            List<FiltroQueryBase> query = new List<FiltroQueryBase>();
            try
            {
                query = new List<FiltroQueryBase>();
                query.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                ConnBDD.Delete("Subespecies", query);
            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs one Select on _entidad for the five listed columns and maps each row into an Item,
        /// keeping the row order that _listaOrdenaciones imposes. An empty result gives an empty
        /// ItemsLista, not null. Only the four exception types caught below are converted; any
        /// other exception passes up unchanged.
        /// </summary>
        private ItemsLista ListarGeneros_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader dr;
                List<ElementoQueryBase> query = new List<ElementoQueryBase>();
                query.Add(new ElementoQuery("ID"));
                query.Add(new ElementoQuery("IDColeccion"));
                query.Add(new ElementoQuery("Texto"));
                query.Add(new ElementoQuery("Orden"));
                query.Add(new ElementoQuery("Editable"));

                dr = ConnBDD.Select(_entidad, query, _listaFiltros, _listaOrdenaciones);

                ItemsLista lista = new ItemsLista();

                while (dr.Read())
                {
                    Item item = new Item();
                    item.ID = dr.GetInt32(dr.GetOrdinal("ID"));

                    // Texto may be NULL. In that case item.Texto keeps the value a new Item starts
                    // with.
                    if (!dr.IsDBNull(dr.GetOrdinal("Texto")))
                    {
                        item.Texto = dr.GetString(dr.GetOrdinal("Texto"));
                    }

                    // Orden is read with GetByte and Editable with GetBoolean, so both columns
                    // must be non-NULL and of those types. A mismatched type raises
                    // InvalidCastException, which is handled below.
                    item.Orden = dr.GetByte(dr.GetOrdinal("Orden"));

                    item.Editable = dr.GetBoolean(dr.GetOrdinal("Editable"));

                    lista.Add(item);
                }
                dr.Close();
                return lista;
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
            catch (DatosExcepcion dex)
            {
                // A DatosExcepcion caught here gets the method-name prefix but, unlike the other
                // three cases, is not attached as the inner exception.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message);
            }
            catch (BDExcepcion bdex)
            {
                // Database errors get a longer message. For a BDExcepcion with message "timeout",
                // the result reads "Error de acceso a datos en ListarGeneros_Generico:timeout".
                throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
        }

        /// <summary>
        /// Maps each row of _entidad into an Especie; every caller shown passes the V_Especies
        /// view. Each row carries the species columns, the genus name, and the text, order and
        /// editable flag of its CITES appendix and EU annex. Columns guarded by an IsDBNull check
        /// may be NULL; every other column is read directly and must be non-NULL for its typed
        /// getter to succeed.
        /// </summary>
        private EspecieLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader dr;
                // The select list must name every column read below, because GetOrdinal looks each
                // one up by name on every row.
                List<ElementoQueryBase> query = new List<ElementoQueryBase>();
                query.Add(new ElementoQuery("ID"));
                query.Add(new ElementoQuery("IDGenero"));
                query.Add(new ElementoQuery("Nombre"));
                query.Add(new ElementoQuery("NombreCientifico"));
                query.Add(new ElementoQuery("NombreComun"));
                query.Add(new ElementoQuery("NombreGenero"));
                query.Add(new ElementoQuery("TiempoIncubacion"));
                query.Add(new ElementoQuery("DiasAnillado"));
                query.Add(new ElementoQuery("DiametroAnilla"));
                query.Add(new ElementoQuery("Autoctona"));
                query.Add(new ElementoQuery("Gregaria"));
                query.Add(new ElementoQuery("Poligama"));
                query.Add(new ElementoQuery("Protegida"));
                query.Add(new ElementoQuery("IDApendiceCites"));
                query.Add(new ElementoQuery("IDAnexoUE"));
                query.Add(new ElementoQuery("UEProteccion_VIII"));
                query.Add(new ElementoQuery("OtraProteccion"));
                query.Add(new ElementoQuery("OtraProteccionTexto"));
                query.Add(new ElementoQuery("RemitePuesta"));
                query.Add(new ElementoQuery("RemiteNacimiento"));
                query.Add(new ElementoQuery("RemiteAnillado"));
                query.Add(new ElementoQuery("RemiteMarcado"));
                query.Add(new ElementoQuery("RemiteChip"));
                query.Add(new ElementoQuery("RemiteBaja"));
                query.Add(new ElementoQuery("Observaciones"));
                query.Add(new ElementoQuery("AnexoUETexto"));
                query.Add(new ElementoQuery("AnexoUEOrden"));
                query.Add(new ElementoQuery("AnexoUEEditable"));
                query.Add(new ElementoQuery("ApendiceCitesTexto"));
                query.Add(new ElementoQuery("ApendiceCitesOrden"));
                query.Add(new ElementoQuery("ApendiceCitesEditable"));
                query.Add(new ElementoQuery("RemiteAltaOrigenExterno"));
                query.Add(new ElementoQuery("RemiteCesion"));
                query.Add(new ElementoQuery("DiametroAnillaHembra"));

                dr = ConnBDD.Select(_entidad, query, _listaFiltros, _listaOrdenaciones);

                // An empty result set gives an empty EspecieLista, never null, which is why the
                // Obtener methods check Count.
                EspecieLista lista = new EspecieLista();

                while (dr.Read())
                {
                    Especie item = new Especie();
                    item.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    item.IDGenero = dr.GetInt32(dr.GetOrdinal("IDGenero"));
                    item.Nombre = dr.GetString(dr.GetOrdinal("Nombre"));
                    item.NombreCientifico = dr.GetString(dr.GetOrdinal("NombreCientifico"));

                    if (!dr.IsDBNull(dr.GetOrdinal("NombreComun")))
                    {
                        item.NombreComun = dr.GetString(dr.GetOrdinal("NombreComun"));
                    }

                    item.NombreGenero = dr.GetString(dr.GetOrdinal("NombreGenero"));

                    // TiempoIncubacion and DiasAnillado are read as 16-bit integers and
                    // DiametroAnilla as a 32-bit float. Guardar writes DiametroAnilla back as a
                    // double.
                    item.TiempoIncubacion = dr.GetInt16(dr.GetOrdinal("TiempoIncubacion"));

                    item.DiasAnillado = dr.GetInt16(dr.GetOrdinal("DiasAnillado"));

                    item.DiametroAnilla = dr.GetFloat(dr.GetOrdinal("DiametroAnilla"));

                    item.Autoctona = dr.GetBoolean(dr.GetOrdinal("Autoctona"));

                    item.Gregaria = dr.GetBoolean(dr.GetOrdinal("Gregaria"));

                    item.Poligama = dr.GetBoolean(dr.GetOrdinal("Poligama"));

                    item.Protegida = dr.GetBoolean(dr.GetOrdinal("Protegida"));

                    // The four appendix columns are read only when IDApendiceCites is not NULL,
                    // and then all four must be non-NULL. DatosApendiceCites is dereferenced
                    // without a null check, so a new Especie has to provide that object already.
                    if (!dr.IsDBNull(dr.GetOrdinal("IDApendiceCites")))
                    {
                        item.DatosApendiceCites.ID = dr.GetInt32(dr.GetOrdinal("IDApendiceCites"));
                        item.DatosApendiceCites.Texto = dr.GetString(dr.GetOrdinal("ApendiceCitesTexto"));
                        item.DatosApendiceCites.Orden = dr.GetByte(dr.GetOrdinal("ApendiceCitesOrden"));
                        item.DatosApendiceCites.Editable = dr.GetBoolean(dr.GetOrdinal("ApendiceCitesEditable"));
                    }

                    // The EU annex follows the same rule: when IDAnexoUE is NULL nothing is
                    // copied, and DatosAnexoUE keeps the values it was created with.
                    if (!dr.IsDBNull(dr.GetOrdinal("IDAnexoUE")))
                    {
                        item.DatosAnexoUE.ID = dr.GetInt32(dr.GetOrdinal("IDAnexoUE"));
                        item.DatosAnexoUE.Texto = dr.GetString(dr.GetOrdinal("AnexoUETexto"));
                        item.DatosAnexoUE.Orden = dr.GetByte(dr.GetOrdinal("AnexoUEOrden"));
                        item.DatosAnexoUE.Editable = dr.GetBoolean(dr.GetOrdinal("AnexoUEEditable"));
                    }

                    item.UEProteccion_VIII = dr.GetBoolean(dr.GetOrdinal("UEProteccion_VIII"));

                    item.OtraProteccion = dr.GetBoolean(dr.GetOrdinal("OtraProteccion"));

                    if (!dr.IsDBNull(dr.GetOrdinal("OtraProteccionTexto")))
                    {
                        item.OtraProteccionTexto = dr.GetString(dr.GetOrdinal("OtraProteccionTexto"));
                    }

                    item.RemitePuesta = dr.GetBoolean(dr.GetOrdinal("RemitePuesta"));

                    item.RemiteNacimiento = dr.GetBoolean(dr.GetOrdinal("RemiteNacimiento"));

                    item.RemiteAnillado = dr.GetBoolean(dr.GetOrdinal("RemiteAnillado"));

                    item.RemiteMarcado = dr.GetBoolean(dr.GetOrdinal("RemiteMarcado"));

                    item.RemiteChip = dr.GetBoolean(dr.GetOrdinal("RemiteChip"));

                    item.RemiteBaja = dr.GetBoolean(dr.GetOrdinal("RemiteBaja"));

                    // The column is named RemiteAltaOrigenExterno while the property is
                    // RemiteAltaExterno. The same pairing is used in Guardar and in the filter in
                    // Listar.
                    item.RemiteAltaExterno = dr.GetBoolean(dr.GetOrdinal("RemiteAltaOrigenExterno"));

                    item.RemiteCesion = dr.GetBoolean(dr.GetOrdinal("RemiteCesion"));

                    if (!dr.IsDBNull(dr.GetOrdinal("Observaciones")))
                    {
                        item.Observaciones = dr.GetString(dr.GetOrdinal("Observaciones"));
                    }

                    // DiametroAnillaHembra is optional on read. When it is NULL, the property
                    // keeps its initial value.
                    if (!dr.IsDBNull(dr.GetOrdinal("DiametroAnillaHembra")))
                    {
                        item.DiametroAnillaHembra = dr.GetFloat(dr.GetOrdinal("DiametroAnillaHembra"));
                    }

                    lista.Add(item);
                }
                dr.Close();
                return lista;
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message);
            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
        }

        /// <summary>
        /// Uses the same mapping and exception handling as ListarGeneros_Generico, but selects
        /// IDEspecie where the genus version selects IDColeccion. Every caller shown passes the
        /// Subespecies table.
        /// </summary>
        private ItemsLista ListarSubespecies_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader dr;
                List<ElementoQueryBase> query = new List<ElementoQueryBase>();
                query.Add(new ElementoQuery("ID"));
                query.Add(new ElementoQuery("IDEspecie"));
                query.Add(new ElementoQuery("Texto"));
                query.Add(new ElementoQuery("Orden"));
                query.Add(new ElementoQuery("Editable"));

                dr = ConnBDD.Select(_entidad, query, _listaFiltros, _listaOrdenaciones);

                ItemsLista lista = new ItemsLista();

                while (dr.Read())
                {
                    Item item = new Item();
                    item.ID = dr.GetInt32(dr.GetOrdinal("ID"));

                    if (!dr.IsDBNull(dr.GetOrdinal("Texto")))
                    {
                        item.Texto = dr.GetString(dr.GetOrdinal("Texto"));
                    }

                    item.Orden = dr.GetByte(dr.GetOrdinal("Orden"));

                    item.Editable = dr.GetBoolean(dr.GetOrdinal("Editable"));

                    lista.Add(item);
                }
                dr.Close();
                return lista;
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message);
            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }

        }

        /// <summary>
        /// Lists genera ordered by Texto. With _IDColeccion null, no filter is added and every
        /// Generos row is returned; with a value, only the genera of that collection are returned.
        /// </summary>
        public ItemsLista ListarGeneros(int? _IDColeccion = null)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                if (_IDColeccion != null) { listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion))); }

                List<OrdenQueryBase> listaOrdenaciones = new List<OrdenQueryBase>();
                listaOrdenaciones.Add(new OrdenQuery("Texto", true));

                return ListarGeneros_Generico("Generos", listaFiltros, listaOrdenaciones);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Lists every row of V_Especies with no filter, ordered by NombreCientifico. Both
        /// overloads share the name, so an error from either one reads
        /// "Listar:Listar_Generico:...".
        /// </summary>
        public EspecieLista Listar()
        {
            try
            {
                List<OrdenQueryBase> listaOrdenaciones = new List<OrdenQueryBase>();
                listaOrdenaciones.Add(new OrdenQuery("NombreCientifico", true));

                return Listar_Generico("V_Especies", null, listaOrdenaciones);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Builds a chain of conditions joined by AND. The collection condition always comes first,
        /// followed by one condition for each Por flag set in _filtros, comparing the column with
        /// the matching value. With _filtros null, only the collection condition applies. For
        /// example, PorGregaria true with Gregaria false plus PorIdGenero true with IDGenero 4 adds
        /// conditions on Gregaria with false and on IDGenero with 4 after IDColeccion.
        /// </summary>
        public EspecieLista Listar(FiltroEspecies _filtros, int _IDColeccion)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));
                if (_filtros != null)
                {
                    if (_filtros.PorAnexoUE) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDAnexoUE", _filtros.IDAnexoUE))); }
                    if (_filtros.PorApendiceCites) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDApendiceCites", _filtros.IDApendiceCites))); }
                    if (_filtros.PorAutoctona) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Autoctona", _filtros.Autoctona))); }
                    if (_filtros.PorGregaria) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Gregaria", _filtros.Gregaria))); }
                    // The text is wrapped in % on both sides, so "parus" becomes "%parus%" and
                    // matches any name containing it. An empty text gives "%%", which matches
                    // every non-NULL name.
                    if (_filtros.PorNombreCientifico) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreCientifico", " LIKE ", "%" + _filtros.NombreCientifico + "%"))); }
                    if (_filtros.PorNombreComun) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreComun", " LIKE ", "%" + _filtros.NombreComun + "%"))); }
                    if (_filtros.PorPoligama) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Poligama", _filtros.Poligama))); }
                    if (_filtros.PorProtegida) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Protegida", _filtros.Protegida))); }
                    if (_filtros.PorRemiteAnillado) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteAnillado", _filtros.RemiteAnillado))); }
                    if (_filtros.PorRemiteBaja) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteBaja", _filtros.RemiteBaja))); }
                    if (_filtros.PorRemiteChip) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteChip", _filtros.RemiteChip))); }
                    if (_filtros.PorRemiteMarcado) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteMarcado", _filtros.RemiteMarcado))); }
                    if (_filtros.PorRemiteNacimiento) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteNacimiento", _filtros.RemiteNacimiento))); }
                    if (_filtros.PorRemitePuesta) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitePuesta", _filtros.RemitePuesta))); }
                    if (_filtros.PorRemiteAltaExterno) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteAltaOrigenExterno", _filtros.RemiteAltaExterno))); }
                    if (_filtros.PorIdGenero) { listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDGenero", _filtros.IDGenero))); }
                }

                List<OrdenQueryBase> listaOrdenaciones = new List<OrdenQueryBase>();
                listaOrdenaciones.Add(new OrdenQuery("NombreCientifico", true));

                return Listar_Generico("V_Especies", listaFiltros, listaOrdenaciones);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Follows the same pattern as ListarGeneros: it filters Subespecies by IDEspecie only when
        /// a value is given and sorts by Texto.
        /// </summary>
        public ItemsLista ListarSubespecies(int? _IDEspecie = null)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                if (_IDEspecie != null) { listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDEspecie", _IDEspecie))); }

                List<OrdenQueryBase> listaOrdenaciones = new List<OrdenQueryBase>();
                listaOrdenaciones.Add(new OrdenQuery("Texto", true));

                return ListarSubespecies_Generico("Subespecies", listaFiltros, listaOrdenaciones);
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Saves a genus under _IDColeccion. An ID of zero or less inserts a new Generos row and
        /// then stores the table's MAX(ID) into _datos.ID. Any positive ID updates that row,
        /// rewriting all four columns. For example, a new Item with ID 0 is inserted, and if the
        /// largest ID afterwards is 31, _datos.ID becomes 31.
        /// </summary>
        public void GuardarGenero(Item _datos, int _IDColeccion)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                elementos = new List<ElementoQueryBase>();
                elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                elementos.Add(new ElementoQuery("Texto", _datos.Texto));
                // Orden is written as a 16-bit integer, while both readers fetch it back with
                // GetByte.
                elementos.Add(new ElementoQuery("Orden", Convert.ToInt16(_datos.Orden)));
                elementos.Add(new ElementoQuery("Editable", _datos.Editable));

                if (_datos.ID <= 0)
                {
                    ConnBDD.Insert("Generos", elementos);
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    // SelectCampo runs with no filter, so the value is the largest ID across all
                    // genera. Convert.ToInt32 turns the returned object into the ID.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Generos", elementos, null));
                }
                else
                {
                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    // The update also overwrites IDColeccion with _IDColeccion, so saving with
                    // another collection ID moves the genus. An ID that matches no row updates
                    // nothing, and no error is raised here.
                    ConnBDD.Update("Generos", elementos, filtros);
                }

            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
        }

        /// <summary>
        /// Saves a species. A zero or negative ID inserts a row, fetches its new ID and links it to
        /// _IDColeccion in ColeccionesEspecies. A positive ID updates the row and leaves its
        /// collection links as they are, so _IDColeccion is not used on that path. IDGenero is
        /// always taken from _IDGenero, never from _datos.IDGenero.
        /// </summary>
        public void Guardar(Especie _datos, int _IDColeccion, int _IDGenero)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                elementos = new List<ElementoQueryBase>();
                elementos.Add(new ElementoQuery("IDGenero", _IDGenero));
                // DatosAnexoUE and DatosApendiceCites are dereferenced here, so neither may be
                // null; their ID values are written as they are.
                elementos.Add(new ElementoQuery("IDAnexoUE", _datos.DatosAnexoUE.ID));
                elementos.Add(new ElementoQuery("IDApendiceCites", _datos.DatosApendiceCites.ID));
                // Both diameters are converted to double for the write, while Listar_Generico
                // reads them back as float.
                elementos.Add(new ElementoQuery("DiametroAnilla", Convert.ToDouble(_datos.DiametroAnilla)));
                elementos.Add(new ElementoQuery("DiasAnillado", _datos.DiasAnillado));
                elementos.Add(new ElementoQuery("Nombre", _datos.Nombre));
                elementos.Add(new ElementoQuery("NombreCientifico", _datos.NombreCientifico));
                elementos.Add(new ElementoQuery("NombreComun", _datos.NombreComun));
                elementos.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                elementos.Add(new ElementoQuery("OtraProteccion", _datos.OtraProteccion));
                elementos.Add(new ElementoQuery("OtraProteccionTexto", _datos.OtraProteccionTexto));
                elementos.Add(new ElementoQuery("Autoctona", _datos.Autoctona));
                elementos.Add(new ElementoQuery("Gregaria", _datos.Gregaria));
                elementos.Add(new ElementoQuery("Poligama", _datos.Poligama));
                elementos.Add(new ElementoQuery("Protegida", _datos.Protegida));
                elementos.Add(new ElementoQuery("RemiteAnillado", _datos.RemiteAnillado));
                elementos.Add(new ElementoQuery("RemiteBaja", _datos.RemiteBaja));
                elementos.Add(new ElementoQuery("RemiteChip", _datos.RemiteChip));
                elementos.Add(new ElementoQuery("RemiteMarcado", _datos.RemiteMarcado));
                elementos.Add(new ElementoQuery("RemiteNacimiento", _datos.RemiteNacimiento));
                elementos.Add(new ElementoQuery("RemitePuesta", _datos.RemitePuesta));
                elementos.Add(new ElementoQuery("TiempoIncubacion", _datos.TiempoIncubacion));
                elementos.Add(new ElementoQuery("UEProteccion_VIII", _datos.UEProteccion_VIII));
                elementos.Add(new ElementoQuery("RemiteAltaOrigenExterno", _datos.RemiteAltaExterno));
                elementos.Add(new ElementoQuery("RemiteCesion", _datos.RemiteCesion));
                elementos.Add(new ElementoQuery("DiametroAnillaHembra", Convert.ToDouble(_datos.DiametroAnillaHembra)));

                // esNueva carries the outcome of the insert branch past this if, so the link row
                // is written only on the insert path.
                bool esNueva;
                if (_datos.ID <= 0)
                {
                    esNueva = true;
                    ConnBDD.Insert("Especies", elementos);
                    elementos = new List<ElementoQueryBase>();
                    // The new ID is not returned by the insert. It is taken as the largest ID in
                    // Especies straight after the insert.
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Especies", elementos, null));
                }
                else
                {
                    esNueva = false;
                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Especies", elementos, filtros);
                }

                if (esNueva)
                {
                    //Asociamos la especie a la colección
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                    // This must follow the MAX(ID) lookup, because the link row needs the new
                    // _datos.ID.
                    elementos.Add(new ElementoQuery("IDEspecie", _datos.ID));
                    ConnBDD.Insert("ColeccionesEspecies", elementos);
                }

            }
            catch (BDExcepcion bdex)
            {
                // If the link insert fails, the species row is already inserted and _datos.ID
                // already set when this wrapper is thrown.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
        }

        /// <summary>
        /// Applies the same insert-or-update rule as GuardarGenero to Subespecies. _IDEspecie is
        /// written as the parent on both paths, so an update can move a subspecies to another
        /// species.
        /// </summary>
        public void GuardarSubespecie(Item _datos, int _IDEspecie)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                elementos = new List<ElementoQueryBase>();
                elementos.Add(new ElementoQuery("IDEspecie", _IDEspecie));
                elementos.Add(new ElementoQuery("Texto", _datos.Texto));
                elementos.Add(new ElementoQuery("Orden", Convert.ToInt16(_datos.Orden)));
                elementos.Add(new ElementoQuery("Editable", _datos.Editable));

                if (_datos.ID <= 0)
                {
                    ConnBDD.Insert("Subespecies", elementos);
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    // The new ID is the largest ID in Subespecies, read right after the insert.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Subespecies", elementos, null));
                }
                else
                {
                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Subespecies", elementos, filtros);
                }

            }
            catch (BDExcepcion bdex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + bdex.Message, bdex);
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + argex.Message, argex);
            }
            catch (InvalidCastException cex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + cex.Message, cex);
            }
        }

        /// <summary>
        /// Reuses ListarGeneros_Generico with an ID filter and no ordering. It returns the first
        /// Item, or null when no genus has that ID.
        /// </summary>
        public Item ObtenerGenero(int _ID)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));
                ItemsLista lista = ListarGeneros_Generico("Generos", listaFiltros, null);
                if (lista == null) { return null; }
                if (lista.Count == 0) { return null; }
                return lista[0];
            }
            catch (DatosExcepcion dex)
            {
                // An error here reads "ObtenerGenero:ListarGeneros_Generico:...", with one prefix
                // for each method it passed through.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Reads one species from V_Especies by ID. It returns null when no row matches; otherwise
        /// it returns the first row the view yields.
        /// </summary>
        public Especie Obtener(int _ID)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));

                EspecieLista lista = Listar_Generico("V_Especies", listaFiltros, null);
                if (lista == null) { return null; }
                if (lista.Count == 0) { return null; }
                return lista[0];
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }

        /// <summary>
        /// Reads one subspecies by ID through ListarSubespecies_Generico. It returns null when
        /// nothing matches; otherwise it returns the first Item.
        /// </summary>
        public Item ObtenerSubespecie(int _ID)
        {
            try
            {
                List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
                listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("ID", _ID)));

                ItemsLista lista = ListarSubespecies_Generico("Subespecies", listaFiltros, null);
                if (lista == null) { return null; }
                if (lista.Count == 0) { return null; }
                return lista[0];
            }
            catch (DatosExcepcion dex)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + dex.Message, dex);
            }
        }
    }
}

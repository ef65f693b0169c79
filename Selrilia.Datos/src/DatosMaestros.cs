/*
 * Reads, saves and deletes rows of small lookup tables through the static connection
 * Comun.DatosComun.ConnBDD, which every method here shares instead of opening its own. Four
 * private generic helpers do the database work: one deletes by ID, one inserts or updates a row of
 * Texto, Orden and Editable, and three read a fixed column set into a typed list. Each public
 * method only names a table and a sort column and hands them to one of these helpers. Failures are
 * wrapped in DatosExcepcion at each level, with the current method name prefixed to the message,
 * so the final message records the call path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Reflection;
using AD.Clases;
using AD.Clases.Access;

using Excepciones;
using Selrilia.Clases;


namespace Selrilia.Datos
{
    /// <summary>
    /// Contiene los métodos definidos en la capa de datos de Maestros.
    /// </summary>
    public sealed class DatosMaestros : Comun.DatosComun
    {
        
        /// <summary>
        /// Deletes from table _entidad the rows whose ID equals _ID by passing one ID filter to
        /// ConnBDD.Delete. BDExcepcion and every other exception are turned into DatosExcepcion, so
        /// the public callers, which catch only DatosExcepcion, receive every failure in that form.
        /// </summary>
        private void Eliminar_Generico(string _entidad, Int32 _ID)
        {
            List<FiltroQueryBase> _filtros = new List<FiltroQueryBase>();
            try
            {
                _filtros = new List<FiltroQueryBase>();
                // The only condition is ID equal to _ID, so the delete reaches just the rows with
                // that identifier.
                _filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));
                Comun.DatosComun.ConnBDD.Delete(_entidad, _filtros);
            }
            catch (BDExcepcion exBd)
            {
                // BDExcepcion must come before the general Exception clause, which would otherwise
                // catch it first; both clauses keep the original as inner exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
            catch (Exception ex)
            {
                // This clause also catches a DatosExcepcion thrown below, which then gains one
                // more "Eliminar_Generico:" prefix.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects ID, Texto, Orden and Editable from _entidad with the caller's filters and sort,
        /// and builds one Item per row in the order the reader returns them, so the list keeps the
        /// requested sort. Columns are located by name through GetOrdinal, so their order in
        /// _listaCampos does not matter. The typed getters need ID as Int32, Texto as string, Orden
        /// as byte and Editable as boolean in the provider's types; a mismatch throws
        /// InvalidCastException, which is wrapped below.
        /// </summary>
        private ItemsLista Listar_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _lectorDatos;
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("ID"));
                _listaCampos.Add(new ElementoQuery("Texto"));
                _listaCampos.Add(new ElementoQuery("Orden"));
                _listaCampos.Add(new ElementoQuery("Editable"));

                // ConnBDD.Select hands back an open reader, and this method is responsible for
                // releasing it.
                _lectorDatos = Comun.DatosComun.ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);

                // If the query returns no rows the loop never runs, and an empty ItemsLista is
                // returned rather than null.
                ItemsLista _resultado = new ItemsLista();

                // The using statement covers only the while loop that follows, so the reader is
                // disposed both when reading finishes and when a row throws.
                using (_lectorDatos)
                while(_lectorDatos.Read())
                {
                    // Orden is read with GetByte, while Guardar_Generico writes it as Int16.
                    _resultado.Add(new Item(
                        _lectorDatos.GetInt32(_lectorDatos.GetOrdinal("ID")),
                        _lectorDatos.GetString(_lectorDatos.GetOrdinal("Texto")),
                        _lectorDatos.GetByte(_lectorDatos.GetOrdinal("Orden")),
                        _lectorDatos.GetBoolean(_lectorDatos.GetOrdinal("Editable"))));
                }

                // The reader is disposed on every path, so a row that throws does not leave it
                // open when the catch blocks rethrow.
                _lectorDatos.Close();

                return _resultado;
            }
            catch (ArgumentOutOfRangeException exAor)
            {
                // Only the four exception types caught in this method are wrapped; any other
                // exception from Select or from the reader passes up unchanged.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exAor.Message, exAor);
            }
            catch (InvalidCastException exIcex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exIcex.Message, exIcex);
            }
            catch (DatosExcepcion exDe)
            {
                // A DatosExcepcion is rewrapped with this method's name prefixed; only its message
                // is carried over, not the exception itself.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message);
            }
            catch (BDExcepcion exBd)
            {
                // Database errors get an extra "Error de acceso a datos en" prefix. Traced from
                // ListarAnexosUE, a BDExcepcion with message m reaches the caller as
                // "ListarAnexosUE:Error de acceso a datos en Listar_Generico:m".
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
        }

        /// <summary>
        /// Same read loop as Listar_Generico, but over ID, Codigo, Nombre and Orden, building
        /// PaisCITES objects; Editable is not read. Exceptions are wrapped in the same way.
        /// </summary>
        private PaisCITESLista ListarPaisesCITES_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _lectorDatos;

                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("ID"));
                _listaCampos.Add(new ElementoQuery("Codigo"));
                _listaCampos.Add(new ElementoQuery("Nombre"));
                _listaCampos.Add(new ElementoQuery("Orden"));

                _lectorDatos = Comun.DatosComun.ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);

                PaisCITESLista _resultado = new PaisCITESLista();

                using (_lectorDatos)
                while (_lectorDatos.Read())
                {
                    // The constructor takes Nombre before Codigo, the reverse of the select list.
                    // Both are strings, so swapping these two arguments would compile and silently
                    // exchange name and code.
                    _resultado.Add(new PaisCITES(
                        _lectorDatos.GetInt32(_lectorDatos.GetOrdinal("ID")),
                        _lectorDatos.GetString(_lectorDatos.GetOrdinal("Nombre")),
                        _lectorDatos.GetString(_lectorDatos.GetOrdinal("Codigo")),
                        _lectorDatos.GetByte(_lectorDatos.GetOrdinal("Orden"))));
                }

                _lectorDatos.Close();

                return _resultado;
            }
            catch (ArgumentOutOfRangeException exAor)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exAor.Message, exAor);
            }
            catch (InvalidCastException exIcex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exIcex.Message, exIcex);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message);
            }
            catch (BDExcepcion exBd)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
        }

        /// <summary>
        /// Reads ID, Codigo, Texto and Orden into Procedencia objects, setting each property one by
        /// one. Unlike the other readers it uses the name indexer with Convert and ToString, so a
        /// column stored as a different numeric type still converts as long as the value fits. For
        /// example, an Orden of 12 stored as Int32 becomes byte 12, while 300 makes Convert.ToByte
        /// throw OverflowException, which is not among the caught types and so passes up unwrapped.
        /// </summary>
        private ProcedenciaLista ListarProcedencias_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _lectorDatos;
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("ID"));
                _listaCampos.Add(new ElementoQuery("Codigo"));
                _listaCampos.Add(new ElementoQuery("Texto"));
                _listaCampos.Add(new ElementoQuery("Orden"));

                _lectorDatos = Comun.DatosComun.ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);

                ProcedenciaLista _resultado = new ProcedenciaLista();

                using (_lectorDatos)
                while (_lectorDatos.Read())
                {
                    Selrilia.Clases.Procedencia _procedencia = new Procedencia();
                    // Convert.ToInt32 on a DBNull value throws InvalidCastException, which is
                    // wrapped below.
                    _procedencia.ID = Convert.ToInt32(_lectorDatos["ID"]);
                    _procedencia.Texto = _lectorDatos["Texto"].ToString();
                    _procedencia.Codigo = _lectorDatos["Codigo"].ToString();
                    _procedencia.Orden = Convert.ToByte(_lectorDatos["Orden"]);

                    // Rows are added in reader order, so the list keeps the Orden sort passed in
                    // by the caller.
                    _resultado.Add(_procedencia);
                }

                _lectorDatos.Close();

                return _resultado;
            }
            catch (ArgumentOutOfRangeException exAor)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exAor.Message, exAor);
            }
            catch (InvalidCastException exIcex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exIcex.Message, exIcex);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message);
            }
            catch (BDExcepcion exBd)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
        }

        /// <summary>
        /// Same shape as ListarPaisesCITES_Generico: it reads ID, Codigo, Nombre and Orden into
        /// SituacionCITES, again passing Nombre before Codigo to the constructor.
        /// </summary>
        private SituacionCITESLista ListarSituacionesActuales_Generico(string _entidad, List<FiltroQueryBase> _listaFiltros, List<OrdenQueryBase> _listaOrdenaciones)
        {
            try
            {
                DbDataReader _lectorDatos;
                List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("ID"));
                _listaCampos.Add(new ElementoQuery("Codigo"));
                _listaCampos.Add(new ElementoQuery("Nombre"));
                _listaCampos.Add(new ElementoQuery("Orden"));

                _lectorDatos = Comun.DatosComun.ConnBDD.Select(_entidad, _listaCampos, _listaFiltros, _listaOrdenaciones);

                SituacionCITESLista _resultado = new SituacionCITESLista();

                using (_lectorDatos)
                while (_lectorDatos.Read())
                {
                    // Values are fetched by column name, so the argument order here is what ties
                    // Nombre and Codigo to the right constructor parameters.
                    _resultado.Add(new SituacionCITES(
                        _lectorDatos.GetInt32(_lectorDatos.GetOrdinal("ID")),
                        _lectorDatos.GetString(_lectorDatos.GetOrdinal("Nombre")),
                        _lectorDatos.GetString(_lectorDatos.GetOrdinal("Codigo")),
                        _lectorDatos.GetByte(_lectorDatos.GetOrdinal("Orden"))));
                }

                _lectorDatos.Close();

                return _resultado;
            }
            catch (ArgumentOutOfRangeException exAor)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exAor.Message, exAor);
            }
            catch (InvalidCastException exIcex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exIcex.Message, exIcex);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message);
            }
            catch (BDExcepcion exBd)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
        }


        /// <summary>
        /// Writes Texto, Orden and Editable from _datos to _entidad and chooses insert or update
        /// from the ID. An ID of zero or less means a new row; a positive ID updates the row with
        /// that ID. After an insert the new ID is read back into _datos.ID, so the caller's Item
        /// changes in place, and saving the same object again updates it instead of inserting a
        /// second row.
        /// </summary>
        private void Guardar_Generico(string _entidad, Item _datos)
        {
            List<ElementoQueryBase> _listaCampos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> _listaFiltros = new List<FiltroQueryBase>();

            try
            {
                _listaCampos = new List<ElementoQueryBase>();
                _listaCampos.Add(new ElementoQuery("Texto", _datos.Texto));
                // Orden is cast to Int16 for the write, while every reader in this class takes the
                // column back with GetByte.
                _listaCampos.Add(new ElementoQuery("Orden", (Int16)_datos.Orden));
                _listaCampos.Add(new ElementoQuery("Editable", _datos.Editable));

                // Example: an Item with ID 0 is inserted and then takes the table's largest ID as
                // its own; an Item with ID 7 updates the row whose ID is 7.
                if (_datos.ID <= 0)
                {
                    Comun.DatosComun.ConnBDD.Insert(_entidad, _listaCampos);

                    _listaCampos = new List<ElementoQueryBase>();
                    _listaCampos.Add(new ElementoQuery("MAX(ID)"));
                    // The new ID is read right after the insert as MAX(ID) over the whole table,
                    // with null for the filters, and Convert.ToInt32 turns that scalar into the
                    // Item's ID.
                    _datos.ID = Convert.ToInt32(Comun.DatosComun.ConnBDD.SelectCampo(_entidad, _listaCampos, null));
                }
                else
                {
                    _listaFiltros = new List<FiltroQueryBase>();
                    // The update is limited to this one ID, and Texto, Orden and Editable are all
                    // overwritten from _datos.
                    _listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));

                    Comun.DatosComun.ConnBDD.Update(_entidad, _listaCampos, _listaFiltros);
                }
            }
            catch (BDExcepcion exBd)
            {
                // There is no general Exception clause here, so a DatosExcepcion or any other type
                // not listed passes up as is.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exBd.Message, exBd);
            }
            catch (ArgumentOutOfRangeException exAor)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exAor.Message, exAor);
            }
            catch (InvalidCastException exIcex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exIcex.Message, exIcex);
            }
        }


        #region Anexos Tratado Espacio Económico Europeo

        /// <summary>
        /// Deletes one entry of MaestrosAnexoUE by ID.
        /// </summary>
        public void EliminarAnexosUE(Int32 _ID)
        {
            try
            {
                Eliminar_Generico("MaestrosAnexoUE", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                // The inner DatosExcepcion is kept, so a delete failure reads like
                // "EliminarAnexosUE:Eliminar_Generico:" followed by the database message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Lists MaestrosAnexoUE sorted on Orden, passing null as the filter list.
        /// </summary>
        public ItemsLista ListarAnexosUE()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                //ORDENACIONES PARA ACCESS
                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosAnexoUE", null, _listaOrdenaciones);

            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Inserts or updates through Guardar_Generico; for a new entry (ID &lt;= 0) the Item
        /// passed in comes back holding the assigned ID.
        /// </summary>
        public void GuardarAnexosUE(Item _datos)
        {
            try
            {
                Guardar_Generico("MaestrosAnexoUE", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Apéndices CITES

        /// <summary>
        /// Deletes one entry of MaestrosApendiceCites by ID through the shared ID filter.
        /// </summary>
        public void EliminarApendiceCites(Int32 _ID)
        {
            try
            {
                Eliminar_Generico("MaestrosApendiceCites", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Lists MaestrosApendiceCites sorted on Orden, passing null as the filter list.
        /// </summary>
        public ItemsLista ListarApendiceCites()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                //ORDENACIONES PARA ACCESS
                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosApendiceCites", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// An ID of zero or less inserts and sets _datos.ID; a positive ID updates that row.
        /// </summary>
        public void GuardarApendiceCites(Item _datos)
        {
            try
            {
                Guardar_Generico("MaestrosApendiceCites", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Enfermedades

        /// <summary>
        /// Deletes one entry of MaestrosEnfermedades by ID.
        /// </summary>
        public void EliminarEnfermedad(Int32 _ID)
        {
            try
            {
                Eliminar_Generico("MaestrosEnfermedades", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Lists MaestrosEnfermedades sorted on Orden, passing null as the filter list.
        /// </summary>
        public ItemsLista ListarEnfermedades()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                //ORDENACIONES PARA ACCESS
                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosEnfermedades", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Inserts or updates an entry of MaestrosEnfermedades, with the same ID rule and ID
        /// write-back as the other Guardar methods.
        /// </summary>
        public void GuardarEnfermedad(Item _datos)
        {
            try
            {
                Guardar_Generico("MaestrosEnfermedades", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Países/Procedencias

        /// <summary>
        /// Countries are sorted on Texto rather than Orden, so the Orden values read back have no
        /// effect on the list order.
        /// </summary>
        public ItemsLista ListarPaises()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                //ORDENACIONES PARA ACCESS
                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Texto", true));

                return Listar_Generico("MaestrosPaises", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Reads MaestrosPaisesCITES sorted on Nombre, through the CITES reader, which selects
        /// Codigo and Nombre instead of Texto and Editable.
        /// </summary>
        public PaisCITESLista ListarPaisesCITES()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                //ORDENACIONES PARA ACCESS
                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Nombre", true));

                return ListarPaisesCITES_Generico("MaestrosPaisesCITES", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }


        #endregion

        #region Tipos bajas

        /// <summary>
        /// Elimina un registro de tipo de baja de la base de datos a partir de su identificador
        /// </summary>
        /// <param name="_ID">Identificador del registro que se desea eliminar</param>
        public void EliminarTipoBaja(Int32 _ID)
        {
            try
            {
                // The table name is the only thing that sets this method apart from the other
                // Eliminar methods.
                Eliminar_Generico("MaestrosTiposBaja", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Recupera la lista de tipos de bajas
        /// </summary>
        /// <returns>Colección de datos con los tipos de bajas</returns>
        public ItemsLista ListarTiposBaja()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                // The sort is on Orden, and null is passed as the filter list.
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosTiposBaja", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Guarda (inserta o actualiza) los datos del tipo de baja en la base de datos
        /// </summary>
        /// <param name="_datos">Representa el registro a almacenar</param>
        public void GuardarTipoBaja(Item _datos)
        {
            try
            {
                // A new entry (ID <= 0) gets its ID written back into _datos after the insert.
                Guardar_Generico("MaestrosTiposBaja", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Tipos Estado

        /// <summary>
        /// Elimina un registro de tipo de estado de la base de datos a partir de su identificador
        /// </summary>
        /// <param name="_ID">Identificador del registro que se desea eliminar</param>
        public void EliminarTipoEstado(Int32 _ID)
        {
            try
            {
                // The row is removed from MaestrosTiposEstado using the same single ID filter as
                // the other deletes.
                Eliminar_Generico("MaestrosTiposEstado", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Recupera la lista de tipos de estado
        /// </summary>
        /// <returns>Colección de datos con los tipos de estado</returns>
        public ItemsLista ListarTiposEstado()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                // The list follows the Orden column of MaestrosTiposEstado.
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosTiposEstado", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Guarda (inserta o actualiza) los datos del tipo de estado en la base de datos
        /// </summary>
        /// <param name="_datos">Representa el registro a almacenar</param>
        public void GuardarTipoEstado(Item _datos)
        {
            try
            {
                // Insert or update is decided inside Guardar_Generico from _datos.ID.
                Guardar_Generico("MaestrosTiposEstado", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }


        #endregion

        #region Tipos Incubación

        /// <summary>
        /// Elimina un registro del tipo de incubación de la base de datos a partir de su identificador
        /// </summary>
        /// <param name="_ID">Identificador del registro que se desea eliminar</param>
        public void EliminarTipoIncubacion(Int32 _ID)
        {
            try
            {
                // Deletes by ID from MaestrosTiposIncubacion.
                Eliminar_Generico("MaestrosTiposIncubacion", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Recupera la lista de tipos de incubación
        /// </summary>
        /// <returns>Colección de datos con los tipos de incubación</returns>
        public ItemsLista ListarTiposIncubacion()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                // The list follows the Orden column, and null is passed as the filter list.
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosTiposIncubacion", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Guarda (inserta o actualiza) los datos del tipo de incubación en la base de datos
        /// </summary>
        /// <param name="_datos">Representa el registro a almacenar</param>
        public void GuardarTipoIncubacion(Item _datos)
        {
            try
            {
                // After a save of a new entry, _datos.ID holds the table's largest ID.
                Guardar_Generico("MaestrosTiposIncubacion", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Tipos Procedencia
        
        /// <summary>
        /// Recupera la lista de tipos de procedencia
        /// </summary>
        /// <returns>Colección de datos con los tipos de procedencia</returns>
        public ProcedenciaLista ListarTiposProcedencias()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                // The rows come from MaestrosTiposIndividuo, whose name differs from this method's
                // name, so renaming either one means checking the other.
                return ListarProcedencias_Generico("MaestrosTiposIndividuo", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Tipos Situacion

        /// <summary>
        /// Recupera la lista de tipos de situación actual
        /// </summary>
        /// <returns>Colección de datos con los tipos de situación</returns>
        public SituacionCITESLista ListarTiposSituacionActual()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                // Reads MaestrosSituacionActual sorted on Orden and maps each row to a
                // SituacionCITES.
                return ListarSituacionesActuales_Generico("MaestrosSituacionActual", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Tipos Recintos

        /// <summary>
        /// Elimina un registro del tipo de recinto de la base de datos a partir de su identificador
        /// </summary>
        /// <param name="_ID">Identificador del registro que se desea eliminar</param>
        public void EliminarTipoRecintos(Int32 _ID)
        {
            try
            {
                // Deletes by ID from MaestrosTiposRecintos.
                Eliminar_Generico("MaestrosTiposRecintos", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Recupera la lista de tipos de recintos
        /// </summary>
        /// <returns>Colección de datos con los tipos de recintos</returns>
        public ItemsLista ListarTiposRecintos()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                // The list follows the Orden column of MaestrosTiposRecintos.
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosTiposRecintos", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Guarda (inserta o actualiza) los datos del tipo de recinto en la base de datos
        /// </summary>
        /// <param name="_datos">Representa el registro a almacenar</param>
        public void GuardarTipoRecintos(Item _datos)
        {
            try
            {
                // Guardar_Generico writes Texto, Orden and Editable, inserting or updating
                // according to the ID.
                Guardar_Generico("MaestrosTiposRecintos", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion

        #region Tipos Resultado

        /// <summary>
        /// Elimina un registro del tipo de resultados de la base de datos a partir de su identificador
        /// </summary>
        /// <param name="_ID">Identificador del registro que se desea eliminar</param>
        public void EliminarTipoResultado(Int32 _ID)
        {
            try
            {
                // Deletes by ID from MaestrosTiposResultados.
                Eliminar_Generico("MaestrosTiposResultados", _ID);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Recupera la lista de tipos de resultados
        /// </summary>
        /// <returns>Colección de datos con los tipos de resultados</returns>
        public ItemsLista ListarTiposResultado()
        {
            try
            {
                List<OrdenQueryBase> _listaOrdenaciones;

                _listaOrdenaciones = new List<OrdenQueryBase>();
                // The list follows the Orden column, and null is passed as the filter list.
                _listaOrdenaciones.Add(new OrdenQuery("Orden", true));

                return Listar_Generico("MaestrosTiposResultados", null, _listaOrdenaciones);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        /// <summary>
        /// Guarda (inserta o actualiza) los datos del tipo de resultado en la base de datos
        /// </summary>
        /// <param name="_datos">Representa el registro a almacenar</param>
        public void GuardarTipoResultado(Item _datos)
        {
            try
            {
                // For a new entry the Item comes back holding the ID read after the insert; an
                // existing entry is updated by its ID.
                Guardar_Generico("MaestrosTiposResultados", _datos);
            }
            catch (DatosExcepcion exDe)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + exDe.Message, exDe);
            }
        }

        #endregion


    }
}

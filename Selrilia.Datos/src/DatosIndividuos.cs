/*
 * Reads and writes the records hanging off an individual: parents and mothers from views,
 * documents with their link rows, follow-ups, and disease records. Every query goes through
 * ConnBDD from DatosComun, built from lists of FiltroQuery filters and ElementoQuery field/value
 * pairs. Readers turn each row of a DbDataReader into an Item, Documento or Seguimiento and
 * collect them in the matching list type. Save methods insert when an object's ID is zero or
 * negative and update otherwise. After an insert they read MAX(ID) back into the object. Handled
 * failures are rethrown as DatosExcepcion with the method name prefixed to the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AD.Clases;
using AD.Clases.Access;
using System.Reflection;
using Excepciones;
using Selrilia.Clases;
using Selrilia.Datos.Comun;
using System.Data.Common;

namespace Selrilia.Datos
{
    public sealed partial class DatosIndividuos : DatosComun
    {
        #region PADRES

        /// <summary>
        /// Listamos los padres
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <returns>Lista de padres</returns>
        private ItemsLista ListarPadres(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                DbDataReader dr;
                ItemsLista listaDatos;
                Item itemDato;
                // Util.SerializarCampos turns this column array into the field list that Select
                // expects.
                String[] campos = { "ID", "Identificacion", "Anilla", "Anilla2" };

                // Restricts V_Padres to the rows belonging to the given individual; the view
                // decides which rows count as parents.
                filtros.Add(new FiltroQuery(null,
                    new ElementoQuery("IDINDIVIDUO", _IDIndividuo)));

                // Select hands back an open reader that is walked row by row below and closed
                // before the list is returned.
                dr = ConnBDD.Select("V_Padres", Util.SerializarCampos(campos), filtros);

                listaDatos = new ItemsLista();
                
                // Each row yields one Item, so an individual with no rows in the view gets an
                // empty list, not null.
                while (dr.Read())
                {
                    itemDato = new Item();

                    itemDato.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    // Display text falls back in order: Anilla, then Identificacion, then the
                    // fixed text "sin identificar". For example, a row with Anilla NULL and
                    // Identificacion "X12" gets Texto "X12".
                    if (!dr.IsDBNull(dr.GetOrdinal("Anilla")))
                    {
                        itemDato.Texto = dr.GetString(dr.GetOrdinal("Anilla"));
                    }
                    else if (!dr.IsDBNull(dr.GetOrdinal("Identificacion")))
                    {
                        itemDato.Texto = dr.GetString(dr.GetOrdinal("Identificacion"));
                    }
                    else
                    {
                        itemDato.Texto = "sin identificar";
                    }

                    listaDatos.Add(itemDato);
                }

                dr.Close();
                return listaDatos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Each handled failure becomes a DatosExcepcion whose message is "<method
                // name>:<original message>", for example "ListarPadres:<text>", with the original
                // exception kept as inner.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (DatosExcepcion ex)
            {
                // A DatosExcepcion from a lower call is wrapped again with this method's name, so
                // messages build up as "Outer:Inner:<text>".
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            catch (BDExcepcion ex)
            {
                // Errors from the database layer carry the extra prefix "Error de acceso a datos
                // en" ahead of the method name.
                throw new DatosExcepcion(string.Format("Error de acceso a datos en {0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }

        #endregion
        #region MADRES

        /// <summary>
        /// Listamos las madres
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <returns>Lista de madres</returns>
        private ItemsLista ListarMadres(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                DbDataReader dr;
                ItemsLista listaDatos;
                Item itemDato;
                String[] campos = { "ID", "Identificacion", "Anilla", "Anilla2"  };

                // Same query and mapping as ListarPadres, but filtered against the V_Madres view.
                filtros.Add(new FiltroQuery(null,
                    new ElementoQuery("IDIndividuo", _IDIndividuo)));

                // Columns and filter work as in ListarPadres; only the source view differs.
                dr = ConnBDD.Select("V_Madres", Util.SerializarCampos(campos), filtros);

                listaDatos = new ItemsLista();

                while (dr.Read())
                {
                    itemDato = new Item();

                    itemDato.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    // Same Anilla, then Identificacion, then "sin identificar" fallback as for
                    // parents.
                    if (!dr.IsDBNull(dr.GetOrdinal("Anilla")))
                    {
                        itemDato.Texto = dr.GetString(dr.GetOrdinal("Anilla"));
                    }
                    else if (!dr.IsDBNull(dr.GetOrdinal("Identificacion")))
                    {
                        itemDato.Texto = dr.GetString(dr.GetOrdinal("Identificacion"));
                    }
                    else
                    {
                        itemDato.Texto = "sin identificar";
                    }

                    listaDatos.Add(itemDato);
                }

                dr.Close();
                return listaDatos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Failure handling matches ListarPadres, with "ListarMadres" as the message
                // prefix.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (DatosExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("Error de acceso a datos en {0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }

        #endregion
        #region COMUNES

        /// <summary>
        /// Carga los datos de la lista de individuos en una cadena
        /// </summary>
        /// <param name="_listaIndividuos">Lista de individuos</param>
        /// <returns>Cadena serializada</returns>
        private Item SerializarDatos(ItemsLista _listaIndividuos)
        {
            // Packs the Texto of every item into one Item, separated by semicolons; ID is never
            // set on the result.
            Item itemEnvasado = new Item();

            // A null list returns an Item that is only freshly constructed, with nothing appended
            // to Texto.
            if (_listaIndividuos != null)
            {
                foreach (Item itemDatos in _listaIndividuos)
                {
                    itemEnvasado.Texto += itemDatos.Texto;
                    // The separator goes after every item except the last, judged by its position
                    // in the list. For items "A", "B", "C" the loop builds "A;" then "A;B;" then
                    // "A;B;C". A single item gives just "A".
                    if (_listaIndividuos.IndexOf(itemDatos) < _listaIndividuos.Count - 1)
                    {
                        itemEnvasado.Texto += ";";
                    }
                }
            }

            return itemEnvasado;
        }

        #endregion
        #region DOCUMENTOS

        /// <summary>
        /// Eliminar un documento de un individuo
        /// </summary>
        /// <param name="_ID">Identificador del documento</param>
        public void EliminarDocumento(int _ID)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                filtros = new List<FiltroQueryBase>();

                // Borramos la relacion entre los documentos y los individuos
                filtros.Add(new FiltroQuery("",
                    new ElementoQuery("IDDocumento", _ID)));
                // Link rows are matched on IDDocumento alone, so the document is detached from
                // every individual linked to it, not only one.
                ConnBDD.Delete("IndividuosDocumentos", filtros);

                // Borramos los datos del documento
                filtros = new List<FiltroQueryBase>();
                filtros.Add(new FiltroQuery("",
                    new ElementoQuery("ID", _ID)));
                // The document row goes second. No transaction is opened here, so if this delete
                // fails the link rows are already gone.
                ConnBDD.Delete("Documentos", filtros);
            }
            catch (BDExcepcion ex)
            {
                // Failures from the database layer are rewrapped with the method name.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (Exception ex)
            {
                // Any other exception is also turned into DatosExcepcion, so callers see only that
                // one type from this method.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Eliminar los documentos de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        private void EliminarDocumentos(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                // Reads the individual's current documents through the view, then removes each one
                // fully (links and row) through EliminarDocumento. An error on one document stops
                // the loop and leaves earlier ones deleted.
                foreach (Documento doc in ListarDocumentos(_IDIndividuo))
                {
                    EliminarDocumento(doc.ID);
                } 
            }
            catch (DatosExcepcion ex)
            {
                // A failure inside EliminarDocumento arrives as a DatosExcepcion and is prefixed
                // again, giving messages like "EliminarDocumentos:EliminarDocumento:<text>".
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Guardamos los documentos de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <param name="_listaDocumentos">Lista de documentos a guardar</param>
        private void GuardarDocumentos(int _IDIndividuo, DocumentoLista _listaDocumentos)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                // Primero guardamos los datos de los documentos
                if (_listaDocumentos != null)
                {
                    // A null list does nothing. Documents absent from the list are left in the
                    // database; this method only inserts or updates.
                    foreach (Documento doc in _listaDocumentos)
                    {
                        // Guardamos los datos
                        elementos = new List<ElementoQueryBase>();
                        // These four columns are written for both new and existing documents.
                        elementos.Add(new ElementoQuery("Nombre", doc.Nombre));
                        elementos.Add(new ElementoQuery("Texto", doc.Texto));
                        elementos.Add(new ElementoQuery("Remitido", doc.Remitido));
                        elementos.Add(new ElementoQuery("FechaRemitido", doc.FechaRemitido));

                        // Guardamos los datos en el documento
                        if (doc.ID <= 0)
                        {
                            // Insertamos los datos
                            ConnBDD.Insert("Documentos", elementos);

                            // Guardamos el identificador del documento
                            elementos = new List<ElementoQueryBase>();
                            // The highest ID in Documentos is taken as the new row's ID. This
                            // relies on the insert above being the latest one made to that table.
                            elementos.Add(new ElementoQuery("MAX(ID)"));
                            // The new ID is written back onto the caller's Documento, so saving
                            // the same object again takes the update branch instead of inserting a
                            // duplicate.
                            doc.ID = Convert.ToInt32(ConnBDD.SelectCampo("Documentos", elementos));

                            // Guardamos los datos en la tabla de relacion
                            elementos = new List<ElementoQueryBase>();
                            // Only new documents get a link row to the individual; this is what
                            // makes them show up in ListarDocumentos for that individual.
                            elementos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                            elementos.Add(new ElementoQuery("IDDocumento", doc.ID));
                            // The link insert comes after the ID lookup because it needs the
                            // document's new ID.
                            ConnBDD.Insert("IndividuosDocumentos", elementos);

                        }
                        else
                        {
                            // Filtro de actualizacion
                            filtros = new List<FiltroQueryBase>();
                            // An existing document is updated by its own ID. Its link rows are not
                            // touched and the individual ID is not used on this path.
                            filtros.Add(new FiltroQuery("",
                                new ElementoQuery("ID", doc.ID)));

                            // Actualizamos los datos
                            ConnBDD.Update("Documentos", elementos, filtros);
                        }
                    }
                }
            }
            catch (BDExcepcion ex)
            {
                // Only database, range and cast errors are rewrapped; other exceptions, such as a
                // null element in the list, pass through unchanged.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }

        }
        /// <summary>
        /// Listamos los documentos
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <returns>Lista de documentos</returns>
        private DocumentoLista ListarDocumentos(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
            DbDataReader dr;
            DocumentoLista listaDatos = new DocumentoLista();
            Documento datosDoc = null;

            try
            {
                // Reads from the V_DocumentosIndividuos view, filtered by the individual, so only
                // documents with a link row for that individual appear.
                String[] campos = { "ID", "Nombre", "Texto", "Remitido", "FechaRemitido" };

                filtros.Add(new FiltroQuery(null,
                    new ElementoQuery("IDIndividuo", _IDIndividuo)));
                ordenaciones.Add(new OrdenQuery("Fecha", true));

                dr = ConnBDD.Select("V_DocumentosIndividuos", Util.SerializarCampos(campos), filtros);

                while (dr.Read())
                {
                    datosDoc = new Documento();

                    datosDoc.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    // Nombre and Remitido are read without a NULL check, so the view is expected
                    // to always supply them.
                    datosDoc.Nombre = dr.GetString(dr.GetOrdinal("Nombre"));
                    // Texto and FechaRemitido are optional; when NULL they keep whatever value a
                    // new Documento starts with.
                    if (!dr.IsDBNull(dr.GetOrdinal("Texto")))
                    {
                        datosDoc.Texto = dr.GetString(dr.GetOrdinal("Texto"));
                    }
                    datosDoc.Remitido = dr.GetBoolean(dr.GetOrdinal("Remitido"));
                    if (!dr.IsDBNull(dr.GetOrdinal("FechaRemitido")))
                    {
                        datosDoc.FechaRemitido = dr.GetDateTime(dr.GetOrdinal("FechaRemitido"));
                    }
                    // One Documento per row; no matching rows gives an empty DocumentoLista.
                    listaDatos.Add(datosDoc);
                }

                dr.Close();
                return listaDatos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (DatosExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("Error de acceso a datos en {0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Obtenemos los datos de un documento
        /// </summary>
        /// <param name="_ID">Identificador del documento</param>
        /// <returns>Datos del documento</returns>
        public Documento ObtenerDocumento(int _ID)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            DbDataReader dr;
            Documento datosDoc = null;

            try
            {
                String[] campos = { "ID", "Nombre", "Texto", "Remitido", "FechaRemitido" };

                filtros.Add(new FiltroQuery(null,
                    new ElementoQuery("ID", _ID)));

                // Reads straight from the Documentos table by the document's own ID, without
                // needing a link to any individual.
                dr = ConnBDD.Select("Documentos", Util.SerializarCampos(campos), filtros);

                // Only the first row is read. When no document has that ID the method returns
                // null, so callers must check for it.
                if (dr.Read())
                {
                    datosDoc = new Documento();

                    datosDoc.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    datosDoc.Nombre = dr.GetString(dr.GetOrdinal("Nombre"));
                    if (!dr.IsDBNull(dr.GetOrdinal("Texto")))
                    {
                        datosDoc.Texto = dr.GetString(dr.GetOrdinal("Texto"));
                    }
                    // As in ListarDocumentos, Remitido must be non-NULL, while Texto and
                    // FechaRemitido may be missing.
                    datosDoc.Remitido = dr.GetBoolean(dr.GetOrdinal("Remitido"));
                    if (!dr.IsDBNull(dr.GetOrdinal("FechaRemitido")))
                    {
                        datosDoc.FechaRemitido = dr.GetDateTime(dr.GetOrdinal("FechaRemitido"));
                    }
                }

                dr.Close();
                return datosDoc;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (DatosExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("Error de acceso a datos en {0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }

        #endregion
        #region SEGUIMIENTOS

        /// <summary>
        /// Eliminar los seguimientos
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        private void EliminarSeguimientos(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                filtros = new List<FiltroQueryBase>();

                // Borramos los seguimientos del individuo
                filtros.Add(new FiltroQuery("",
                    new ElementoQuery("IDIndividuo", _IDIndividuo)));
                // One delete removes every follow-up row of the individual in a single statement.
                ConnBDD.Delete("IndividuosSeguimiento", filtros);
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (Exception ex)
            {
                // Any exception type ends up as DatosExcepcion prefixed with
                // "EliminarSeguimientos".
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Guardamos un seguimiento
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <param name="_datosSeguimiento">Datos del seguimiento a guardar</param>
        public void GuardarSeguimiento(int _IDIndividuo, Seguimiento _datosSeguimiento)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                // Guardamos los datos del seguimiento
                if (_datosSeguimiento != null)
                {
                    // Guardamos los datos
                    elementos = new List<ElementoQueryBase>();
                    // A null follow-up does nothing. IDIndividuo is included in the written
                    // fields, so an update also reassigns the follow-up to the individual passed
                    // in.
                    elementos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                    elementos.Add(new ElementoQuery("Fecha", _datosSeguimiento.Fecha));
                    elementos.Add(new ElementoQuery("Datos", _datosSeguimiento.Datos));

                    // Guardamos los datos en el seguimiento
                    if (_datosSeguimiento.ID <= 0)
                    {
                        // Insertamos los datos
                        ConnBDD.Insert("IndividuosSeguimiento", elementos);

                        // Guardamos el identificador del seguimiento
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("MAX(ID)"));
                        // As with documents, MAX(ID) of the table is taken as the inserted row's
                        // ID and written back onto the caller's Seguimiento.
                        _datosSeguimiento.ID = Convert.ToInt32(ConnBDD.SelectCampo("IndividuosSeguimiento", elementos));
                    }
                    else
                    {
                        // Filtro de actualizacion
                        filtros = new List<FiltroQueryBase>();
                        // Existing follow-ups are updated in place by their own ID, using the same
                        // three fields as the insert.
                        filtros.Add(new FiltroQuery("",
                            new ElementoQuery("ID", _datosSeguimiento.ID)));

                        // Actualizamos los datos
                        ConnBDD.Update("IndividuosSeguimiento", elementos, filtros);
                    }
                }
            }
            catch (BDExcepcion ex)
            {
                // Database, range and cast errors are rewrapped with the method name; other
                // exception types propagate unchanged.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Listamos los seguimientos
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <returns>Lista de seguimientos</returns>
        private SeguimientoLista ListarSeguimientos(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            List<OrdenQueryBase> ordenaciones = new List<OrdenQueryBase>();
            DbDataReader dr;
            SeguimientoLista listaDatos = new SeguimientoLista();
            Seguimiento datosDoc = null;

            try
            {
                // Only ID, Fecha and Datos of these columns are copied into each Seguimiento.
                String[] campos = { "ID", "IDIndividuo", "Fecha", "Datos" };

                filtros.Add(new FiltroQuery(null,
                    new ElementoQuery("IDIndividuo", _IDIndividuo)));
                // The ordering on Fecha is passed to Select here, so the database returns the rows
                // already sorted. The meaning of the true flag is defined by OrdenQuery.
                ordenaciones.Add(new OrdenQuery("Fecha", true));

                dr = ConnBDD.Select("IndividuosSeguimiento", Util.SerializarCampos(campos), filtros, ordenaciones);

                while (dr.Read())
                {
                    datosDoc = new Seguimiento();

                    datosDoc.ID = dr.GetInt32(dr.GetOrdinal("ID"));
                    // Fecha and Datos are read without NULL checks, so every follow-up row is
                    // expected to carry both.
                    datosDoc.Fecha = dr.GetDateTime(dr.GetOrdinal("Fecha"));
                    datosDoc.Datos = dr.GetString(dr.GetOrdinal("Datos"));

                    // Rows are appended in reader order, keeping the database sort; no rows gives
                    // an empty SeguimientoLista.
                    listaDatos.Add(datosDoc);
                }

                dr.Close();
                return listaDatos;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (DatosExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("Error de acceso a datos en {0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }

        #endregion
        #region ENFERMEDADES

        /// <summary>
        /// Eliminar una enfermedad de un individuo
        /// </summary>
        /// <param name="_ID">Identificador de la enfermedad del individuo</param>
        public void EliminarEnfermedad(int _ID)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                filtros = new List<FiltroQueryBase>();

                // Borramos la enfermedad
                filtros.Add(new FiltroQuery("",
                    new ElementoQuery("ID", _ID)));
                // _ID is the row ID in IndividuosEnfermedades, meaning one individual's disease
                // record, not the IDEnfermedad of the disease itself.
                ConnBDD.Delete("IndividuosEnfermedades", filtros);
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Eliminar las enfermedades de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        private void EliminarEnfermedades(int _IDIndividuo)
        {
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                filtros = new List<FiltroQueryBase>();

                // Borramos las enfermedades
                filtros.Add(new FiltroQuery("",
                    new ElementoQuery("IDIndividuo", _IDIndividuo)));
                // Matches on IDIndividuo, so every disease record of the individual is removed in
                // one delete.
                ConnBDD.Delete("IndividuosEnfermedades", filtros);
            }
            catch (BDExcepcion ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }
        /// <summary>
        /// Guardamos las enfermedades de un individuo
        /// </summary>
        /// <param name="_IDIndividuo">Identificador del individuo</param>
        /// <param name="_listaEnfermedades">Lista de enfermedades a guardar</param>
        private void GuardarEnfermedades(int _IDIndividuo, EnfermedadLista _listaEnfermedades)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();

            try
            {
                // Primero guardamos los datos
                if (_listaEnfermedades != null)
                {
                    foreach (Enfermedad enf in _listaEnfermedades)
                    {
                        // Guardamos los datos
                        elementos = new List<ElementoQueryBase>();
                        // IDEnfermedad comes from enf.DatosEnfermedad, which must be set. A null
                        // there raises NullReferenceException, which is not among the handled
                        // types and reaches the caller unwrapped.
                        elementos.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                        elementos.Add(new ElementoQuery("IDEnfermedad", enf.DatosEnfermedad.ID));
                        // Dates, treatment and resolution are passed as they are; how null values
                        // are stored is left to ElementoQuery and ConnBDD.
                        elementos.Add(new ElementoQuery("FechaInicio", enf.FechaInicio));
                        elementos.Add(new ElementoQuery("FechaFin", enf.FechaFin));
                        elementos.Add(new ElementoQuery("Tratamiento", enf.Tratamiento));
                        elementos.Add(new ElementoQuery("Resolucion", enf.Resolucion));

                        // Guardamos los datos en la enfermedad
                        if (enf.ID <= 0)
                        {
                            // Insertamos los datos
                            ConnBDD.Insert("IndividuosEnfermedades", elementos);

                            // Guardamos el identificador de la enfermedad
                            elementos = new List<ElementoQueryBase>();
                            elementos.Add(new ElementoQuery("MAX(ID)"));
                            // The MAX(ID) lookup gives the new record's ID, which is written back
                            // onto the caller's Enfermedad so a later save updates it.
                            enf.ID = Convert.ToInt32(ConnBDD.SelectCampo("IndividuosEnfermedades", elementos));
                        }
                        else
                        {
                            // Filtro de actualizacion
                            filtros = new List<FiltroQueryBase>();
                            // Existing records are updated by their row ID, rewriting all six
                            // fields, including the individual and the disease reference.
                            filtros.Add(new FiltroQuery("",
                                new ElementoQuery("ID", enf.ID)));

                            // Actualizamos los datos
                            ConnBDD.Update("IndividuosEnfermedades", elementos, filtros);
                        }
                    }
                }
            }
            catch (BDExcepcion ex)
            {
                // Only database, range and cast errors are rewrapped; records removed from the
                // list are not deleted here.
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
            catch (InvalidCastException ex)
            {
                throw new DatosExcepcion(string.Format("{0}:{1}",
                    MethodBase.GetCurrentMethod().Name, ex.Message), ex);
            }
        }

        #endregion
    }
}

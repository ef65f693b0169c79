/*
 * Manages the breeding individuals: each data method opens its own DatosIndividuos, hands it the
 * read or write, and for writes adds follow-up entries (Seguimiento) and state history records
 * (EstadoIndividuo) whose texts come from this class's localized resources. Failures the data
 * layer reports as DatosExcepcion are rewrapped as NegocioExcepcion with the method name as a
 * prefix, while any other exception type passes through unchanged. The pairing methods call
 * Obtener after writing, so their flag updates and texts depend on reading back what was just
 * stored. Editar loads the stored record before saving and compares it field by field with the
 * incoming one to decide which changes to log. The instance keeps only the resource manager
 * between calls, and Dispose releases nothing.
 */
using System;
using System.Text;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Filtros;
using Selrilia.Datos;
using System.ComponentModel;
using Excepciones;
using System.Reflection;

namespace Selrilia.Negocio
{
    /// <summary>
    /// Gestiona el acceso, altas y bajas de los indiviuos de la cría y su registro.
    /// </summary>
    public class NegocioIndividuos : IDisposable
    {
        #region "Constructores y propiedades"
        /// <summary>
        /// Recursos para las cadenas de texto.
        /// </summary>
        private ComponentResourceManager RecursosLocales { get; set; }
        /// <summary>
        /// Inicializa la lógica de gestión de la colección de individuos.
        /// </summary>
        public NegocioIndividuos()
            : base()
        {
            // The resource manager reads the strings embedded for the NegocioIndividuos type.
            // GetString is later called with keys such as ALTA_INTERNO or EMPAREJAMIENTO_NUEVO,
            // and the returned text is often used as a String.Format pattern, so each resource's
            // placeholders must match the number of arguments passed with it or String.Format
            // throws FormatException.
            RecursosLocales = new ComponentResourceManager(typeof(NegocioIndividuos));
        }
        #endregion

        #region "Miembros de Idisposable"
        /// <summary>
        /// Destruye la instancia actual.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Elimina un Individuo.
        /// </summary>
        /// <param name="_ID">ID del Individuo a eliminar</param>
        /// <returns>Resultado de la operacion</returns>
        public EResultados Eliminar(int _ID)
        {
            // Only DatosExcepcion is translated. For example, a data failure with message M
            // becomes a NegocioExcepcion whose message is "Eliminar:M" and whose inner exception
            // is the original one. Exceptions of any other type reach the caller unchanged.
            try
            {
                // The data object is created for this call alone, and the using block disposes it
                // whether the delete succeeds or throws.
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // _ID is the individual's own key; nothing else is read or logged before or
                    // after the delete.
                    oDatos.Eliminar(_ID);
                    // RES_OK is the only value returned; a failed delete shows up as an exception,
                    // not as a different result code.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                // GetCurrentMethod().Name yields the name of the running method, so the prefix
                // always names the business method where the data error surfaced.
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Elimina una enfermedad de un individuo.
        /// </summary>
        /// <param name="_ID">ID de la enfermedad a eliminar</param>
        /// <returns>Resultado de la operación</returns>
        public EResultados EliminarEnfermedad(int _ID)
        {
            try
            {
                // Same single-call pattern as Eliminar: one DatosIndividuos per call, disposed on
                // leaving the block.
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // _ID identifies the illness record itself, not the individual it belongs to,
                    // and no follow-up entry is written for the removal.
                    oDatos.EliminarEnfermedad(_ID);
                    // Success always returns RES_OK; there is no not-found result on this path.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                // Same wrapping as in Eliminar, with EliminarEnfermedad as the message prefix.
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Finaliza un emparejamiento existente.
        /// </summary>
        /// <param name="_IDIndividuo">Individuo a desemparejar</param>
        /// <param name="_IDEmparejamiento">Individuo a desemparejar</param>
        /// <param name="_fechaInicio">Fecha de los emparejamientos</param>
        /// <param name="_IDColeccion">ID de la colección activa</param>
        /// <returns>Resultado de la operación</returns>
        public EResultados EliminarEmparejamiento(int _IDIndividuo, int _IDEmparejamiento, DateTime _fechaInicio, int _IDColeccion)
        {
            // Any DatosExcepcion raised by the removal, the saves or either follow-up write
            // becomes a NegocioExcepcion. Steps that already completed before the failure stay
            // written, because nothing here undoes them.
            try
            {
                IndividuoCompleto oIndividuo;
                IndividuoCompleto oIndividuoEmparejamiento;
                string textoSeguimiento;
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // The pairing row is removed before the reads below, so the individuals read
                    // back no longer list it in ListaEmparejamientos; reading first would still
                    // count the pairing being ended.
                    oDatos.EliminarEmparejamiento(_IDIndividuo, _IDEmparejamiento);
                    // Obtener opens a DatosIndividuos of its own, separate from oDatos, so this
                    // read relies on the removal already being visible to another instance.
                    oIndividuo = Obtener(_IDIndividuo);
                    // The flag is recomputed only when it is currently false.
                    // ListaEmparejamientos.Count > 0 then sets it to true if other pairings
                    // remain: a count of 2 before the removal leaves 1, so Emparejado = true is
                    // saved. When the flag is already true, no save happens here.
                    if (!oIndividuo.Emparejado)
                    {
                        oIndividuo.Emparejado = oIndividuo.ListaEmparejamientos.Count > 0;
                        oDatos.Guardar(oIndividuo, _IDColeccion);
                    }
                    // The partner is read in the same way and may come back null; in that case its
                    // flag is left alone.
                    oIndividuoEmparejamiento = Obtener(_IDEmparejamiento);
                    if ((oIndividuoEmparejamiento != null) && (!oIndividuoEmparejamiento.Emparejado))
                    {
                        // Same recomputation for the partner: the flag becomes true only if it
                        // still has pairings after the removal.
                        oIndividuoEmparejamiento.Emparejado = oIndividuoEmparejamiento.ListaEmparejamientos.Count > 0;
                        oDatos.Guardar(oIndividuoEmparejamiento, _IDColeccion);
                    }
                    // The entry stored under the partner names this individual by Identificacion
                    // and passes the pairing's start date and the current time as the end.
                    textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_FINALIZADO"),
                                             oIndividuo.Identificacion,
                                             _fechaInicio, DateTime.Now);
                    // This entry is written under _IDEmparejamiento even when the partner could
                    // not be read.
                    oDatos.GuardarSeguimiento(_IDEmparejamiento, new Seguimiento(DateTime.Now, textoSeguimiento));

                    // This entry reads the partner's Identificacion, or its ID when the partner
                    // does not exist, for the text stored under this individual.
                    textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_FINALIZADO"),
                                             (oIndividuoEmparejamiento != null) ? (object)oIndividuoEmparejamiento.Identificacion : _IDEmparejamiento,
                                             _fechaInicio, DateTime.Now);
                    // The second entry goes under this individual, so each side's log names the
                    // other side of the ended pairing.
                    oDatos.GuardarSeguimiento(_IDIndividuo, new Seguimiento(DateTime.Now, textoSeguimiento));
                    // RES_OK is returned once both follow-up entries are stored.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Elimina un documento de un individuo.
        /// </summary>
        /// <param name="_ID">ID del documento a eliminar</param>
        /// <returns>Resultado de la operación</returns>
        public EResultados EliminarDocumento(int _ID)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    oDatos.EliminarDocumento(_ID);
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Elimina una cuarentena de un individuo.
        /// </summary>
        /// <param name="_ID">ID de la cuarentena a eliminar</param>
        /// <returns>Resultado de la operación</returns>
        public EResultados EliminarCuarentena(int _ID)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    oDatos.EliminarCuarentena(_ID);
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Carga una lista de individuos que cumplen ciertos criterios.
        /// </summary>
        /// <param name="_filtros">Criterios de filtrado</param>
        /// <param name="_IDColeccion">ID de la colección activa</param>
        /// <returns>Lista de individuos</returns>
        public IndividuoLista Listar(FiltroIndividuos _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    return oDatos.Listar(_filtros, _IDColeccion);
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Carga una lista de individuos que cumplen ciertos criterios de volumen.
        /// </summary>
        /// <param name="_fechaInicio">Fecha de inicio de rango</param>
        /// <param name="_fechaFin">Fecha de fin de rango</param>
        /// <param name="_IDColeccion">ID de la colección activa</param>
        /// <returns>Lista de individuos</returns>
        public IndividuoLista ListarVolumen(DateTime _fechaInicio, DateTime _fechaFin, int _IDColeccion)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    return oDatos.ListarVolumen(_fechaInicio, _fechaFin, _IDColeccion);
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Carga una lista de Higos de individuos cuya madre es interna
        /// </summary>
        /// <param name="_IDMadreInterna">ID de la madre</param>
        /// <returns>Lista de Higos</returns>
        public IndividuoLista Listar(int _IDMadreInterna)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    return oDatos.Listar(_IDMadreInterna);
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Lista los emparejamientos existentes con mayor número de datos
        /// </summary>
        /// <param name="_filtros">Filtros de selección</param>
        /// <param name="_IDColeccion">ID de la colección activa.</param>
        /// <returns>Lista de emparejamientos datos</returns>
        public EmparejamientoDatosLista ListarEmparejamientosDatos(FiltroEmparejamientos _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    return oDatos.ListarEmparejamientosDatos(_filtros, _IDColeccion);
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Guarda la información básica de un Emparejamiento existente.
        /// </summary>
        /// <param name="_IDIndividuo">Individuo a editar</param>
        /// <param name="_IDEmparejamiento">Individuo a editar</param>
        /// <param name="_FechaInicio">Nueva fecha de Inicio del emparejamiento</param>
        /// <param name="_FechaFin">(Opcional) Nueva fecha de Fin del emparejamiento</param>
        /// <param name="_observaciones">Observaciones del emparejamiento</param>
        /// <param name="_IDColeccion">ID de la Coleccion para el log</param>
        /// <returns>Resultado de la operación</returns>
        public EResultados GuardarEmparejamiento(int _IDIndividuo, int _IDEmparejamiento, DateTime _FechaInicio, DateTime? _FechaFin, string _observaciones, int _IDColeccion)
        {
            // A DatosExcepcion from any step becomes a NegocioExcepcion. Writes done before the
            // failing step are kept.
            try
            {
                IndividuoCompleto oIndividuo;
                IndividuoCompleto oIndividuoEmparejado;
                Emparejamiento oEmparejamiento;
                string textoSeguimiento;
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // The pairing is saved before the reads so that oIndividuo's
                    // ListaEmparejamientos already contains it; the BuscarPareja lookup further
                    // down depends on this order.
                    oDatos.GuardarEmparejamiento(_IDIndividuo, _IDEmparejamiento, _FechaInicio, _FechaFin, _observaciones);
                    // Obtener uses its own DatosIndividuos, so the read depends on the save above
                    // being visible to a separate instance.
                    oIndividuo = Obtener(_IDIndividuo);
                    // Emparejado is only ever switched on here, and it is saved only when it
                    // changes, so an individual already marked as paired causes no extra write.
                    if (!oIndividuo.Emparejado)
                    {
                        oIndividuo.Emparejado = true;
                        oDatos.Guardar(oIndividuo, _IDColeccion);
                    }

                    // The partner follows the same rule. After this method both sides are marked
                    // as paired, even when the save carried an end date.
                    oIndividuoEmparejado = Obtener(_IDEmparejamiento);
                    if (!oIndividuoEmparejado.Emparejado)
                    {
                        oIndividuoEmparejado.Emparejado = true;
                        oDatos.Guardar(oIndividuoEmparejado, _IDColeccion);
                    }
                    // BuscarPareja gives the position of the pairing with _IDEmparejamiento in
                    // this individual's list. The Emparejamiento at that position supplies the
                    // Pareja value used in this individual's text.
                    oEmparejamiento = oIndividuo.ListaEmparejamientos[oIndividuo.ListaEmparejamientos.BuscarPareja(_IDEmparejamiento)];
                    // Without an end date the save is logged as a new pairing. With one, it is
                    // logged as a finished pairing that also carries the end date. For example, a
                    // start on 1 March and an end on 10 June fill EMPAREJAMIENTO_FINALIZADO with
                    // the partner and both dates.
                    if (!_FechaFin.HasValue)
                    {
                        // This individual's entry names the partner as the pairing stores it.
                        textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_NUEVO"),
                                               oEmparejamiento.Pareja, _FechaInicio);
                        oDatos.GuardarSeguimiento(_IDIndividuo, new Seguimiento(DateTime.Now, textoSeguimiento));

                        // The partner's entry names this individual by Identificacion, mirroring
                        // the entry above.
                        textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_NUEVO"),
                                               oIndividuo.Identificacion, _FechaInicio);
                        oDatos.GuardarSeguimiento(_IDEmparejamiento, new Seguimiento(DateTime.Now, textoSeguimiento));
                    }
                    else {
                        // Finished pairing: three arguments (partner, start, end), unlike the two
                        // used for a new pairing.
                        textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_FINALIZADO"),
                                                   oEmparejamiento.Pareja, _FechaInicio, _FechaFin.Value);
                        oDatos.GuardarSeguimiento(_IDIndividuo, new Seguimiento(DateTime.Now, textoSeguimiento));

                        // The partner gets the same finished text, naming this individual instead.
                        textoSeguimiento = String.Format(RecursosLocales.GetString("EMPAREJAMIENTO_FINALIZADO"),
                                               oIndividuo.Identificacion, _FechaInicio, _FechaFin.Value);
                        oDatos.GuardarSeguimiento(_IDEmparejamiento, new Seguimiento(DateTime.Now, textoSeguimiento));
                    }
                    // Exactly two follow-up entries are written per call, one under each
                    // individual.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Guarda el seguimiento de un individuo.
        /// </summary>
        /// <param name="_seg">Seguimiento del individuo a almacenar</param>
        /// <param name="_idIndividuo">Individuo a almcenar</param>
        public void GuardarSeguimiento(Seguimiento _seg, int _idIndividuo)
        {
            // This method has no try/catch, so a DatosExcepcion from the save reaches the caller
            // as it is instead of as a NegocioExcepcion.
            using (DatosIndividuos oDatos = new DatosIndividuos())
            {
                // The argument order differs between the layers: here the Seguimiento comes first,
                // while the data call takes the individual ID first.
                oDatos.GuardarSeguimiento(_idIndividuo, _seg);
            }
        }
        /// <summary>
        /// Crea un nuevo registro de individuo de la cría.
        /// </summary>
        /// <param name="_datos">Datos del individuo</param>
        /// <param name="_IDColeccion">ID de la coleccion activa</param>
        /// <returns>Resultado de la operacion</returns>
        public EResultados Nuevo(Individuo _datos, int _IDColeccion)
        {
            // The state record is created before the try but filled only after the save, once the
            // individual has its stored ID.
            EstadoIndividuo estadoIndividuo = new EstadoIndividuo();
            try
            {
                string textoAlta;
                // One DatosIndividuos carries the save, the state record and the follow-up entry,
                // and is disposed at the end of the block.
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // ID -1 marks the record as new for Guardar. _datos.ID is read again after the
                    // save, so the state and follow-up entries go under whatever ID Guardar leaves
                    // in the object.
                    _datos.ID = -1;
                    // A basic new individual always starts unpaired, whatever flag value it
                    // arrives with.
                    _datos.Emparejado = false;
                    // The caller's object is modified in place: ID and Emparejado stay changed
                    // after the method returns.
                    oDatos.Guardar(_datos, _IDColeccion);

                    // The first state history entry copies the current DatosEstado and is stamped
                    // with the time of the call.
                    estadoIndividuo.DatosEstado = _datos.DatosEstado;
                    estadoIndividuo.Fecha = DateTime.Now;
                    estadoIndividuo.Texto = "Alta de individuo";
                    // This must follow Guardar, because it needs the ID the save produced.
                    oDatos.GuardarEstado(_datos.ID, estadoIndividuo);
                    // An individual with an internal mother ID, or with at least one entry in
                    // ListaMadres, is logged with ALTA_INTERNO. With IDMadreInterno null and
                    // ListaMadres empty, ALTA_EXTERNO is used instead.
                    if ((_datos.IDMadreInterno.HasValue) || (_datos.ListaMadres.Count > 0))
                    {
                        textoAlta = RecursosLocales.GetString("ALTA_INTERNO");
                    }
                    else {
                        textoAlta = RecursosLocales.GetString("ALTA_EXTERNO");
                    }
                    // Exactly one follow-up entry is written on this path, after the state record.
                    oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textoAlta));
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Crea un nuevo registro completo de individuo de la cría.
        /// </summary>
        /// <param name="_datos">Datos completos del individuo</param>
        /// <param name="_IDColeccion">ID de la coleccion activa</param>
        /// <returns>Resultado de la operacion</returns>
        public EResultados NuevoCompleto(IndividuoCompleto _datos, int _IDColeccion)
        {
            // Same order as Nuevo: save, then state record, then follow-up entries, all under the
            // ID left by the save.
            EstadoIndividuo estadoIndividuo = new EstadoIndividuo();
            try
            {
                string textSeguimiento;
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    _datos.ID = -1;
                    // Here the flag comes from the pairings the object carries: one or more
                    // entries set it to true, and an empty list sets it to false.
                    _datos.Emparejado = (_datos.ListaEmparejamientos.Count > 0);
                    // GuardarCompleto stores the record together with its lists. The entries below
                    // read _datos.ID after this call, as Nuevo does.
                    oDatos.GuardarCompleto(_datos, _IDColeccion);
                    //Estado
                    estadoIndividuo.DatosEstado = _datos.DatosEstado;
                    estadoIndividuo.Fecha = DateTime.Now;
                    estadoIndividuo.Texto = "Alta de individuo";
                    // The state record is written before any follow-up entry, so the state history
                    // and the follow-up log begin together.
                    oDatos.GuardarEstado(_datos.ID, estadoIndividuo);
                    //Seguimiento
                    if ((_datos.IDMadreInterno.HasValue) || (_datos.ListaMadres.Count > 0))
                    {
                        // The same mother rule as in Nuevo chooses between the internal and
                        // external registration texts.
                        textSeguimiento = RecursosLocales.GetString("ALTA_INTERNO");
                    }
                    else
                    {
                        textSeguimiento = RecursosLocales.GetString("ALTA_EXTERNO");
                    }
                    // The base registration entry is always written first. The list entries below
                    // follow it, in the order quarantines, documents, pairings, illnesses.
                    oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    //Seguimiento de cuarentenas
                    if (_datos.ListaCuarentenas.Count > 0)
                    {
                        // Each list adds one entry per qualifying item. For example, two
                        // quarantines, one with FechaFin and one without, add a single
                        // ALTA_INDIVIDUO_EN_CUARENTENA entry carrying the open one's start date.
                        foreach (Cuarentena cuarentena in _datos.ListaCuarentenas)
                        {
                            // Only items with no FechaFin are logged for quarantines, pairings and
                            // illnesses; closed items are stored but produce no entry.
                            if (!cuarentena.FechaFin.HasValue)
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_INDIVIDUO_EN_CUARENTENA"),
                                                        cuarentena.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }

                    //Seguimiento de documentos
                    if (_datos.ListaDocumentos.Count > 0)
                    {
                        // Documents are logged whatever their dates, one ALTA_CON_DOCUMENTO entry
                        // per document, using its Nombre.
                        foreach ( Documento documento in _datos.ListaDocumentos)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_DOCUMENTO"),
                                                    documento.Nombre);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    //Seguimiento de emparejamientos
                    if (_datos.ListaEmparejamientos.Count > 0)
                    {
                        foreach (Emparejamiento emparejado in _datos.ListaEmparejamientos)
                        {
                            // An open pairing is logged with the partner and its start date. A
                            // closed one is stored silently, which matches the Emparejado flag
                            // being set from the whole list regardless of end dates.
                            if (!emparejado.FechaFin.HasValue)
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_EMPAREJAMIENTO"),
                                                        emparejado.Pareja,
                                                        emparejado.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    //Seguimiento de enfermedades
                    if (_datos.ListaEnfermedades.Count > 0)
                    {
                        foreach (Enfermedad enfermedad in _datos.ListaEnfermedades)
                        {
                            if (!enfermedad.FechaFin.HasValue)
                            {
                                // An open illness is logged with its name and start date.
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_ENFERMEDAD"),
                                                        enfermedad.NombreEnfermedad,
                                                        enfermedad.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    // Each entry above is stamped with DateTime.Now at the moment it is built, so
                    // entries from one call can carry slightly different times.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Crea un nuevo registro completo de individuo de la cría pero sin control de código de estado.
        /// </summary>
        /// <param name="_datos">Datos completos del individuo</param>
        /// <param name="_IDColeccion">ID de la coleccion activa</param>
        /// <returns>Resultado de la operacion</returns>
        public EResultados ImportarCompleto(IndividuoCompleto _datos, int _IDColeccion)
        {
            // Same sequence as NuevoCompleto step for step, except that the first follow-up entry
            // is always ALTA_IMPORTACION instead of the choice between internal and external
            // registration.
            EstadoIndividuo estadoIndividuo = new EstadoIndividuo();
            try
            {
                string textSeguimiento;
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    _datos.ID = -1;
                    // The flag is derived from the imported pairings exactly as in NuevoCompleto.
                    _datos.Emparejado = (_datos.ListaEmparejamientos.Count > 0);
                    // ID -1 forces an insert, whatever ID the imported object carried.
                    oDatos.GuardarCompleto(_datos, _IDColeccion);
                    //Estado
                    estadoIndividuo.DatosEstado = _datos.DatosEstado;
                    estadoIndividuo.Fecha = DateTime.Now;
                    estadoIndividuo.Texto = "Alta de individuo";
                    // The imported record also gets a registration state entry with the current
                    // time, not a date taken from the import.
                    oDatos.GuardarEstado(_datos.ID, estadoIndividuo);
                    //Seguimiento
                    textSeguimiento = RecursosLocales.GetString("ALTA_IMPORTACION");

                    // No mother check is made here, so imported records with or without mothers
                    // get the same base text.
                    oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    //Seguimiento de cuarentenas
                    if (_datos.ListaCuarentenas.Count > 0)
                    {
                        foreach (Cuarentena cuarentena in _datos.ListaCuarentenas)
                        {
                            // Open quarantines of the imported record are logged as in
                            // NuevoCompleto.
                            if (!cuarentena.FechaFin.HasValue)
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_INDIVIDUO_EN_CUARENTENA"),
                                                        cuarentena.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }

                    //Seguimiento de documentos
                    if (_datos.ListaDocumentos.Count > 0)
                    {
                        // Every imported document adds one entry.
                        foreach (Documento documento in _datos.ListaDocumentos)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_DOCUMENTO"),
                                                    documento.Nombre);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    //Seguimiento de emparejamientos
                    if (_datos.ListaEmparejamientos.Count > 0)
                    {
                        foreach (Emparejamiento emparejado in _datos.ListaEmparejamientos)
                        {
                            // Only open pairings are logged, with partner and start date.
                            if (!emparejado.FechaFin.HasValue)
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_EMPAREJAMIENTO"),
                                                        emparejado.Pareja,
                                                        emparejado.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    //Seguimiento de enfermedades
                    if (_datos.ListaEnfermedades.Count > 0)
                    {
                        foreach (Enfermedad enfermedad in _datos.ListaEnfermedades)
                        {
                            // Only open illnesses are logged, with name and start date.
                            if (!enfermedad.FechaFin.HasValue)
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("ALTA_CON_ENFERMEDAD"),
                                                        enfermedad.NombreEnfermedad,
                                                        enfermedad.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    // As in the other creation paths, RES_OK is the only success value.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Modifica un registro existente de individuo de la cría
        /// </summary>
        /// <param name="_datos">Datos del Individuo</param>
        /// <param name="_IDColeccion">ID de la coleccion activa</param>
        /// <returns>Resultado de la operacion</returns>
        public EResultados Editar(IndividuoCompleto _datos, int _IDColeccion)
        {
            // The state record is filled only if the state changes during this edit.
            EstadoIndividuo estadoIndividuo = new EstadoIndividuo();
            try
            {
                IndividuoCompleto individuoAntes;
                string textSeguimiento;
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // A negative ID marks a record that was never stored, so it cannot be edited;
                    // RES_INEXISTE is returned before anything is read or written.
                    if (_datos.ID < 0)
                    {
                        return EResultados.RES_INEXISTE;
                    }
                    // The stored version is loaded before the save. Every comparison below is old
                    // value against incoming value, and loading it after GuardarCompleto would
                    // compare the new data with itself.
                    individuoAntes = oDatos.ObtenerCompleto(_datos.ID);
                    //parche
                    _datos.Emparejado = (_datos.ListaEmparejamientos.Count > 0);
                    // Emparejado was just recomputed from the incoming pairings, so any value the
                    // caller set is replaced before the full record is stored.
                    oDatos.GuardarCompleto(_datos, _IDColeccion);
                    //Si han cambiado estado
                    if (individuoAntes.DatosEstado.ID != _datos.DatosEstado.ID)
                    {
                        // A new state history entry is written only when the state's ID changed;
                        // edits that keep the same state leave the history untouched.
                        estadoIndividuo.DatosEstado = _datos.DatosEstado;
                        estadoIndividuo.Fecha = DateTime.Now;
                        estadoIndividuo.Texto = "Cambio de estado en edición";
                        oDatos.GuardarEstado(_datos.ID, estadoIndividuo);
                    }
                    //Si han metido el valor de origen
                    if (individuoAntes.DatosOrigen == null)
                    {
                        // An origin set for the first time logs its name. An origin that is
                        // removed (stored but now null) logs nothing.
                        if (_datos.DatosOrigen != null)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ORIGEN"),
                                                    _datos.DatosOrigen.Nombre);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (_datos.DatosOrigen != null)
                    {
                        // With an origin on both sides, only the date part of FechaEntrada is
                        // compared, so a change of time within the same day, or a change of name
                        // alone, is not logged.
                        if (individuoAntes.DatosOrigen.FechaEntrada.Value.Date != _datos.DatosOrigen.FechaEntrada.Value.Date)
                        {
                            textSeguimiento = RecursosLocales.GetString("INDIVIDUO_ORIGEN_MOD");
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    //Si han metido el valor de anillamiento
                    if (!individuoAntes.FechaAnillamiento.HasValue)
                    {
                        // The first ring counts as new when the stored record had no ring date.
                        // After that, changes are detected on the Anilla text alone, so a new date
                        // with the same ring logs nothing.
                        if (_datos.FechaAnillamiento.HasValue)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ANILLAMIENTO"),
                                                    _datos.Anilla);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (individuoAntes.Anilla != _datos.Anilla)
                    {
                        // The modification text carries the old and new ring values, in that
                        // order.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ANILLAMIENTO_MOD"),
                                                individuoAntes.Anilla, _datos.Anilla);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    //Si han metido el valor de anillamiento 2
                    if (!individuoAntes.FechaAnillamiento2.HasValue)
                    {
                        // The second ring follows the same rules, keyed on FechaAnillamiento2 and
                        // Anilla2.
                        if (_datos.FechaAnillamiento2.HasValue)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ANILLAMIENTO2"),
                                                    _datos.Anilla2);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (individuoAntes.Anilla2 != _datos.Anilla2)
                    {
                        // Old and new Anilla2 values fill the modification text.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ANILLAMIENTO2_MOD"),
                                                individuoAntes.Anilla2, _datos.Anilla2);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    //Si han metido el valor de marcado
                    if (!individuoAntes.FechaMarcado.HasValue)
                    {
                        // Marking uses the same pattern: the first FechaMarcado logs the mark, and
                        // later edits compare Marca only.
                        if (_datos.FechaMarcado.HasValue)
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_MARCADO"),
                                                    _datos.Marca);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (individuoAntes.Marca != _datos.Marca)
                    {
                        // Old and new Marca values fill the modification text.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_MARCADO_MOD"),
                                                individuoAntes.Marca, _datos.Marca);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    //Si han metido el valor de microchip
                    if (String.IsNullOrEmpty(individuoAntes.Microchip))
                    {
                        // IsNullOrEmpty treats null and empty alike, so going from null to "" logs
                        // nothing, while clearing a non-empty chip goes to the modification branch
                        // with an empty new value.
                        if (!String.IsNullOrEmpty(_datos.Microchip))
                        {
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_MICROCHIP"),
                                                    _datos.Microchip);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (individuoAntes.Microchip != _datos.Microchip)
                    {
                        // The modification text carries the previous chip first and the incoming
                        // one second.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_MICROCHIP_MOD"),
                                                individuoAntes.Microchip, _datos.Microchip);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    //si han metido un recinto
                    if (individuoAntes.DatosRecinto == null)
                    {
                        if (_datos.DatosRecinto != null)
                        {
                            // A first enclosure logs the new Recinto text. Later changes are
                            // detected by comparing DatosRecinto.Codigo.
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_RECINTO"),
                                                    _datos.Recinto);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if ((_datos.DatosRecinto != null) && (individuoAntes.DatosRecinto.Codigo != _datos.DatosRecinto.Codigo))
                    {
                        // Clearing the enclosure logs nothing, because this branch needs a
                        // non-null new value. A change of code logs both Recinto texts.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_RECINTO_MOD"),
                                                individuoAntes.Recinto, _datos.Recinto);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    //Si han metido el valor de destino
                    if (individuoAntes.DatosDestino == null)
                    {
                        if (_datos.DatosDestino != null)
                        {
                            // A destination set for the first time logs its name; removing it logs
                            // nothing.
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_DESTINO"),
                                                    _datos.DatosDestino.Nombre);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    else if (_datos.DatosDestino != null)
                    {
                        // As with the origin, only the date part of FechaSalida is compared when
                        // both versions have a destination.
                        if (individuoAntes.DatosDestino.FechaSalida.Value.Date != _datos.DatosDestino.FechaSalida.Value.Date)
                        {
                            textSeguimiento = RecursosLocales.GetString("INDIVIDUO_DESTINO_MOD");
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    //Si han dado de baja
                    if (!individuoAntes.FechaBaja.HasValue)
                    {
                        // A discharge is logged when FechaBaja appears in the incoming data and
                        // was absent from the stored record.
                        if (_datos.FechaBaja.HasValue)
                        {
                            //si no han marcado la razón, y esta puesta en el datosBaja, lo cargamos
                            if ((String.IsNullOrEmpty(_datos.BajaTipo)) && (_datos.DatosBaja != null)) {
                                //Cargamos la lista de maestros de tipos de baja
                                using (NegocioMaestros oNegMaestros = new NegocioMaestros())
                                {
                                    // When no discharge type was chosen but DatosBaja is set, the
                                    // master list of discharge types is loaded to fill
                                    // DatosBaja.Texto from the entry with the same ID.
                                    ItemsLista itemlist = oNegMaestros.ListarTiposBaja();
                                    int posMaestro = itemlist.BuscarID(_datos.DatosBaja.ID);
                                    // A negative position means no master entry matched the ID,
                                    // and the text is then left as it was.
                                    if (posMaestro >= 0)
                                    {
                                        _datos.DatosBaja.Texto = itemlist[posMaestro].Texto;
                                    }
                                }  
                            }
                            // The entry uses BajaTipo as it stands after that lookup.
                            textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_BAJA"),
                                                    _datos.BajaTipo);
                            oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                        }
                    }
                    //si han metido un alta en vez de una baja
                    else if (!_datos.FechaBaja.HasValue)
                    {
                        // A stored FechaBaja that is now empty means the discharge was removed,
                        // which is logged with INDIVIDUO_ALTA. If both versions have a FechaBaja,
                        // nothing is logged even when the date changed.
                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ALTA"),
                                                _datos.BajaTipo);
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    // Each Remitido flag logs only a change from false to true; switching a flag
                    // off writes nothing.
                    if ((!individuoAntes.RemitidoAltaExterno) && (_datos.RemitidoAltaExterno))
                    {
                        // String.Format with no arguments still parses the pattern, so these
                        // resource texts cannot contain unescaped braces.
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_ALTA_INDIVIDUO"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));        
                    }
                    if ((!individuoAntes.RemitidoAnillado) && (_datos.RemitidoAnillado))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_ANILLADO"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    else if ((!individuoAntes.RemitidoNacimiento) && (_datos.RemitidoNacimiento))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_NACIMIENTO"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    // Baja, cession, chip, marking and laying flags are independent checks, so
                    // several entries can be written in one edit.
                    if ((!individuoAntes.RemitidoBaja) && (_datos.RemitidoBaja))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_BAJA"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    if ((!individuoAntes.RemitidoCesion) && (_datos.RemitidoCesion))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_CESION"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    if ((!individuoAntes.RemitidoChip) && (_datos.RemitidoChip))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_CHIP"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    if ((!individuoAntes.RemitidoMarcado) && (_datos.RemitidoMarcado))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_MARCADO"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }
                    if ((!individuoAntes.RemitidoPuesta) && (_datos.RemitidoPuesta))
                    {
                        textSeguimiento = String.Format(RecursosLocales.GetString("REMITIDO_PUESTA"));
                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                    }

                    //Seguimiento de cuarentenas
                    if (_datos.ListaCuarentenas.Count > 0)
                    {
                        foreach (Cuarentena cuarentena in _datos.ListaCuarentenas)
                        {
                            // A negative ID means the item was added in this edit. A new open
                            // quarantine is logged with its start date, an existing one is logged
                            // when it carries an end date, and a new quarantine that is already
                            // closed produces no entry.
                            if ((cuarentena.ID < 0) && (!cuarentena.FechaFin.HasValue))
                            {
                                //ha creado una nueva y esta en curso, no la han cerrado así que incluimos texto
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_EN_CUARENTENA"),cuarentena.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                            else if ((cuarentena.ID >= 0) && (cuarentena.FechaFin.HasValue))
                            {
                                //ha cerrado una cuarentena existente
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_EN_CUARENTENA_FIN"),cuarentena.FechaFin.Value);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    //Seguimiento de documentos
                    if (_datos.ListaDocumentos.Count > 0)
                    {
                        Documento antiguo = null;
                        foreach( Documento documento in _datos.ListaDocumentos)
                        {
                            // A new document not yet marked as remitted is logged as added. An
                            // existing document that carries FechaRemitido goes to the lookup in
                            // the stored record below.
                            if ((documento.ID < 0) && (!documento.FechaRemitido.HasValue))
                            {
                                //nuevo y sin marcar como remitido
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ALTA_DOCUMENTO"),
                                                        documento.Nombre);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                            else if (( documento.ID >= 0 ) && (documento.FechaRemitido.HasValue)){
                                // BuscarID returns -1 when the document is absent from the stored
                                // list; it is called once to test and again to index.
                                if (individuoAntes.ListaDocumentos.BuscarID(documento.ID) > -1)
                                {
                                    //existía
                                    antiguo = individuoAntes.ListaDocumentos[individuoAntes.ListaDocumentos.BuscarID(documento.ID)];
                                    // Only a document that was not yet remitted in the stored
                                    // version produces the remitted entry, with the new
                                    // FechaRemitido.
                                    if ((antiguo == null) || (!antiguo.Remitido))
                                    {
                                        textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_DOCUMENTO_REMITIDO"),
                                                            documento.Nombre, documento.FechaRemitido.Value);
                                        oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                                    }
                                }
                                else
                                {
                                    //nuevo, lo creó y lo marcó
                                    textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ALTA_DOCUMENTO"),
                                                        documento.Nombre);
                                    // A document with a non-negative ID that the stored record
                                    // does not list is logged as newly added rather than as
                                    // remitted.
                                    oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                                }
                            }
                        }
                    }
                    //Seguimiento de emparejamientos
                    if (_datos.ListaEmparejamientos.Count > 0)
                    {
                        foreach (Emparejamiento emparejado in _datos.ListaEmparejamientos)
                        {
                            // Pairings added in this edit and still open are logged with partner
                            // and start date; existing ones that now carry an end date are logged
                            // with partner and end date.
                            if ((emparejado.ID < 0) && (!emparejado.FechaFin.HasValue))
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ALTA_EMPAREJAMIENTO"),
                                                        emparejado.Pareja,
                                                        emparejado.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                            else if ((emparejado.ID >= 0) && (emparejado.FechaFin.HasValue))
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_BAJA_EMPAREJAMIENTO"),
                                                        emparejado.Pareja,
                                                        emparejado.FechaFin.Value);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }
                    //Seguimiento de enfermedades
                    if (_datos.ListaEnfermedades.Count > 0)
                    {
                        foreach (Enfermedad enfermedad in _datos.ListaEnfermedades)
                        {
                            // Illnesses follow the same new/open and existing/closed rule, logged
                            // with name and the matching date.
                            if ((enfermedad.ID < 0) && (!enfermedad.FechaFin.HasValue))
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_ALTA_ENFERMEDAD"),
                                                        enfermedad.NombreEnfermedad,
                                                        enfermedad.FechaInicio);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                            else if ((enfermedad.ID >= 0) && (enfermedad.FechaFin.HasValue))
                            {
                                textSeguimiento = String.Format(RecursosLocales.GetString("INDIVIDUO_BAJA_ENFERMEDAD"),
                                                        enfermedad.NombreEnfermedad,
                                                        enfermedad.FechaFin.Value);
                                oDatos.GuardarSeguimiento(_datos.ID, new Seguimiento(DateTime.Now, textSeguimiento));
                            }
                        }
                    }

                    // All entries are written after the full save, so the stored record already
                    // holds the edited data when they appear.
                    return EResultados.RES_OK;
                }
            }
            catch (DatosExcepcion ex)
            {
                // Entries already written stay in place if a later step fails; the error is only
                // rewrapped.
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }

        }
        /// <summary>
        /// Recupera un individuo existente.
        /// </summary>
        /// <param name="_ID">ID del individuo a leer.</param>
        /// <returns>Datos completos del individuo</returns>
        public IndividuoCompleto Obtener(int _ID)
        {
            // The pairing methods use this to read an individual back after a write. It opens a
            // DatosIndividuos of its own, so it can be called inside another method's using block.
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // Whatever ObtenerCompleto returns is passed straight to the caller without
                    // any check.
                    return oDatos.ObtenerCompleto(_ID);
                }
            }
            catch (DatosExcepcion ex)
            {
                // The prefix here is Obtener, even when the call comes from inside a pairing
                // method.
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
        /// <summary>
        /// Recupera un individuo por el ID de Huevo
        /// </summary>
        /// <param name="_ID">Id del huevo</param>
        /// <returns>Datos completos del individuo</returns>
        public IndividuoCompleto ObtenerPorIdDelHuevo(int _ID)
        {
            try
            {
                using (DatosIndividuos oDatos = new DatosIndividuos())
                {
                    // The individual is looked up through the egg ID instead of its own ID, and
                    // the result is returned unchanged.
                    return oDatos.ObtenerPorIdHuevo(_ID);
                }
            }
            catch (DatosExcepcion ex)
            {
                // Same wrapping, prefixed with ObtenerPorIdDelHuevo rather than with the data
                // method's name.
                throw (new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex));
            }
        }
    }
}

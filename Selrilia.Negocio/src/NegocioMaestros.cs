/*
 * Business-layer checks sit in front of a data class, DatosMaestros, for several master lists:
 * Anexos UE, Apendice CITES, enfermedades, bajas, estados, incubacion, recintos, resultados, plus
 * read-only lists of countries and procedencias. Each call opens its own DatosMaestros in a using
 * block, so no state is shared between calls and no call order is required. Deletes first load the
 * whole list to confirm the ID exists and is Editable. Saves with a negative ID first reject a
 * Texto already in the list. Outcomes come back as an EResultados value, and DatosExcepcion is
 * rewrapped as NegocioExcepcion prefixed with the failing method's name.
 */
using System;
using System.Reflection;
using Selrilia.Clases;
using Selrilia.Datos;
using Excepciones;
using Selrilia.Clases.Comunicacion;

namespace Selrilia.Negocio
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls. Every master type repeats
    /// the same three shapes: an Eliminar guarded by lookup and Editable, a Listar pass-through,
    /// and a Guardar with a duplicate-text check on negative IDs.
    /// </summary>
    public class NegocioMaestros : IDisposable
    {
        /// <summary>
        /// Intentionally empty: the class owns no resources, because each method creates and
        /// disposes its own DatosMaestros. The method exists so callers can wrap NegocioMaestros in
        /// a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #region Maestros - Anexos UE

        /// <summary>
        /// Deletes only an existing, editable Anexo UE. Example: the list holds IDs 3 and 7 and _ID
        /// is 7, so BuscarID finds index 1. If that item is Editable, the row is deleted and
        /// Correcto is returned; otherwise NoEditable is returned and nothing is deleted. An _ID of
        /// 9 gives DatoNoLocalizado.
        /// </summary>
        public EResultados EliminarAnexosUE(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The full list is read only to locate the item and read its Editable flag.
                    // The later delete uses the same DatosMaestros instance, so both calls fall
                    // within one using scope.
                    lstMaestro = dat.ListarAnexosUE();


                    // A null list is reported as DatoNoLocalizado rather than as an error, so
                    // callers cannot tell "no list" apart from "ID not present".
                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            // Items whose Editable flag is false are protected: the delete call
                            // below is reached only when the flag is true.
                            if (lstMaestro[indice].Editable == true)
                            {
                                // Passes the caller's _ID, not the found index; the index is used
                                // only to read the Editable flag.
                                dat.EliminarAnexosUE(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                // By this point the using block has disposed dat, and every branch above has
                // assigned rst.
                return rst;
            }
            catch (DatosExcepcion ex)
            {
                // Only DatosExcepcion is translated. The message becomes "EliminarAnexosUE:"
                // followed by the data-layer message, with the original kept as InnerException.
                // Any other exception type propagates unchanged.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Pass-through read: whatever DatosMaestros returns, including null, reaches the caller
        /// without any check or filtering.
        /// </summary>
        public ItemsLista ListarAnexosUE()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarAnexosUE();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves an Anexo UE. Example: _datos.ID is -1 and Texto matches an existing entry, so
        /// BuscarTexto returns an index of 0 or more and DatoExistente is returned without saving.
        /// With no match the item is saved and Correcto is returned. A null _datos throws
        /// NullReferenceException, which the catch below does not handle.
        /// </summary>
        public EResultados GuardarAnexosUE(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // Only a negative ID triggers the duplicate-text check. IDs of 0 and above
                    // bypass it and go straight to the save.
                    if (_datos.ID < 0)
                    {
                        lstMaestros = dat.ListarAnexosUE();

                        if (lstMaestros != null)
                        {
                            // A negative result from BuscarTexto is read as "no item has this
                            // Texto", which is the only condition under which the save happens on
                            // this path.
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarAnexosUE(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            // Here a null list gives ErrorEnDatos, whereas the Eliminar methods
                            // report a null list as DatoNoLocalizado.
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        // No lookup is done for non-negative IDs, so the result is Correcto
                        // whenever the data call returns without throwing.
                        dat.GuardarAnexosUE(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Apendice CITES

        /// <summary>
        /// Same guarded delete as for Anexos UE, but driven by ListarApendiceCites. A missing list
        /// or ID gives DatoNoLocalizado; an item with Editable false gives NoEditable and is left
        /// in place.
        /// </summary>
        public EResultados EliminarApendiceCites(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The existence and Editable check must read the Apendice CITES list itself;
                    // checking any other master list would validate against the wrong IDs.
                    lstMaestro = dat.ListarApendiceCites();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            // An explicit comparison with true; a false flag falls through to
                            // NoEditable without calling the data layer.
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarApendiceCites(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the Apendice CITES list as loaded, with only the DatosExcepcion wrapping added.
        /// </summary>
        public ItemsLista ListarApendiceCites()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarApendiceCites();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves an Apendice CITES entry. Negative IDs are rejected with DatoExistente when their
        /// Texto is already listed, and with ErrorEnDatos when the list is null; other IDs are
        /// saved directly with Correcto.
        /// </summary>
        public EResultados GuardarApendiceCites(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    if (_datos.ID < 0)
                    {
                        // The list is loaded only on the negative-ID path, so saves with other IDs
                        // make a single data call.
                        lstMaestros = dat.ListarApendiceCites();

                        if (lstMaestros != null)
                        {
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarApendiceCites(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarApendiceCites(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                // The prefix is "GuardarApendiceCites:", taken at run time from the executing
                // method.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Enfermedades

        /// <summary>
        /// Deletes an enfermedad only if ListarEnfermedades contains _ID and that entry is
        /// Editable. Each method returns exactly one of Correcto, NoEditable or DatoNoLocalizado.
        /// </summary>
        public EResultados EliminarEnfermedad(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The list comes from a fresh DatosMaestros, so it reflects the data at the
                    // moment of this call and not any earlier Listar result held by the caller.
                    lstMaestro = dat.ListarEnfermedades();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            // Non-editable enfermedades are never passed to
                            // dat.EliminarEnfermedad.
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarEnfermedad(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads the enfermedades list and returns it unchanged; a null result is not replaced with
        /// an empty list.
        /// </summary>
        public ItemsLista ListarEnfermedades()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarEnfermedades();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves an enfermedad. The same negative-ID rule applies: a matching Texto blocks the save
        /// with DatoExistente, and a null list gives ErrorEnDatos.
        /// </summary>
        public EResultados GuardarEnfermedad(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // Because the check is keyed on ID < 0, an item with ID 0 is saved without any
                    // duplicate test.
                    if (_datos.ID < 0)
                    {
                        lstMaestros = dat.ListarEnfermedades();

                        if (lstMaestros != null)
                        {
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarEnfermedad(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            // Reached only for negative IDs when ListarEnfermedades returned null;
                            // nothing is saved in that case.
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarEnfermedad(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                // The InnerException keeps the original DatosExcepcion and its stack trace for
                // diagnosis.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Procedencias

        /// <summary>
        /// Read-only country list. This region has no Eliminar or Guardar method, so the business
        /// layer offers no changes to it.
        /// </summary>
        public ItemsLista ListarPaises()
        {
            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarPaises();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike every other method here, there is no try/catch, so a DatosExcepcion from
        /// ListarPaisesCITES reaches the caller unwrapped rather than as NegocioExcepcion.
        /// </summary>
        public PaisCITESLista ListarPaisesCites()
        {
            PaisCITESLista lstDatos;

            using (DatosMaestros dat = new DatosMaestros())
            {
                lstDatos = dat.ListarPaisesCITES();
            }


            return lstDatos;
        }

        #endregion

        #region Maestros - Bajas

        /// <summary>
        /// Deletes a tipo de baja after confirming, through ListarTiposBaja, that the ID exists and
        /// is Editable. The return values match the other Eliminar methods.
        /// </summary>
        public EResultados EliminarTipoBaja(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // Found and not found are decided by the sign of BuscarID's index: 0 or above
                    // means found.
                    lstMaestro = dat.ListarTiposBaja();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarTipoBaja(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the tipos de baja list as produced by the data layer.
        /// </summary>
        public ItemsLista ListarTiposBaja()
        {
            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposBaja();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a tipo de baja, with the duplicate-text check for negative IDs. The local list is
        /// named lstBajas, but the logic matches the other Guardar methods.
        /// </summary>
        public EResultados GuardarTipoBaja(Item _datos)
        {
            try
            {
                ItemsLista lstBajas;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    if (_datos.ID < 0)
                    {
                        // Only the negative-ID branch needs the existing list, to compare Texto
                        // against current entries.
                        lstBajas = dat.ListarTiposBaja();

                        if (lstBajas != null)
                        {
                            if (lstBajas.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarTipoBaja(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                // The Texto is already present, so the item is not saved and the
                                // caller receives DatoExistente.
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarTipoBaja(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Estados

        /// <summary>
        /// Deletes a tipo de estado only when it is listed and Editable; otherwise it returns
        /// NoEditable or DatoNoLocalizado without touching the data.
        /// </summary>
        public EResultados EliminarTipoEstado(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // Both the lookup and the delete below run on one DatosMaestros, which is
                    // disposed when the using block ends.
                    lstMaestro = dat.ListarTiposEstado();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarTipoEstado(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Pass-through read of the tipos de estado, wrapped only for DatosExcepcion.
        /// </summary>
        public ItemsLista ListarTiposEstado()
        {
            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposEstado();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a tipo de estado. A negative ID with an unused Texto is saved; a negative ID with
        /// a used Texto gives DatoExistente; a non-negative ID is saved unconditionally.
        /// </summary>
        public EResultados GuardarTipoEstado(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The sign of _datos.ID alone decides whether the duplicate check runs.
                    if (_datos.ID < 0)
                    {
                        lstMaestros = dat.ListarTiposEstado();

                        if (lstMaestros != null)
                        {
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarTipoEstado(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarTipoEstado(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Tipo de Incubacion

        /// <summary>
        /// Deletes a tipo de incubacion, guarded by lookup in ListarTiposIncubacion and by the
        /// item's Editable flag.
        /// </summary>
        public EResultados EliminarTipoIncubacion(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // If this list is null, the method returns DatoNoLocalizado without calling
                    // the delete.
                    lstMaestro = dat.ListarTiposIncubacion();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarTipoIncubacion(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the tipos de incubacion list unchanged.
        /// </summary>
        public ItemsLista ListarTiposIncubacion()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposIncubacion();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a tipo de incubacion, subject to the negative-ID duplicate-text rule.
        /// </summary>
        public EResultados GuardarTipoIncubacion(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    if (_datos.ID < 0)
                    {
                        // Texto is compared against the current tipos de incubacion only; matches
                        // in other master lists do not block the save.
                        lstMaestros = dat.ListarTiposIncubacion();

                        if (lstMaestros != null)
                        {
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarTipoIncubacion(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarTipoIncubacion(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Procedencias

        /// <summary>
        /// Returns procedencia types as a ProcedenciaLista rather than an ItemsLista, so BuscarID,
        /// BuscarTexto and the Editable flag are not used here.
        /// </summary>
        public ProcedenciaLista ListarTiposProcedencias()
        {
            try
            {

                ProcedenciaLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The list is captured before the using block disposes dat, so the returned
                    // object outlives the data connection scope.
                    lstDatos = dat.ListarTiposProcedencias();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a SituacionCITESLista from the data layer. As with procedencias, there is no
        /// delete or save path for it in this class.
        /// </summary>
        public SituacionCITESLista ListarTiposSituacionActual()
        {
            try
            {

                SituacionCITESLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposSituacionActual();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Tipo de Recintos

        /// <summary>
        /// Deletes a tipo de recinto. Example: if BuscarID returns -1 for _ID, the result is
        /// DatoNoLocalizado and the delete is skipped.
        /// </summary>
        public EResultados EliminarTipoRecintos(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // The Editable check depends on the item returned by ListarTiposRecintos, so
                    // that list must expose the flag for each entry.
                    lstMaestro = dat.ListarTiposRecintos();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarTipoRecintos(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the tipos de recinto and returns them as given.
        /// </summary>
        public ItemsLista ListarTiposRecintos()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposRecintos();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a tipo de recinto: duplicate-text rejection for negative IDs, and a direct save
        /// otherwise.
        /// </summary>
        public EResultados GuardarTipoRecintos(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    if (_datos.ID < 0)
                    {
                        // Loaded only when ID is negative; the list is used solely for the
                        // BuscarTexto test.
                        lstMaestros = dat.ListarTiposRecintos();

                        if (lstMaestros != null)
                        {
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarTipoRecintos(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarTipoRecintos(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

        #region Maestros - Tipo de Resultados

        /// <summary>
        /// Deletes a tipo de resultado under the same rule as the other masters: it must exist in
        /// ListarTiposResultado and be Editable.
        /// </summary>
        public EResultados EliminarTipoResultado(int _ID)
        {

            try
            {
                ItemsLista lstMaestro;
                int indice;
                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    // Any DatosExcepcion raised while listing or deleting is caught below and
                    // becomes a NegocioExcepcion named after this method.
                    lstMaestro = dat.ListarTiposResultado();


                    if (lstMaestro != null)
                    {
                        indice = lstMaestro.BuscarID(_ID);

                        if (indice >= 0)
                        {
                            // Only editable entries can be removed; others return NoEditable.
                            if (lstMaestro[indice].Editable == true)
                            {
                                dat.EliminarTipoResultado(_ID);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.NoEditable;
                            }

                        }
                        else
                        {
                            rst = EResultados.DatoNoLocalizado;
                        }
                    }
                    else
                    {
                        rst = EResultados.DatoNoLocalizado;
                    }


                }

                return rst;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the tipos de resultado list as loaded.
        /// </summary>
        public ItemsLista ListarTiposResultado()
        {

            try
            {
                ItemsLista lstDatos;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    lstDatos = dat.ListarTiposResultado();
                }


                return lstDatos;
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a tipo de resultado. Example: ID -1 with a new Texto leads to GuardarTipoResultado
        /// and Correcto; ID 5 skips the lookup entirely.
        /// </summary>
        public EResultados GuardarTipoResultado(Item _datos)
        {
            try
            {
                ItemsLista lstMaestros;

                EResultados rst;

                using (DatosMaestros dat = new DatosMaestros())
                {
                    if (_datos.ID < 0)
                    {
                        lstMaestros = dat.ListarTiposResultado();

                        if (lstMaestros != null)
                        {
                            // Any index of 0 or above means the Texto is already used, so the save
                            // is skipped.
                            if (lstMaestros.BuscarTexto(_datos.Texto) < 0)
                            {
                                dat.GuardarTipoResultado(_datos);
                                rst = EResultados.Correcto;
                            }
                            else
                            {
                                rst = EResultados.DatoExistente;
                            }
                        }
                        else
                        {
                            rst = EResultados.ErrorEnDatos;
                        }
                    }
                    else
                    {
                        dat.GuardarTipoResultado(_datos);
                        rst = EResultados.Correcto;
                    }
                }




                return rst;
            }
            catch (DatosExcepcion ex)
            {
                // This is the last wrapper in the class. Like the others, it converts only
                // DatosExcepcion and lets other exception types pass through unchanged.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AD.Clases.Access;
using System.Data.OleDb;
using System.Reflection;
using Selrilia.Clases;
using Excepciones;
using System.Data.Common;

namespace Selrilia.Datos
{
    /// <summary>
    /// dades individus
    /// </summary>
    public sealed partial class DatosIndividuos : Comun.DatosComun  
    {


        /// <summary>
        /// Recupera les malalties d'un individu donat
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        /// <returns></returns>
        private EnfermedadLista ListarEnfermedades(int _IDIndividuo)
        {
            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

            //creación de una collección de cabos de querys de tipo orden
            List<AD.Clases.OrdenQueryBase> OrdenQuery = new List<AD.Clases.OrdenQueryBase>();

            //variable que contendrá la lectura del genérico de acceso a datos
            DbDataReader DbDataReaderQuery;

            //variable que contendrá la colección de objetos de tipo EnfermedadLista
            EnfermedadLista Lista = new EnfermedadLista();

            //variable que contendrá cada elemento de la colección de enfermedades
            Enfermedad Datos = null;


            // The rows come from the view V_IndividuosEnfermedades, which supplies the Enfermedad
            // text next to IDEnfermedad.
            try
            {
                //camps q havem de consultar
               string[] Campos = {"ID", "IDIndividuo", "IDEnfermedad", "Enfermedad", "FechaInicio", "FechaFin", "Tratamiento", "Resolucion" };

                //afegim el filtre de l'individu
                FiltroQuery.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //afegim l'ordre per data (ha de sortir la ultima al primer lloc)
                OrdenQuery.Add(new OrdenQuery("Fecha", true));

                //realitzamos la consulta de selección
                DbDataReaderQuery = ConnBDD.Select("V_IndividuosEnfermedades", Util.SerializarCampos(Campos), FiltroQuery, null);

                //lectura de todos los elementos del los registros extraidos de la tabla Enfermedad
                while (DbDataReaderQuery.Read())
                {
                    //creamos un elemento de tipo enfermedad
                    Datos = new Enfermedad();

                    //id
                    Datos.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("ID"));
                    //otras cosas
                    Datos.DatosEnfermedad.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("IDEnfermedad"));
                    // Enfermedad is read with no null check. A null value makes GetString throw
                    // InvalidCastException, which surfaces as a DatosExcepcion.
                    Datos.DatosEnfermedad.Texto = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Enfermedad"));
                    // FechaInicio is required in every row for the same reason; only FechaFin,
                    // Tratamiento and Resolucion may be null.
                    Datos.FechaInicio = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("FechaInicio"));
                    // A null FechaFin leaves the property as the new Enfermedad created it.
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("FechaFin"))) Datos.FechaFin = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("FechaFin"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Tratamiento"))) Datos.Tratamiento = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Tratamiento"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Resolucion"))) Datos.Resolucion = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Resolucion"));

                        //añadimos el elemento a la colección
                        Lista.Add(Datos);
                }

                //cerramos el lector de la consulta
                DbDataReaderQuery.Close();

                // An individual with no illnesses gives an empty list, never null.
                return Lista; //retornamos con la colección
            }
            catch (ArgumentOutOfRangeException AgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + AgumentOutOfRangeExceptionRecibida.Message, AgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
            catch (DatosExcepcion DatosExcepcionRecibida)
            {
                // Only the message is carried over, with the method name prefixed, and the new
                // exception gets no inner exception. Nested calls therefore build messages like
                // "Outer:Inner:text".
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + DatosExcepcionRecibida.Message);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                // Database failures get the prefix "Error de acceso a datos en" so they can be
                // told apart from conversion failures.
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
        }

        /// <summary>
        /// Elimina els estats de l'individu que se li passa com a paràmetre
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        private void EliminarEstados(int _IDIndividuo)
        {
            //variable que contendrá la collección de cabos de query tipo Filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery;

            // Removes every state row of the individual in one delete. An individual with no
            // states deletes nothing and raises no error.
            try
            {
                //creem una nova lista de filtres
                FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

                //afegim el filtre de id de l'individu
                FiltroQuery.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //realitzem l'esborrat
                ConnBDD.Delete("IndividuosEstados", FiltroQuery);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (Exception ExceptionRecibida)
            {
                // Any other failure is also wrapped, so callers see only DatosExcepcion from this
                // method.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ExceptionRecibida.Message, ExceptionRecibida);
            }
        }
        /// <summary>
        /// Guarda los datos de un estado
        /// </summary>
        /// <param name="_IDIndividuo">Individuo al que pertenece el estado</param>
        /// <param name="_datosEstado">Conjunto de datos con los datos para guardar</param>
        public void GuardarEstado(int _IDIndividuo, EstadoIndividuo _datosEstado)
        {
            /* Hay dos formas de guardar datos: update o insert, el método utilex su querys retornará un objeto con valores
            según la acción. por este motivo se define en este método */

            //variable que contendrá la collección de cabos de Querys tipo Elemento
            List<AD.Clases.ElementoQueryBase> ElementoQuery;

            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> filtroQuery;

            // A zero or negative ID means the state is not stored yet, so it is inserted; any
            // positive ID updates the row with that ID. After an insert, the new ID is read back
            // as MAX(ID) of IndividuosEstados and written into _datosEstado. This relies on the
            // row just inserted holding the highest ID in the table.
            try
            {
                // A null state does nothing: no row is written and no exception is raised.
                if (_datosEstado != null)
                {
                    //se instancia la variable que contendrá la collección de elementos tipo Elemento
                    ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                    /*seguidamente se indican los parámetros de entrada a la función construirCabosQuery
                     *  1.- Un conjunto de datos que se enviará como parámetros y con los valores a insertar en la BDD
                    */

                    ElementoQuery.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                    // DatosEstado is read without a null check, so the state must carry a
                    // DatosEstado object.
                    ElementoQuery.Add(new ElementoQuery("IDEstado", _datosEstado.DatosEstado.ID));
                    // The same field list serves both the insert and the update, so a column added
                    // here is written on both paths.
                    ElementoQuery.Add(new ElementoQuery("Fecha", _datosEstado.Fecha));
                    // The same four fields are sent on update too, so IDIndividuo is rewritten as
                    // well. A row can therefore be moved to another individual by passing a
                    // different _IDIndividuo.
                    ElementoQuery.Add(new ElementoQuery("Texto", _datosEstado.Texto));

                    //verificamos si estamos en un alta
                    if (_datosEstado.ID <= 0)
                    {
                        //realizamos el insert
                        ConnBDD.Insert("IndividuosEstados", ElementoQuery);

                        //refrescamos la tabla para recuperar el id

                        //instanciamos la variable de elementos
                        ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                        //recuperamos el máximo id
                        ElementoQuery.Add(new ElementoQuery("MAX(ID)"));

                        //actualizamos lo campos del elemento con el nuevo id
                        _datosEstado.ID = Convert.ToInt32(ConnBDD.SelectCampo("IndividuosEstados", ElementoQuery, null));
                    }
                    else
                    {
                        //realizamos el update
                        //creamos el filtro de id
                        //instanciamos la lista de filtros
                        filtroQuery = new List<AD.Clases.FiltroQueryBase>();

                        //le añadimos el elemento filtro
                        filtroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", _datosEstado.ID)));

                        //actualizamos los datos
                        ConnBDD.Update("IndividuosEstados", ElementoQuery, filtroQuery);
                    }
                }
            }
            catch(BDExcepcion BDExcepcionRecibida)
            {
                // Database errors keep the original as inner exception. Only the three caught
                // types are wrapped; any other exception passes through unchanged.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch(ArgumentOutOfRangeException ArgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ArgumentOutOfRangeExceptionRecibida.Message, ArgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
        }

        /// <summary>
        /// Recupera los estados de un individuo dado.
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        /// <returns></returns>
        private EstadoIndividuoLista ListarEstados(int _IDIndividuo)
        {
            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

            //creación de una collección de cabos de querys de tipo orden
            List<AD.Clases.OrdenQueryBase> OrdenQuery = new List<AD.Clases.OrdenQueryBase>();

            //variable que contendrá la lectura del genérico de acceso a datos
            DbDataReader DbDataReaderQuery;

            //variable que contendrá la colección de objetos de tipo EstadoIndividuoLista
            EstadoIndividuoLista EstadoIndividuoLista = new EstadoIndividuoLista();

            //variable que contendrá cada elemento de la colección de estados
            EstadoIndividuo EstadoIndividuo = null;


            // Rows come from the view V_IndividuosEstados, which supplies the Estado text next to
            // IDEstado. They are ordered on Fecha with the flag true.
            try
            {
                //creacion de la variable que contendrá la lista de campos a consultar y la instanciamos
                string[] Campos = { "ID", "IDIndividuo", "IDEstado", "Estado", "Fecha", "Texto" };

                //afegim el filtre de l'individu
                FiltroQuery.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //afegim l'ordre per data (ha de sortir la ultima al primer lloc)
                OrdenQuery.Add(new OrdenQuery("Fecha", true));

                //realitzamos la consulta de selección
                DbDataReaderQuery = ConnBDD.Select("V_IndividuosEstados", Util.SerializarCampos(Campos), FiltroQuery, OrdenQuery);

                //lectura de todos los elementos del los registros extraidos de la tabla Estados
                while (DbDataReaderQuery.Read())
                {
                    //creamos un elemento de tipo estado
                    EstadoIndividuo = new EstadoIndividuo();

                    //id
                    EstadoIndividuo.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("ID"));
                    //otras cosas
                    EstadoIndividuo.DatosEstado.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("IDEstado"));
                    // Estado, Fecha and Texto are read without IsDBNull checks, so each must be
                    // non-null in every row. A null value throws InvalidCastException, which is
                    // wrapped below.
                    EstadoIndividuo.DatosEstado.Texto = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Estado"));
                    EstadoIndividuo.Fecha = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("Fecha"));
                    // A null Texto in the table breaks the whole listing for that individual, not
                    // just one row.
                    EstadoIndividuo.Texto = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Texto"));



                    //añadimos el elemento a la colección
                    EstadoIndividuoLista.Add(EstadoIndividuo);
                }

                //cerramos el lector de la consulta
                DbDataReaderQuery.Close();

                // An individual with no states gives an empty list, never null.
                return EstadoIndividuoLista; //retornamos con la colección
            }
            catch (ArgumentOutOfRangeException AgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + AgumentOutOfRangeExceptionRecibida.Message, AgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
            catch (DatosExcepcion DatosExcepcionRecibida)
            {
                // As elsewhere, this rewrap keeps only the message and has no inner exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + DatosExcepcionRecibida.Message);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
        }

        /// <summary>
        /// Elimina la quarantena que se li passa com a paràmetre
        /// </summary>
        /// <param name="_ID"></param>
        public void EliminarCuarentena(int _ID)
        {
            //variable que contendrá la collección de cabos de query tipo Filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery;

            // Deletes by the quarantine's own ID, not by individual. An ID that matches no row
            // deletes nothing.
            try
            {
                //creem una nova lista de filtres
                FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

                //afegim el filtre de id de la quarantena
                FiltroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));

                //realitzem l'esborrat
                ConnBDD.Delete("IndividuosCuarentenas", FiltroQuery);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (Exception ExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ExceptionRecibida.Message, ExceptionRecibida);
            }
        }

        /// <summary>
        /// Elimina les quarantenes de l'individu que se li passa com a paràmetre
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        private void EliminarCuarentenas(int _IDIndividuo)
        {
            //variable que contendrá la collección de cabos de query tipo Filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery;

            // Removes all quarantines of the individual at once; zero matching rows is not an
            // error.
            try
            {
                //creem una nova lista de filtres
                FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

                //afegim el filtre de id de l'individu
                FiltroQuery.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //realitzem l'esborrat
                ConnBDD.Delete("IndividuosCuarentenas", FiltroQuery);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (Exception ExceptionRecibida)
            {
                // Every failure leaves as DatosExcepcion with the method name in front of the
                // message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ExceptionRecibida.Message, ExceptionRecibida);
            }
        }

        /// <summary>
        /// Saves every quarantine in the list and owns no deletion: a quarantine left out of the
        /// list stays in the table. Each element with ID &lt;= 0 is inserted and gets its new ID
        /// back as MAX(ID) of IndividuosCuarentenas. Any other element updates the row with its ID.
        /// A null list does nothing. An empty list runs no query.
        /// </summary>
        private void GuardarCuarentenas(int _IDIndividuo, CuarentenaLista _listaCuarentenas)
        {
            /* Hay dos formas de guardar datos: update o insert, el método utilex su querys retornará un objeto con valores
            según la acción. por este motivo se define en este método */

            //variable que contendrá la collección de cabos de Querys tipo Elemento
            List<AD.Clases.ElementoQueryBase> ElementoQuery;

            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> filtroQuery;

            // The elements are saved one by one with no enclosing transaction. If one fails, the
            // ones before it stay written and their IDs stay updated.
            try
            {
                //nomes fem algo si la llista existeix
                if (_listaCuarentenas != null)
                {
                    //recorrem tota la llista per guardar cada element
                    foreach (Cuarentena Elemento in _listaCuarentenas)
                    {
                        //se instancia la variable que contendrá la collección de elementos tipo Elemento
                        ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                        /*seguidamente se indican los parámetros de entrada a la función construirCabosQuery
                         *  1.- Un conjunto de datos que se enviará como parámetros y con los valores a insertar en la BDD
                        */

                        ElementoQuery.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                        // FechaInicio, FechaFin and Observaciones are sent as they stand.
                        // ListarCuarentenas leaves the properties unset when the column is null,
                        // so whatever those defaults hold is what gets written back.
                        ElementoQuery.Add(new ElementoQuery("FechaInicio", Elemento.FechaInicio));
                        ElementoQuery.Add(new ElementoQuery("FechaFin", Elemento.FechaFin));
                        ElementoQuery.Add(new ElementoQuery("Observaciones", Elemento.Observaciones));
                       


                        //verificamos si estamos en un alta
                        if (Elemento.ID <= 0)
                        {
                            //realizamos el insert
                            ConnBDD.Insert("IndividuosCuarentenas", ElementoQuery);

                            //refrescamos la tabla para recuperar el id

                            //instanciamos la variable de elementos
                            ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                            //recuperamos el máximo id
                            ElementoQuery.Add(new ElementoQuery("MAX(ID)"));
                            
                            //actualizamos lo campos del elemento con el nuevo id
                            Elemento.ID = Convert.ToInt32(ConnBDD.SelectCampo("IndividuosCuarentenas", ElementoQuery, null));
                        }
                        else
                        {
                            //realizamos el update
                            //creamos el filtro de id
                            //instanciamos la lista de filtros
                            filtroQuery = new List<AD.Clases.FiltroQueryBase>();

                            //le añadimos el elemento filtro
                            filtroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", Elemento.ID)));

                            //actualizamos los datos
                            ConnBDD.Update("IndividuosCuarentenas", ElementoQuery, filtroQuery);
                        }


                    }
                    
                }
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                // Failures in one element stop the loop, and the elements saved before it stay
                // saved.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (ArgumentOutOfRangeException ArgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ArgumentOutOfRangeExceptionRecibida.Message, ArgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
        }

        /// <summary>
        /// Recupera les quarantenes d'un individu donat
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        /// <returns></returns>
        private CuarentenaLista ListarCuarentenas(int _IDIndividuo)
        {
            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

            //creación de una collección de cabos de querys de tipo orden
            List<AD.Clases.OrdenQueryBase> OrdenQuery = new List<AD.Clases.OrdenQueryBase>();

            //variable que contendrá la lectura del genérico de acceso a datos
            DbDataReader DbDataReaderQuery;

            //variable que contendrá la colección de objetos de tipo CuarentenaLista
            CuarentenaLista Lista = new CuarentenaLista();

            //variable que contendrá cada elemento de la colección de cuarentenas
            Cuarentena Datos = null;


            // Quarantines are read from the table IndividuosCuarentenas itself, not from a view,
            // because there is no looked-up text to join.
            try
            {
                //camps q havem de consultar
                string[] Campos = { "ID", "IDIndividuo", "FechaInicio", "FechaFin", "Observaciones" };

                //afegim el filtre de l'individu
                FiltroQuery.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //afegim l'ordre per data (ha de sortir la ultima al primer lloc)
                OrdenQuery.Add(new OrdenQuery("Fecha", true));

                //realitzamos la consulta de selección
                DbDataReaderQuery = ConnBDD.Select("IndividuosCuarentenas", Util.SerializarCampos(Campos), FiltroQuery, null);

                //lectura de todos los elementos del los registros extraidos de la tabla IndividuosCuarentenas
                while (DbDataReaderQuery.Read())
                {
                    //creamos un elemento de tipo Cuarentena
                    Datos = new Cuarentena();

                    //id
                    Datos.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("ID"));
                    //otras cosas
                    Datos.FechaInicio = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("FechaInicio"));
                    // Only FechaInicio is required; a null FechaFin or Observaciones leaves the
                    // property as the new Cuarentena created it.
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("FechaFin"))) Datos.FechaFin = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("FechaFin"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Observaciones"))) Datos.Observaciones = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Observaciones"));

                    //añadimos el elemento a la colección
                    Lista.Add(Datos);
                }

                //cerramos el lector de la consulta
                DbDataReaderQuery.Close();

                // An individual with no quarantines gives an empty list, never null.
                return Lista; //retornamos con la colección
            }
            catch (ArgumentOutOfRangeException AgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + AgumentOutOfRangeExceptionRecibida.Message, AgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
            catch (DatosExcepcion DatosExcepcionRecibida)
            {
                // Only the message is kept; the inner exception is not passed on.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + DatosExcepcionRecibida.Message);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
        }

        /// <summary>
        /// Elimina el destí que se li passa com a paràmetre
        /// </summary>
        /// <param name="_ID"></param>
        private void EliminarDestino(int _ID)
        {
            //variable que contendrá la collección de cabos de query tipo Filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery;

            // Deletes by the destination row ID, not by individual ID.
            try
            {
                //creem una nova lista de filtres
                FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

                //afegim el filtre de id del destí
                FiltroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));

                //realitzem l'esborrat
                ConnBDD.Delete("IndividuosDestino", FiltroQuery);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (Exception ExceptionRecibida)
            {
                // Every failure leaves as DatosExcepcion, keeping the original as inner exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ExceptionRecibida.Message, ExceptionRecibida);
            }
        }

        /// <summary>
        /// Writes the destination of an individual. ID &lt;= 0 inserts a row and sets _datos.ID
        /// from MAX(ID) of IndividuosDestino; any other ID updates that row. Unlike GuardarEstado,
        /// there is no null guard: a null _datos throws NullReferenceException. That exception is
        /// not among the caught types, so it leaves unwrapped.
        /// </summary>
        private void GuardarDestino(int _IDIndividuo, Destino _datos)
        {
            /* Hay dos formas de guardar datos: update o insert, el método utilex su querys retornará un objeto con valores
            según la acción. por este motivo se define en este método */

            //variable que contendrá la collección de cabos de Querys tipo Elemento
            List<AD.Clases.ElementoQueryBase> ElementoQuery;

            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> filtroQuery;

            // The fields listed here must match the columns read back by ObtenerDestino through
            // V_IndividuosDestino, or a saved value will not round-trip.
            try
            {
                //se instancia la variable que contendrá la collección de elementos tipo Elemento
                ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                /*seguidamente se indican los parámetros de entrada a la función construirCabosQuery
                 *  1.- Un conjunto de datos que se enviará como parámetros y con los valores a insertar en la BDD
                */

                ElementoQuery.Add(new ElementoQuery("IDIndividuo", _IDIndividuo));
                // Nombre is the one text field ObtenerDestino reads without a null check, so it
                // must never be stored as null.
                ElementoQuery.Add(new ElementoQuery("Nombre", _datos.Nombre));
                ElementoQuery.Add(new ElementoQuery("Direccion", _datos.Direccion));
                ElementoQuery.Add(new ElementoQuery("CodigoPostal", _datos.CodigoPostal));
                ElementoQuery.Add(new ElementoQuery("Ciudad", _datos.Ciudad));
                ElementoQuery.Add(new ElementoQuery("Region", _datos.Region));
                // DatosPais is dereferenced without a check, so a Destino must always carry a
                // DatosPais object, even when no country is chosen.
                ElementoQuery.Add(new ElementoQuery("IDPais", _datos.DatosPais.ID));
                ElementoQuery.Add(new ElementoQuery("FechaSalida", _datos.FechaSalida));
                ElementoQuery.Add(new ElementoQuery("Cites", _datos.Cites));
                ElementoQuery.Add(new ElementoQuery("Observaciones", _datos.Observaciones));
                ElementoQuery.Add(new ElementoQuery("DNI", _datos.DNI));
                ElementoQuery.Add(new ElementoQuery("Fax", _datos.Fax));
                ElementoQuery.Add(new ElementoQuery("email", _datos.email));
                ElementoQuery.Add(new ElementoQuery("telefono", _datos.telefono));
                ElementoQuery.Add(new ElementoQuery("NucleoZ", _datos.NucleoZ));

                //verificamos si estamos en un alta
                if (_datos.ID <= 0)
                {
                    //realizamos el insert
                    ConnBDD.Insert("IndividuosDestino", ElementoQuery);

                    //refrescamos la tabla para recuperar el id

                    //instanciamos la variable de elementos
                    ElementoQuery = new List<AD.Clases.ElementoQueryBase>();

                    //recuperamos el máximo id
                    ElementoQuery.Add(new ElementoQuery("MAX(ID)"));


                    //actualizamos lo campos del elemento con el nuevo id
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("IndividuosDestino", ElementoQuery, null));
                }
                else
                {
                    //realizamos el update
                    //creamos el filtro de id
                    //instanciamos la lista de filtros
                    filtroQuery = new List<AD.Clases.FiltroQueryBase>();

                    //le añadimos el elemento filtro
                    filtroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));

                    //actualizamos los datos
                    ConnBDD.Update("IndividuosDestino", ElementoQuery, filtroQuery);
                }
                
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                // Database errors are wrapped with the method name and keep the original as inner
                // exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (ArgumentOutOfRangeException ArgumentOutOfRangeExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ArgumentOutOfRangeExceptionRecibida.Message, ArgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
        }

        /// <summary>
        /// Recupera el destino de un individuo dado.
        /// </summary>
        /// <param name="_IDIndividuo"></param>
        /// <returns></returns>
        private Destino ObtenerDestino(int _IDIndividuo)
        {
            //creación de una collección de cabos de querys de tipo filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

            //variable que contendrá la lectura del genérico de acceso a datos
            DbDataReader DbDataReaderQuery;

            //variable que contendrá el resultado
            Destino Datos = null;


            // Returns null when the individual has no destination row. When several rows match,
            // only the first row read is used.
            try
            {
                //creacion de la variable que contendrá la lista de campos a consultar y la instanciamos
                string[] Campos = {"ID", "IDIndividuo", "Nombre", "Direccion", "CodigoPostal", "Ciudad", "Region", "IDPais",
                "Pais", "FechaSalida", "Cites", "Observaciones", "NucleoZ", "telefono", "email", "Fax", "DNI" };

                //afegim el filtre de l'individu
                FiltroQuery.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));

                //realitzamos la consulta de selección
                DbDataReaderQuery = ConnBDD.Select("V_IndividuosDestino", Util.SerializarCampos(Campos), FiltroQuery, null);

                //lectura del registro extraido de la tabla Destino
                if (DbDataReaderQuery.Read())
                {
                    //creamos un elemento de tipo destino
                    Datos = new Destino();

                    //id
                    Datos.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("ID"));
                    //otras cosas
                    Datos.Nombre = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Nombre"));
                    // Every optional column is tested with IsDBNull before reading. A null column
                    // leaves the property at the default that the new Destino gives it.
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Direccion"))) Datos.Direccion = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Direccion"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("CodigoPostal"))) Datos.CodigoPostal = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("CodigoPostal"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Ciudad"))) Datos.Ciudad = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Ciudad"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Region"))) Datos.Region = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Region"));
                    // IDPais and Pais are read together. The Pais column is taken as non-null
                    // whenever IDPais is non-null. A null IDPais leaves DatosPais as the new
                    // Destino created it.
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("IDPais")))
                    {
                        Datos.DatosPais.ID = DbDataReaderQuery.GetInt32(DbDataReaderQuery.GetOrdinal("IDPais"));
                        // If the view returns a null Pais alongside an IDPais, GetString throws
                        // InvalidCastException. That exception surfaces as a DatosExcepcion.
                        Datos.DatosPais.Texto = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Pais"));
                    }
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("FechaSalida"))) Datos.FechaSalida = DbDataReaderQuery.GetDateTime(DbDataReaderQuery.GetOrdinal("FechaSalida"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Cites"))) Datos.Cites = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Cites"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Observaciones"))) Datos.Observaciones = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Observaciones"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("NucleoZ"))) Datos.NucleoZ = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("NucleoZ"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("telefono"))) Datos.telefono = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("telefono"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("email"))) Datos.email = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("email"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("Fax"))) Datos.Fax = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("Fax"));
                    if (!DbDataReaderQuery.IsDBNull(DbDataReaderQuery.GetOrdinal("DNI"))) Datos.DNI = DbDataReaderQuery.GetString(DbDataReaderQuery.GetOrdinal("DNI"));
                }

                //cerramos el lector de la consulta
                DbDataReaderQuery.Close();

                // Null here means "no destination", not an error; callers must check for it.
                return Datos; //retornamos con los datos
            }
            catch (ArgumentOutOfRangeException AgumentOutOfRangeExceptionRecibida)
            {
                // ArgumentOutOfRangeException and InvalidCastException come from reading columns,
                // and both are wrapped the same way.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + AgumentOutOfRangeExceptionRecibida.Message, AgumentOutOfRangeExceptionRecibida);
            }
            catch (InvalidCastException InvalidCastExceptionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + InvalidCastExceptionRecibida.Message, InvalidCastExceptionRecibida);
            }
            catch (DatosExcepcion DatosExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + DatosExcepcionRecibida.Message);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion("Error de acceso a datos en " + MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
        }

        /// <summary>
        /// Elimina l'origen que se li passa com a paràmetre
        /// </summary>
        /// <param name="_ID"></param>
        private void EliminarOrigen(int _ID)
        {
            //variable que contendrá la collección de cabos de query tipo Filtro
            List<AD.Clases.FiltroQueryBase> FiltroQuery;

            // Deletes by the origin row ID in IndividuosOrigen. An ID that matches no row deletes
            // nothing.
            try
            {
                //creem una nova lista de filtres
                FiltroQuery = new List<AD.Clases.FiltroQueryBase>();

                //afegim el filtre de id
                FiltroQuery.Add(new FiltroQuery("", new ElementoQuery("ID", _ID)));

                //realitzem l'esborrat
                ConnBDD.Delete("IndividuosOrigen", FiltroQuery);
            }
            catch (BDExcepcion BDExcepcionRecibida)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + BDExcepcionRecibida.Message, BDExcepcionRecibida);
            }
            catch (Exception ExceptionRecibida)
            {
                // Every failure leaves as DatosExcepcion, keeping the original as inner exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ExceptionRecibida.Message, ExceptionRecibida);
            }
        }
    }
}

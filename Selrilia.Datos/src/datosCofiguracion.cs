/*
 * Keeps the backup reminder settings in the configCopiaSeguridad table: a number of days and the
 * time of the last backup. MostarRecordatorio reads both values and decides whether to remind,
 * GuardarFechaCopia stamps the current time, GuardarDias inserts or updates the day count, and
 * CargarDiasCopiaSeguridad reads it back. The reads use only the first row returned, and the
 * updates pass no filter, so they are not limited to a single row. Database and other exceptions
 * are rethrown as DatosExcepcion with the method name prefixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AD.Clases;
using Excepciones;
using Selrilia.Clases.Filtros;
using System.Reflection;
using Selrilia.Datos.Comun;
namespace Selrilia.Datos
{
    public class DatosCofiguracion : DatosComun
    {
        /// <summary>
        /// Returns true when a positive day count is set and either no backup is recorded or the
        /// last backup plus that many days falls before today at midnight. Because the stored time
        /// carries a time of day, with Dias 7 a backup made at 10:00 seven days ago gives today at
        /// 10:00, which is not earlier than today, so the result is false; a backup eight days ago
        /// gives true.
        /// </summary>
        public bool MostarRecordatorio()
        {
            try
            {
                DateTime? _fechaUltCopia=null;
                int? _dias=null;
                List<ElementoQueryBase> _lstSelect = new List<ElementoQueryBase>();
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("Dias"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("FechaUltCopia"));
                System.Data.Common.DbDataReader dr = ConnBDD.Select("configCopiaSeguridad", _lstSelect, null, null);
                // Only the first row is read; if the table is empty both values stay null and the
                // method returns false.
                if (dr.Read())
                {
                    if (!System.DBNull.Value.Equals(dr["FechaUltCopia"]))
                        _fechaUltCopia = Convert.ToDateTime(dr["FechaUltCopia"]);
                    if (!System.DBNull.Value.Equals(dr["dias"]))
                        _dias = Convert.ToInt32(dr["dias"]);
                }
                dr.Close();
                // A null, zero or negative day count turns the reminder off whatever the last
                // backup date is.
                if (_dias!=null && _dias>0)
                {
                    if (_fechaUltCopia == null)
                        return true;
                    if (((DateTime)_fechaUltCopia).AddDays((int)_dias) < DateTime.Today)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (BDExcepcion bdExcepcion)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdExcepcion.Message, bdExcepcion);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        public void GuardarFechaCopia()
        {

            try
            {
                List<ElementoQueryBase> _lstValores = new List<ElementoQueryBase>();
                // DateTime.Now keeps the time of day, which MostarRecordatorio's comparison
                // against today's midnight takes into account.
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("FechaUltCopia", DateTime.Now));
                // Without a filter the update is not restricted to one row, and it changes only
                // rows that already exist, as created by GuardarDias.
                ConnBDD.Update("configCopiaSeguridad", _lstValores, null);
            }
            catch (BDExcepcion bdExcepcion)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdExcepcion.Message, bdExcepcion);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }

        }

        /// <summary>
        /// Checks whether the table already has rows and updates Dias if so, otherwise inserts a
        /// row holding only Dias; a null value is stored as is, which MostarRecordatorio treats as
        /// the reminder being off.
        /// </summary>
        public void GuardarDias(int? _DIAS)
        {

            try
            {
                List<ElementoQueryBase> _lstValores = new List<ElementoQueryBase>();
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("Dias"));
                System.Data.Common.DbDataReader dr = ConnBDD.Select("configCopiaSeguridad", _lstValores, null, null);
                bool nuevoDato = true;
                if (dr.HasRows)
                    nuevoDato = false;
                
                _lstValores = new List<ElementoQueryBase>();
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("Dias",_DIAS));

                if (!nuevoDato)
                    ConnBDD.Update("configCopiaSeguridad", _lstValores, null);
                else
                    ConnBDD.Insert("configCopiaSeguridad", _lstValores);
            }
            catch (BDExcepcion bdExcepcion)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdExcepcion.Message, bdExcepcion);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }

        }

        /// <summary>
        /// Returns the day count from the first row, or null when the table is empty or the column
        /// is null.
        /// </summary>
        public int? CargarDiasCopiaSeguridad()
        {

            try
            {
                int? _DIAS= null;
                List<ElementoQueryBase> _lstValores = new List<ElementoQueryBase>();
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("Dias"));
                System.Data.Common.DbDataReader dr = ConnBDD.Select("configCopiaSeguridad", _lstValores, null, null);
                if (dr.Read())
                {
                    if (!System.DBNull.Value.Equals(dr["dias"]))
                        _DIAS = Convert.ToInt32(dr["dias"]);
                }
                dr.Close();
                return _DIAS;
            }
            catch (BDExcepcion bdExcepcion)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdExcepcion.Message, bdExcepcion);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }

        }
    }
        
}

/*
 * Reads, filters, saves and deletes contacts in the "Agenda" table through the ConnBDD connection
 * inherited from DatosComun. Listar turns a FiltroAgenda into a chain of query conditions and
 * hands it to ListarGenerico, which selects a fixed set of columns and maps each row into a
 * Contacto. Guardar chooses between update and insert by the contact's ID, and Eliminar deletes by
 * ID. Listar, ListarGenerico and Guardar catch any exception and rethrow it as a DatosExcepcion
 * whose message starts with the method name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AD.Clases;
using Excepciones;
using Selrilia.Clases.Filtros;
using System.Reflection;
using Selrilia.Clases;
using Selrilia.Datos.Comun;
namespace Selrilia.Datos
{
    public class DatosAgenda : DatosComun
    {
        /// <summary>
        /// Returns one Contacto per row that matches the given filters, in the order the reader
        /// yields them, or an empty collection when no row matches; the filter list is passed
        /// through unchanged, so an empty list selects the whole table.
        /// </summary>
        public ObservableCollection<Contacto> ListarGenerico(List<FiltroQueryBase> _filtros)
        {
            try
            {
                ObservableCollection<Contacto> lstContactosRetorno = new ObservableCollection<Contacto>();
                Contacto Contacto;
                // Every column read from the reader below must appear in this list, because
                // looking up a column the select did not return fails at read time.
                List<ElementoQueryBase> _lstSelect = new List<ElementoQueryBase>();
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("ID"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("Nombre"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("DNI"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("TELEFONO"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("FAX"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("CITES"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("DIRECCION"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("CP"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("EMAIL"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("NUCLEOZ"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("CIUDAD"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("PROVINCIA"));
                _lstSelect.Add(new AD.Clases.Access.ElementoQuery("PAIS"));
                System.Data.Common.DbDataReader dr = ConnBDD.Select("Agenda", _lstSelect, _filtros, null);
                while (dr.Read())
                {
                    Contacto = new Contacto();
                    // Each column is checked against DBNull before conversion, since
                    // Convert.ToInt64 and Convert.ToInt32 throw on DBNull; a null column simply
                    // leaves that property at the value a new Contacto already has.
                    if (!System.DBNull.Value.Equals(dr["ID"]))
                        Contacto.ID = Convert.ToInt64(dr["ID"]);
                    if (!System.DBNull.Value.Equals(dr["Nombre"]))
                        Contacto.Nombre = dr["Nombre"].ToString();
                    if (!System.DBNull.Value.Equals(dr["DNI"]))
                        Contacto.DNI = dr["DNI"].ToString();
                    if (!System.DBNull.Value.Equals(dr["TELEFONO"]))
                        Contacto.Telefono = dr["TELEFONO"].ToString();
                    if (!System.DBNull.Value.Equals(dr["FAX"]))
                        Contacto.Fax = dr["FAX"].ToString();
                    if (!System.DBNull.Value.Equals(dr["CITES"]))
                        Contacto.Cites = dr["CITES"].ToString();
                    if (!System.DBNull.Value.Equals(dr["DIRECCION"]))
                        Contacto.Direccion = dr["DIRECCION"].ToString();
                    if (!System.DBNull.Value.Equals(dr["CP"]))
                        Contacto.CP = dr["CP"].ToString();
                    if (!System.DBNull.Value.Equals(dr["EMAIL"]))
                        Contacto.Email = dr["EMAIL"].ToString();
                    if (!System.DBNull.Value.Equals(dr["NUCLEOZ"]))
                        Contacto.NucleoZoologico = dr["NUCLEOZ"].ToString();
                    if (!System.DBNull.Value.Equals(dr["CIUDAD"]))
                        Contacto.Ciudad= dr["CIUDAD"].ToString();
                    if (!System.DBNull.Value.Equals(dr["PROVINCIA"]))
                        Contacto.Provincia = dr["PROVINCIA"].ToString();
                    // PAIS holds a numeric country identifier, so it goes to IDPais rather than to
                    // a text property; a value outside Int32 range makes Convert.ToInt32 throw.
                    if (!System.DBNull.Value.Equals(dr["PAIS"]))
                        Contacto.IDPais = Convert.ToInt32(dr["PAIS"]);
                    lstContactosRetorno.Add(Contacto);
                }
                // The reader is closed once all rows are copied, so the caller gets only the
                // filled collection and never holds the reader.
                dr.Close();
                return lstContactosRetorno;
            }
            catch (BDExcepcion bdExcepcion)
            {
                // BDExcepcion is caught first and any other exception second, but both end the
                // same way; for example, a failure with message "x" surfaces as a DatosExcepcion
                // with message "ListarGenerico:x" and the original as inner exception.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + bdExcepcion.Message, bdExcepcion);
            }
            catch (Exception ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Adds one condition per enabled flag in the filter, in a fixed order, and joins them all
        /// with AND; with no flag set the list stays empty and every contact is returned. Example:
        /// PorNombre with Nombre "ana" and PorPais with Pais 3 give ("", Nombre like "%ana%") then
        /// (" AND ", PAIS = 3).
        /// </summary>
        public ObservableCollection<Contacto> Listar(FiltroAgenda _filtro)
        {
            try
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                // The first condition added gets the empty separator, and every later one is
                // prefixed with " AND ".
                string separador = string.Empty;

                if (_filtro.PorId)
                {
                    // ID and PAIS are compared by equality, while the text fields below use LIKE
                    // with the value wrapped in "%", so they match anywhere inside the column.
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("ID", _filtro.Id)));
                    separador = " AND ";
                }
                if (_filtro.PorNombre)
                {
                    // A null Nombre concatenates to "%%", which matches every non-null Nombre, so
                    // enabling the flag with no text filters out only rows where the column is
                    // null.
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("Nombre", " like ", "%" + _filtro.Nombre + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorDNI)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("DNI", " like ", "%" + _filtro.DNI + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorTelefono)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("TELEFONO", " like ", "%" + _filtro.Telefono + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorFax)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("FAX", " like ", "%" + _filtro.Fax + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorCites)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("CITES", " like ", "%" + _filtro.Cites + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorDireccion)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("DIRECCION", " like ", "%" + _filtro.Direccion + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorCP)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("CP", " like ", "%" + _filtro.CP + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorEmail)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("EMAIL", " like ", "%" + _filtro.Email + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorNucleo)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("NUCLEOZ", " like ", "%" + _filtro.Nucleo + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorCiudad)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("CIUDAD", " like ", "%" + _filtro.Ciudad + "%")));
                    separador = " AND ";
                }
                if (_filtro.PorPais)
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("PAIS", _filtro.Pais)));
                    separador = " AND ";
                }
                // The exact variants apply only when their value is non-empty, and they compare
                // the trimmed value by equality; they can be combined with the LIKE filter on the
                // same column, in which case both conditions must hold.
                if (_filtro.PorCitesExacto && !string.IsNullOrEmpty(_filtro.CitesExacto))
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("CITES",_filtro.CitesExacto.Trim())));
                    separador = " AND ";
                }
                // DNI and CITES are trimmed here as they are in Guardar, so exact lookups compare
                // values without surrounding spaces on both sides.
                if (_filtro.PorDNIExacto && !string.IsNullOrEmpty(_filtro.DniExacto))
                {
                    filtros.Add(new AD.Clases.Access.FiltroQuery(separador, new AD.Clases.Access.ElementoQuery("DNI", _filtro.DniExacto.Trim())));
                    separador = " AND ";
                }

                // An exception from ListarGenerico is already a DatosExcepcion and is wrapped
                // again here, so its message reads, for example, "Listar:ListarGenerico:x".
                return ListarGenerico(filtros);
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
        /// Writes every editable field of the contact; ID is never among the written values. An ID
        /// greater than zero updates the row with that ID, while zero or a negative ID inserts a
        /// new row, and the new row's ID is not copied back into _item.
        /// </summary>
        public void Guardar(Contacto _item)
        {

            try
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                List<ElementoQueryBase> _lstValores = new List<ElementoQueryBase>();
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("Nombre", _item.Nombre));
                // DNI is trimmed only when it has text, since Trim on null would throw; for
                // example " 123A " is stored as "123A", while null or "" is passed as is.
                if (!string.IsNullOrEmpty(_item.DNI))
                    _lstValores.Add(new AD.Clases.Access.ElementoQuery("DNI", _item.DNI.Trim()));
                else
                    _lstValores.Add(new AD.Clases.Access.ElementoQuery("DNI", _item.DNI));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("Telefono", _item.Telefono));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("FAX", _item.Fax));
                if (!string.IsNullOrEmpty(_item.Cites))
                    _lstValores.Add(new AD.Clases.Access.ElementoQuery("CITES", _item.Cites.Trim()));
                else
                    _lstValores.Add(new AD.Clases.Access.ElementoQuery("CITES", _item.Cites));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("DIRECCION", _item.Direccion));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("CP", _item.CP));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("EMAIL", _item.Email));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("NUCLEOZ", _item.NucleoZoologico));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("CIUDAD", _item.Ciudad));
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("PROVINCIA", _item.Provincia));
                // The country is stored as its numeric IDPais, matching how ListarGenerico reads
                // PAIS back.
                _lstValores.Add(new AD.Clases.Access.ElementoQuery("PAIS", _item.IDPais));
                
                if (_item.ID > 0)
                {
                    // The ID condition is the only condition, so it takes no separator.
                    filtros.Add(new AD.Clases.Access.FiltroQuery(null, new AD.Clases.Access.ElementoQuery("ID", _item.ID)));
                    ConnBDD.Update("Agenda", _lstValores, filtros);
                }
                else
                    ConnBDD.Insert("Agenda", _lstValores);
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
        /// Deletes the row whose ID equals the contact's ID; unlike the other methods there is no
        /// try/catch, so errors from ConnBDD reach the caller unwrapped.
        /// </summary>
        public void Eliminar(Contacto _item)
        {

            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            filtros.Add(new AD.Clases.Access.FiltroQuery(null, new AD.Clases.Access.ElementoQuery("ID", _item.ID)));
            ConnBDD.Delete("Agenda", filtros);

        }
    }
}

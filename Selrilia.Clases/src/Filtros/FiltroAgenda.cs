/*
 * Holds search conditions for contact records: each BuscarPor method stores one value and raises
 * its matching Por flag, and whoever reads the filter checks each flag to decide whether to use
 * the value beside it. The flags start false only through the language default, since there is no
 * constructor. Nothing clears a flag once it is set, and a repeated call replaces the earlier
 * value.
 */
using System;

namespace Selrilia.Clases.Filtros
{
    public class FiltroAgenda
    {

        /// <summary>
        /// Id stays null until BuscarPorId runs, but PorId, not the null, is the flag to test.
        /// </summary>
        public long? Id { get; private set; }
        public String Nombre { get; private set; }
        public String DNI { get; private set; }
        public String Telefono { get; private set; }
        public String Fax { get; private set; }
        public String Cites { get; private set; }
        public String Direccion { get; private set; }
        public String CP { get; private set; }
        public String Email { get; private set; }
        public String Nucleo { get; private set; }
        public String Ciudad { get; private set; }
        public String Provincia { get; private set; }
        /// <summary>
        /// Pais is a plain long, so it reads 0 when unset; only PorPais tells an unset country from
        /// a search for country 0.
        /// </summary>
        public long Pais { get; private set; }
        /// <summary>
        /// CitesExacto and DniExacto are stored apart from Cites and DNI, so one filter can carry
        /// both kinds of condition for the same field at once.
        /// </summary>
        public String CitesExacto { get; private set; }
        public String DniExacto { get; private set; }

        /// <summary>
        /// Each Por flag pairs with the value of the same name above it.
        /// </summary>
        public Boolean PorId { get; private set; }
        public Boolean PorNombre { get; private set; }
        public Boolean PorDNI { get; private set; }
        public Boolean PorTelefono { get; private set; }
        public Boolean PorFax { get; private set; }
        public Boolean PorCites { get; private set; }
        public Boolean PorDireccion { get; private set; }
        public Boolean PorCP { get; private set; }
        public Boolean PorEmail { get; private set; }
        public Boolean PorNucleo { get; private set; }
        public Boolean PorCiudad { get; private set; }
        public Boolean PorProvincia { get; private set; }
        public Boolean PorPais { get; private set; }
        public Boolean PorCitesExacto { get; private set; }
        public Boolean PorDNIExacto { get; private set; }

        /// <summary>
        /// Sets the value and its flag together; a null or empty string still raises the flag, so
        /// readers see the condition as active whatever the value holds.
        /// </summary>
        public void BuscarPorId(long _condicion)
        {
            Id = _condicion;
            PorId = true;
        }

        public void BuscarPorNombre(String _condicion)
        {
            Nombre = _condicion;
            PorNombre = true;
        }

        public void BuscarPorDNI(String _condicion)
        {
            DNI = _condicion;
            PorDNI = true;
        }

        public void BuscarPorTelefono(String _condicion)
        {
            Telefono = _condicion;
            PorTelefono = true;
        }

        public void BuscarPorFax(String _condicion)
        {
            Fax = _condicion;
            PorFax = true;
        }

        public void BuscarPorCites(String _condicion)
        {
            Cites = _condicion;
            PorCites = true;
        }

        public void BuscarPorDireccion(String _condicion)
        {
            Direccion = _condicion;
            PorDireccion = true;
        }

        public void BuscarPorCP(String _condicion)
        {
            CP = _condicion;
            PorCP = true;
        }

        public void BuscarPorEmail(String _condicion)
        {
            Email = _condicion;
            PorEmail = true;
        }

        public void BuscarPorNucleo(String _condicion)
        {
            Nucleo = _condicion;
            PorNucleo = true;
        }

        public void BuscarPorCiudad(String _condicion)
        {
            Ciudad = _condicion;
            PorCiudad = true;
        }

        public void BuscarPorProvincia(String _condicion)
        {
            Provincia = _condicion;
            PorProvincia = true;
        }

        public void BuscarPorPais(long _condicion)
        {
            Pais = _condicion;
            PorPais = true;
        }

        /// <summary>
        /// The flag is raised before the value is stored, unlike the other methods; both are plain
        /// assignments, so the end state is the same.
        /// </summary>
        public void BuscarPorCitesExacto(String _condicion)
        {
            PorCitesExacto = true;
            CitesExacto = _condicion;
        }

        public void BuscarPorDNIExacto(String _condicion)
        {
            PorDNIExacto = true;
            DniExacto = _condicion;
        }
    }
}

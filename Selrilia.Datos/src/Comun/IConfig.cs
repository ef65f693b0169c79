/*
 * Holds the appSettings key names the data layer reads, and builds an InfoPeticion that describes
 * the local machine by its host name and a DNS address.
 */
using System;
using System.Net;

namespace Selrilia.Datos.Comun
{
    // Configuracion
    public class IConfig
    {
        /// <summary>
        /// These are key names looked up in appSettings, not the values; DatosComun reads the
        /// provider, the connection string and the ciphered key through them.
        /// </summary>
        internal const String PROVEEDOR             = "ADONET";
        internal const String CADENA_CONEXION       = "CADENA_CONEXION";
        internal const String CLAVE_BDD             = "CLAVE_BD";

        internal static InfoPeticion ObtenerInfoCliente()
        {

            // Takes the first address DNS returns for the local host name; the resolver decides
            // the order, and with it whether that address is IPv4 or IPv6. An empty result throws.
            return new InfoPeticion(Dns.GetHostName(), Dns.GetHostAddresses(Dns.GetHostName())[0].ToString());
        }
    }

    public class InfoPeticion
    {
        private string strCliente;
        private string strIPCliente;

        public InfoPeticion()
        {
        }

        public InfoPeticion(String _strCliente, String _strIPCliente)
        {
            strCliente = _strCliente;
            strIPCliente = _strIPCliente;
        }

        public String Cliente
        {
            get
            {
                return strCliente;
            }
            set
            {
                strCliente = value;
            }
        }
        public String IPCliente
        {
            get
            {
                return strIPCliente;
            }
            set
            {
                strIPCliente = value;
            }
        }
    }
}

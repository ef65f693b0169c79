using System;
using System.Configuration;
using AD;
using Excepciones;

namespace Dalvavio.BDD.ActualizadorMDB
{
	/// <summary>
    /// Clase que realiza el enlace con la capa de Acceso a Datos
    /// </summary>
    public class LinkAD : IDisposable
    {
        //Atributos

        /// <summary>Objeto que almacena datos del enlace con BDD</summary>
        public EnlaceBDD ConnBDD { get; set; }

#region Constructores

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public LinkAD(string _cadenaConexion)
        {
            // The instance is only usable if this succeeds; a configuration or database error
            // escapes the constructor as DatosExcepcion.
            this.ConectarBD(_cadenaConexion);
        }

#endregion

#region Métodos

        /// <summary>
        /// Conecta el enlace con la Base de datos
        /// </summary>
        public void ConectarBD(string _cadenaConexion)
        {
            //almacenará el tipo de conector ADO.NET
            string strADONET = null;
            //almacenará la cadena de conexión
            string strCadenaConexion = null;

            // Only ConfigurationException and BDExcepcion are translated; a missing ADONET key
            // raises NullReferenceException on ToString, which passes through untranslated.
            try
            {
                //obtiene la cadena de conexion
                strADONET = ConfigurationManager.AppSettings["ADONET"].ToString();
                strCadenaConexion = _cadenaConexion;

                //obtiene el enlace con BDD
                if (this.ConnBDD == null)
                {
                    // The link is built once and reused, so a repeated call with a different
                    // connection string keeps the first one.
                    this.ConnBDD = new EnlaceBDD(strADONET, strCadenaConexion, EnlaceBDD.TipoBD.ACCESS);
                }

                //comprobamos el estado de BDD
                if (this.ConnBDD.Estado == System.Data.ConnectionState.Closed)
                {
                    //conectamos con BDD
                    this.ConnBDD.Conectar();
                }
            }
            //si se produce una excepción de configuración
            catch (ConfigurationException confException)
            {
                //reemitimos la misma excepción
                throw new DatosExcepcion("ConectarBD():" + confException.Message);
            }
            //si se produce una excepcion de base de datos
            catch (BDExcepcion bdExcepcion)
            {
                //reemitimos la misma excepción
                throw new DatosExcepcion("ConectarBD():" + bdExcepcion.Message);
            }
        }

#endregion

#region Miembros de IDisposable

        /// <summary>
        /// Método que destruye los objetos del enlace
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Método que Desconecta el enlace de la Base de datos
        /// </summary>
        public void DesconectarBD()
        {
            //desechamos la instancia de EnlaceBDD
            if (this.ConnBDD != null)
            {
                // Dispose above does nothing; this is the method that releases the link, and
                // ConnBDD is left non-null afterwards.
                this.ConnBDD.Dispose();
            }
        }

#endregion
    }
}

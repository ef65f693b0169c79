using System;
using Selrilia.Clases.Util.Seguridad.Rijndael;

namespace Selrilia.Clases
{
    /// <summary>
    /// Clase UsuarioActivo
    /// </summary>
    [Serializable]
    public static class UsuarioActivo
    {
        /// <summary>
        /// Propiedad ID
        /// </summary>
        public static Int32 ID { get; set; }

        /// <summary>
        /// Propiedad Login
        /// </summary>
        public static String Login { get; set; }

        /// <summary>
        /// Propiedad Clave
        /// </summary>
        public static String Clave { get; set; }

        /// <summary>
        /// Propiedad Clave
        /// </summary>
        public static String ClaveDescifrada { get { return Rijndael.Descifrar(Clave, "USUARIOS"); } }

        /// <summary>
        /// Propiedad Nombre
        /// </summary>
        public static String Nombre { get; set; }

        /// <summary>
        /// Propiedad Apellido1
        /// </summary>
        public static String Apellido1 { get; set; }

        /// <summary>
        /// Propiedad Apellido2
        /// </summary>
        public static String Apellido2 { get; set; }

        /// <summary>
        /// Propiedad NombreCompleto
        /// </summary>
        public static String NombreCompleto { get { return (String.IsNullOrEmpty(Nombre) ? String.Empty : Nombre) + (String.IsNullOrEmpty(Apellido1) ? String.Empty : " " + Apellido1) + (String.IsNullOrEmpty(Apellido2) ? String.Empty : " " + Apellido2); } }

        /// <summary>
        /// Propiedad Identificacion
        /// </summary>
        public static String Identificacion { get; set; }

        /// <summary>
        /// Propiedad Direccion
        /// </summary>
        public static String Direccion { get; set; }

        /// <summary>
        /// Propiedad Poblacion
        /// </summary>
        public static String Poblacion { get; set; }

        /// <summary>
        /// Propiedad Provincia
        /// </summary>
        public static String Provincia { get; set; }

        /// <summary>
        /// Propiedad CodigoPostal
        /// </summary>
        public static String CodigoPostal { get; set; }

        /// <summary>
        /// Propiedad Pais
        /// </summary>
        public static String Pais { get; set; }

        /// <summary>
        /// Propiedad Telefono
        /// </summary>
        public static String Telefono { get; set; }

        /// <summary>
        /// Propiedad Fax
        /// </summary>
        public static String Fax { get; set; }

        /// <summary>
        /// Propiedad Email
        /// </summary>
        public static String Email { get; set; }


        /// <summary>
        /// Propiedad Cites usuario.
        /// </summary>
        public static String Cites { get; set; }

        /// <summary>
        /// Nucleo zoologico.
        /// </summary>
        public static String NucleoZoologico { get; set; }

        /// <summary>
        /// Propiedad Administrador.
        /// </summary>
        public static bool EsAdministrador { get; set; }

        /// <summary>
        /// Listado de colecciones.
        /// </summary>
        public static ColeccionLista ListaColecciones { get; set; }

        /// <summary>
        /// Identificador de la colección activa.
        /// </summary>
        public static Int32? IDColeccionActiva { get; set; }
    }
}

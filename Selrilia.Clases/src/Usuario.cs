/*
 * Holds a user's login, stored password, personal and contact details, administrator flag and list
 * of collections. ClaveDescifrada recovers the password through Rijndael on every read, and
 * NombreCompleto joins the name parts. ConvertirEnActivo copies this user onto UsuarioActivo and
 * picks the first collection as the active one.
 */
using System;
using Selrilia.Clases.Util.Seguridad.Rijndael;

namespace Selrilia.Clases
{
    [Serializable]
    public class Usuario
    {
        public int ID
        { 
            get; set; 
        }

        public string Login
        {
            get; set;
        }
        public string Clave
        {
            get; set;
        }
        /// <summary>
        /// Computed on each read by passing Clave and a fixed string to Rijndael.Descifrar. Nothing
        /// readable is stored on the object, and every read decrypts again.
        /// </summary>
        public string ClaveDescifrada
        {
            get { return Rijndael.Descifrar(Clave, "USUARIOS"); }
        }
        public string Nombre
        {
            get; set;
        }
        public string Apellido1
        {
            get; set;
        }
        public string Apellido2
        {
            get; set;
        }
        /// <summary>
        /// Skips any null or empty part and puts a single space before each surname that is
        /// present. For example, Nombre "N", an empty Apellido1 and Apellido2 "X" give "N X". With
        /// no Nombre, the result starts with a space.
        /// </summary>
        public string NombreCompleto
        {
            get
            {
                string strNombre = string.Concat(
                    string.IsNullOrEmpty(Nombre) ? string.Empty : Nombre,
                    string.IsNullOrEmpty(Apellido1) ? string.Empty : " " + Apellido1,
                    string.IsNullOrEmpty(Apellido2) ? string.Empty : " " + Apellido2
                );
                return strNombre;
            }
        }
        public string Identificacion
        {
            get; set;
        }
        public string Direccion
        {
            get; set;
        }
        public string Poblacion
        {
            get; set;
        }
        public string Provincia
        {
            get; set;
        }
        public string CodigoPostal
        {
            get; set;
        }
        public string Pais
        {
            get; set;
        }
        public string Telefono
        {
            get; set;
        }
        public string Fax
        {
            get; set;
        }
        public string Email
        {
            get; set;
        }
        public string Cites
        {
            get; set;
        }
        public string NucleoZoologico
        {
            get; set;
        }
        public bool EsAdministrador
        {
            get; set;
        }
        public ColeccionLista ListaColecciones
        {
            get; set;
        }

        /// <summary>
        /// ListaColecciones starts as an empty list, so it is not null unless a caller sets it to
        /// null.
        /// </summary>
        public Usuario()
        {
            ID = -1;
            EsAdministrador = false;
            ListaColecciones = new ColeccionLista();
        }

        /// <summary>
        /// Assigns each field, including Clave as stored and the same ListaColecciones object, onto
        /// UsuarioActivo.
        /// </summary>
        public void ConvertirEnActivo()
        {
            UsuarioActivo.ID = this.ID;
            UsuarioActivo.Login = this.Login;
            UsuarioActivo.Clave = this.Clave;
            UsuarioActivo.Nombre = this.Nombre;
            UsuarioActivo.Apellido1 = this.Apellido1;
            UsuarioActivo.Apellido2 = this.Apellido2;
            UsuarioActivo.Identificacion = this.Identificacion;
            UsuarioActivo.Direccion = this.Direccion;
            UsuarioActivo.Poblacion = this.Poblacion;
            UsuarioActivo.Provincia = this.Provincia;
            UsuarioActivo.CodigoPostal = this.CodigoPostal;
            UsuarioActivo.Pais = this.Pais;
            UsuarioActivo.Telefono = this.Telefono;
            UsuarioActivo.Fax = this.Fax;
            UsuarioActivo.Email = this.Email;
            UsuarioActivo.Cites = this.Cites;
            UsuarioActivo.NucleoZoologico = this.NucleoZoologico;
            UsuarioActivo.EsAdministrador = this.EsAdministrador;
            UsuarioActivo.ListaColecciones = this.ListaColecciones;
            // The active collection is set only when the list is present and has at least one
            // item, and then it is always the first one. When the list is null or empty,
            // IDColeccionActiva keeps whatever value it already had.
            if (UsuarioActivo.ListaColecciones != null && UsuarioActivo.ListaColecciones.Count > 0)
            {
                UsuarioActivo.IDColeccionActiva = UsuarioActivo.ListaColecciones[0].ID;
            }
        }
    }
}

/*
 * Holds one collection record as plain serializable data: a numeric ID, a name and the authority's
 * contact details, each kept as a freely settable text field.
 */
using System;
using System.Xml.Serialization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class Coleccion
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string AutoridadNombre { get; set; }
        public string AutoridadDireccion { get; set; }
        public string AutoridadPoblacion { get; set; }
        public string AutoridadProvincia { get; set; }
        public string AutoridadPais { get; set; }
        public string AutoridadCodigoPostal { get; set; }
        public string AutoridadTelefono { get; set; }
        public string AutoridadFax { get; set; }
        public string AutoridadEmail { get; set; }
        public string AutoridadContacto { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Coleccion()
        {
            // ID starts at -1 instead of the int default 0, so BuscarID(-1) on a ColeccionLista
            // finds the first record whose ID was never assigned.
            ID = -1;
        }
    }
}

/*
 * Holds an origin record (name, address, contacts, country, entry date and notes) that Huevo links
 * through DatosOrigen.
 */
using System;

namespace Selrilia.Clases
{
    public class Origen
    {
        public int ID { get; set; }
        public String Nombre {get;set;}
        public String Direccion {get;set;}
        public String CodigoPostal {get;set;}
        public String Ciudad {get;set;}
        public String Region {get;set;}
        public Item DatosPais {get;set;}
        public DateTime? FechaEntrada { get; set; }
        public String Cites {get;set;}
        public String Observaciones { get; set; }
        public String DNI { get; set; }
        public String Fax { get; set; }
        public String email { get; set; }
        public String telefono { get; set; }

        public String NucleoZ { get; set; }

        /// <summary>
        /// ID starts at -1 and DatosPais is built up front, so country members can be read without
        /// a null check; FechaEntrada stays null until set.
        /// </summary>
        public Origen()
        {
            ID = -1;
            DatosPais = new Item();
            FechaEntrada = null;
        }
    }
}

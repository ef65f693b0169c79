using System;
using System.Collections.Generic;
using Selrilia.Clases;

namespace Selrilia.Clases_Auxiliares
{
    /// <summary>
    /// How formPuesta generates the eggs of a clutch; filled in by fechasPuesta.
    /// </summary>
    public class clsCofigPuesta
    {
        /// <summary>
        /// 0 not chosen; 1 incubated the day each egg is laid; 2 all incubated on fechaIncubacion;
        /// 3 each egg reviewed in formHuevo.
        /// </summary>
        public int modoPuesta { get; set; }

        /// <summary>
        /// The laying date of each egg, one egg per date.
        /// </summary>
        public List<DateTime> fecha { get; set; }

        public DateTime? fechaIncubacion { get; set; }
        public Procedencia TipoOrigen { get; set; }
        public Item TipoIncubacion { get; set; }
        public Individuo nodriza { get; set; }
        public Incubadora incubadora { get; set; }

        public clsCofigPuesta()
        {
            fecha = new List<DateTime>();
        }
    }
}

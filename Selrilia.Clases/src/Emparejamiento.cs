/*
 * Records one pairing with a partner, held as an Item, over a date range, with notes. A new
 * instance has ID -1 and a blank Item.
 */
using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class Emparejamiento
    {
        public Int32 ID
        {
            get;
            set;
        }
        public Item DatosPareja
        {
            get;
            set;
        }
        /// <summary>
        /// Gives the partner's Texto for display, or null when DatosPareja is null; with the
        /// constructor's blank Item it gives that item's Texto until a partner is set.
        /// </summary>
        public String Pareja
        {
            get
            {
                if (DatosPareja == null)
                {
                    return null;
                }
                else
                {
                    return DatosPareja.Texto;
                }
            }
        }
        public DateTime FechaInicio
        {
            get;
            set;
        }
        public DateTime? FechaFin
        {
            get;
            set;
        }
        public String Observaciones
        {
            get;
            set;
        }

        public Emparejamiento()
        {
            ID = -1;
            DatosPareja = new Item();
        }
    }
}

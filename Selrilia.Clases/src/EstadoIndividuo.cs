/*
 * Records one dated state entry, with the state held as an Item plus free text. A new instance has
 * ID -1 and a blank Item.
 */
using System;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class EstadoIndividuo
    {
        public Int32 ID
        {
            get;
            set;
        }

        public Item DatosEstado
        {
            get;
            set;
        }

        public DateTime Fecha
        {
            get;
            set;
        }

        public String Texto
        {
            get;
            set;
        }

        public EstadoIndividuo()
        {
            ID = -1;
            DatosEstado = new Item();
        }
    }
}

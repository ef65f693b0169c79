/*
 * Holds one quarantine period: a start date, an optional end date and notes. A new instance has ID
 * -1 until a real ID is assigned.
 */
using System;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class Cuarentena
    {
        public Int32 ID
        {
            get;
            set;
        }
        public DateTime FechaInicio
        {
            get;
            set;
        }
        /// <summary>
        /// A null FechaFin means no end date has been recorded yet.
        /// </summary>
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

        public Cuarentena()
        {
            ID = -1;
        }
    }
}

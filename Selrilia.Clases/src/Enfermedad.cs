/*
 * Records one illness: the disease as an Item, start and optional end dates, and treatment and
 * outcome text. The constructor sets ID -1 and puts a blank Item in DatosEnfermedad.
 */
using System;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class Enfermedad
    {
        public Int32 ID
        {
            get;
            set;
        }

        public Item DatosEnfermedad
        {
            get;
            set;
        }
        /// <summary>
        /// Reads DatosEnfermedad.Texto and gives null only when DatosEnfermedad itself is null. A
        /// freshly built instance therefore shows the blank Item's Texto rather than null.
        /// </summary>
        public String NombreEnfermedad
        {
            get
            {
                if (DatosEnfermedad == null)
                {
                    return null;
                }
                else
                {
                    return DatosEnfermedad.Texto;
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
        public String Tratamiento
        {
            get;
            set;
        }
        public String Resolucion
        {
            get;
            set;
        }

        public Enfermedad()
        {
            ID = -1;
            DatosEnfermedad = new Item();
        }

    }
}

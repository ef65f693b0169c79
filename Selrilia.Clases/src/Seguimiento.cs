/*
 * Holds one dated follow-up note. The parameterless constructor stamps the current local time and
 * sets ID -1. The two-argument one also uses ID -1, while the three-argument one takes the given
 * ID.
 */
using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class Seguimiento
    {
        public Int32 ID
        {
            get;
            set;
        }
        public DateTime Fecha
        {
            get;
            set;
        }
        public String Datos
        {
            get;
            set;
        }

        public Seguimiento()
        {
            ID = -1;
            // DateTime.Now gives local time at creation, so a new entry defaults to now; Datos
            // stays null until set.
            Fecha = DateTime.Now;
        }

        public Seguimiento(DateTime _fecha, String _datos)
        {
            ID = -1;
            Fecha = _fecha;
            Datos = _datos;
        }

        public Seguimiento(int _ID, DateTime _fecha, String _datos)
        {
            ID = _ID;
            Fecha = _fecha;
            Datos = _datos;
        }

    }
}

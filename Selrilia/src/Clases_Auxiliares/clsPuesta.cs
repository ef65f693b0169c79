/*
 * Holds a laying date, free-text observations and a list of clsHuevo items, which starts out
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Selrilia.Clases_Auxiliares
{
    public class clsPuesta
    {
        public DateTime fecha { get; set; }
        public string Observaciones { get; set; }
        public List<clsHuevo> listaHuevos = new List<clsHuevo>();
    }
}

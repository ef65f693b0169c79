/*
 * A plain holder that pairs an Especie with the father's and mother's ring strings, with no
 * behavior.
 */
using Selrilia.Clases;

namespace Selrilia.Clases_Auxiliares
{
    public class clsHuevo
    {
        public string AnillaPadre { get; set; }

        public string AnillaMadre { get; set; }

        public Especie Especie { get; set; }

        public clsHuevo()
        {
        }
    }
}

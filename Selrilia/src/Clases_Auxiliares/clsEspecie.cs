/*
 * Extends Especie with one extra long property and an empty constructor.
 */
using Selrilia.Clases;

namespace Selrilia.Clases_Auxiliares
{
    public class clsEspecie : Especie
    {
        public long eee { get; set; }

        public clsEspecie()
        {
        }
    }
}

/*
 * A plain data holder with a description, a long Id and a code.
 */
namespace Selrilia.Clases_Auxiliares
{
    public class clsIncubadora
    {
        public string Descripcion { get; set; }

        public long Id { get; set; }

        public string Codigo { get; set; }
    }
}

/*
 * Declares an internal class named Negocio that has no members.
 */
namespace Selrilia.Clases_Auxiliares
{
    class Negocio
    {
    }
}

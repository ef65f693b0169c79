/*
 * Declares an internal interface with one parameterless void method, Imprimir.
 */
namespace Selrilia.Interface
{
    interface itfImprimible
    {
        void Imprimir();
    }
}

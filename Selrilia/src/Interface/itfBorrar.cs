/*
 * Declares an internal interface with one parameterless void method, Borrar.
 */
namespace Selrilia.Interface
{
    interface itfBorrar
    {
        void Borrar();
    }
}

/*
 * Declares an internal interface with one parameterless void method, Editar.
 */
namespace Selrilia.Interface
{
    interface itfEdit
    {
        void Editar();
    }
}

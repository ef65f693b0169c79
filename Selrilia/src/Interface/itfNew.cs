/*
 * Declares an internal interface with one parameterless void method, Nuevo.
 */
namespace Selrilia.Interface
{
    interface itfNew
    {
        void Nuevo();
    }
}

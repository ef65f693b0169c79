/*
 * Read-only internal contract that exposes one ordering string for a query.
 */
using AD.Clases.Comun;

namespace AD.Clases.Comunicacion
{
   internal interface IOrdenQuery
   {
      string Orden { get; }

   }
}

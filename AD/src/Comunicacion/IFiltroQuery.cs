/*
 * Read-only internal contract that exposes one filter string for a query.
 */
using AD.Clases.Comun;

namespace AD.Clases.Comunicacion
{
   internal interface IFiltroQuery
   {
      string Filtro { get; }

   }
}

/*
 * Read-only contract giving one element's select, update, where and between text plus its insert
 * data.
 */
using AD.Clases.Comun;

namespace AD.Clases.Comunicacion
{
   internal interface IElementoQuery
   {
      string Select { get; }

      DatosInsert Insert { get; }

      string Update { get; }

      string Where { get; }

      string Between { get; }

      bool   EsBetween { get; }

   }
}

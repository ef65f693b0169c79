using System;
using Mono.Data.Sqlite;

namespace Selrilia.Datos.Comun
{
    /// <summary>
    /// Función StrComp de Access dada a SQLite (la usa el filtro de login de DatosUsuarios):
    /// compara dos textos en modo binario y devuelve -1, 0 o 1; Null si alguno es Null.
    /// </summary>
    [SqliteFunction(Name = "StrComp", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class StrComp : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
                return DBNull.Value;

            return Math.Sign(string.CompareOrdinal(Convert.ToString(args[0]), Convert.ToString(args[1])));
        }
    }
}

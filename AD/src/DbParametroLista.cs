using System;
using System.Collections.Generic;

namespace AD.Clases
{
    /// <summary>
    /// Lista de parámetros de una sentencia.
    /// </summary>
    public class DbParametroLista : List<DbParametro>
    {
        /// <summary>
        /// Parámetro con el nombre indicado, o null si no está en la lista.
        /// </summary>
        public DbParametro this[string _nombre]
        {
            get { return Find(p => string.Equals(p.ParameterName, _nombre, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}

using System.Collections.Generic;
using AD.Clases.Comunicacion;

namespace AD.Clases
{
    /// <summary>
    /// Filtros de consultas (WHERE).
    /// Proporciona la funcionalidad general de los filtros (básicamente un elemento tipo FiltroQueryBase).
    /// </summary>
    public abstract class FiltroQueryBase : IFiltroQuery
    {
        #region CONSTRUCTOR

            /// <summary>
            /// Constructor.
            /// </summary>
            protected FiltroQueryBase()
            {
                // Derived constructors overwrite both flags from their element after this runs;
                // starting them false keeps a filter that sets neither a plain WHERE condition.
                this.EsBetween = false;
                this.EsConsultaIn = false;
            }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Operador del filtro: AND, OR, ...
        /// </summary>
            protected string Operador = null;

        /// <summary>
        /// Filtro para la cadena SQL.
        /// </summary>
            public abstract string Filtro { get; }

        /// <summary>
        /// Parámetros
        /// </summary>
            public DbParametro Parametro { get; protected set; }

            /// <summary>
            /// Upper bound of a range; only filled when EsBetween is true, otherwise left null.
            /// </summary>
            public DbParametro ParametroFin { get; protected set; }

            /// <summary>
            /// Value list for an IN query; only filled when EsConsultaIn is true, otherwise null.
            /// </summary>
            internal List<DbParametro> ParametrosIn { get; set; }

        /// <summary>
        /// Si el filtro es Between. Por defecto false.
        /// </summary>
            public bool EsBetween { get; protected set; }

        /// <summary>
        /// Si la consulta es tipo !Select campo IN ...
        /// </summary>
            public bool EsConsultaIn { get; protected set; }

        #endregion
    }
}

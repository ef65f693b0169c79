using AD.Clases.Comunicacion;

namespace AD.Clases
{
    /// <summary>
    /// Base de datos usado para el order by de una consulta.
    /// </summary>
    public abstract class OrdenQueryBase : IOrdenQuery
    {
        #region CLASES

        /// <summary>
        /// Constantes con las operaciones.
        /// </summary>
        public class ECaracter
        {
            /// <summary>
            /// The constants are static, so no instance is needed to read them; their leading and
            /// trailing spaces let them be appended straight after a field name with no extra
            /// separator.
            /// </summary>
            public ECaracter()
            { }

            /// <summary>
            /// Cadena AS.
            /// </summary>
            public static string AS = " AS ";

            /// <summary>
            /// Cadena ASC.
            /// </summary>
            public static string ASC = " ASC ";

            /// <summary>
            /// Cadena DESC.
            /// </summary>
            public static string DESC = " DESC ";
        }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Nombre del campo con el que se ordena.
        /// </summary>
            protected string Nombre = null;

        /// <summary>
        /// Indica sí el orden es ascendente.
        /// </summary>
            protected bool EsAsc = false;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor.
        /// </summary>
            protected OrdenQueryBase()
            { }

        #endregion

        #region FUNCIONES PÚBLICAS

        /// <summary>
        /// Obtiene la cadena para el order by: campo ASC / DESC
        /// </summary>
            public abstract string Orden { get; }

        #endregion
    }
}

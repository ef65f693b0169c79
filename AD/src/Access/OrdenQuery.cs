using Excepciones;

namespace AD.Clases.Access
{
    /// <summary>
    /// Operación de OrderBy de una consulta.
    /// </summary>
    public sealed class OrdenQuery : OrdenQueryBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor.
        /// </summary>
            public OrdenQuery(string _nombre, bool _esAsc)
            {
                // A null or empty name is rejected so Orden never returns just a direction with no
                // field.
                if (string.IsNullOrEmpty(_nombre)) throw new ElementosExcepcion("El Nombre del elemento en OrdenQuery está a NULL o vacío.");

                base.Nombre = _nombre;
                base.EsAsc = _esAsc;
            }

        #endregion

        #region FUNCIONES PRIVADAS

        /// <summary>
        /// Devuelve el orden de selección esAsc ? ECaracter.ASC : ECaracter.DESC.
        /// </summary>
        /// <param name="_esAsc">Si es true esAsc = ECaracter.ASC sino esAsc = ECaracter.DESC.</param>
        /// <returns>ASC sÍ es true y DESC sí es false.</returns>
            private string OrdenCadena(bool _esAsc)
            {
                return _esAsc ? ECaracter.ASC : ECaracter.DESC;
            }
        
        #endregion

        #region FUNCIONES PÚBLICAS

        /// <summary>
        /// Obtiene la cadena para el order by: campo ASC / DESC
        /// </summary>
        public override string Orden
        {
            // Nombre "fecha" with EsAsc false gives "fecha DESC ", trailing space included from
            // the constant.
            get { return base.Nombre + this.OrdenCadena(base.EsAsc); }
        }

        #endregion
    }
}

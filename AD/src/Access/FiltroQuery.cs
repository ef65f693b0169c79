using AD.Clases.Comunicacion;
using Excepciones;

namespace AD.Clases.Access
{
    /// <summary>
    /// Filtro para las consultas.
    /// </summary>
    public sealed class FiltroQuery : FiltroQueryBase
    {
        /// <summary>
        /// Textos para una consulta en Access.
        /// </summary>
        private ElementoQuery elemento = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_operador">Operador (AND, OR, ...).</param>
        /// <param name="_elemento">Elemento de filtrado.</param>
        public FiltroQuery(string _operador, ElementoQuery _elemento)
        {
            // Every property below is copied from the element, so a null element is rejected
            // before any state is set.
            if (_elemento == null) throw new ElementosExcepcion("El elemento es null (FiltroQuery).");

            base.Operador = _operador;
            this.elemento = _elemento;
            base.Parametro = this.elemento.Parametro;
            base.EsBetween = this.elemento.EsBetween;

            // The range and IN parameters are copied only when their flag is set, so otherwise
            // they stay null.
            if (base.EsBetween) base.ParametroFin = this.elemento.ParametroFin;

            base.EsConsultaIn = this.elemento.EsConsultaIn;

            if (base.EsConsultaIn) base.ParametrosIn = this.elemento.ParametrosIn;
        }

        /// <summary>
        /// Filtro para la cadena SQL.
        /// </summary>
        public override string Filtro
        {
            get
            {
                string valor = string.Empty;

                // Null or empty operator gives only a leading space, so the first filter carries
                // no connector; "AND" gives " AND ".
                valor = string.IsNullOrEmpty(base.Operador) ? 
                        " " : " " + base.Operador + " ";

                // A range filter emits the element's Between text instead of its Where text, never
                // both.
                valor += this.elemento.EsBetween ? 
                         this.elemento.Between : 
                         this.elemento.Where;

                return valor;
            }
        }
    }
}

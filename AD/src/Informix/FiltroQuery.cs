/*
 * Wraps one query element as a filter term: the constructor copies its parameters, and Filtro
 * renders its condition behind an optional operator.
 */
namespace AD.Clases.Informix
{
	public sealed class FiltroQuery : FiltroQueryBase
	{
		private ElementoQuery elemento = null;
		
		public FiltroQuery(string _operador, ElementoQuery _elemento)
		{
			if (_elemento == null) throw new Excepciones.ElementosExcepcion("El elemento es null (FiltroQuery).");

			Operador = _operador;
			elemento = _elemento;

			Parametro = elemento.Parametro;
			EsBetween = elemento.EsBetween;
			if (EsBetween) ParametroFin = elemento.ParametroFin;
		}
		
		public override string Filtro
		{
			get
			{
				string str = string.Empty;
				// Operador "AND" yields " AND "; null or empty yields one space.
				str = (string.IsNullOrEmpty(Operador) ? " " : " " + Operador + " ");
				str += ( elemento.EsBetween ? elemento.Between : elemento.Where );
				return str;
			}
		}
	}
}

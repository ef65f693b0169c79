/*
 * Wraps an ElementoQuery as one filter fragment, copying its parameter, BETWEEN and IN data at
 * construction and rendering it after an optional operator.
 */
using AD.Clases.SQLServer;

namespace AD.Clases.SQLServer
{
	public sealed class FiltroQuery : FiltroQueryBase
	{
		private ElementoQuery elemento = null;

		public FiltroQuery(string _operador, ElementoQuery _elemento)
		{
			if (_elemento == null)
				throw new Excepciones.ElementosExcepcion("El elemento es null (FiltroQuery).");

			Operador = _operador;
			elemento = _elemento;

			Parametro = elemento.Parametro;
			EsBetween = elemento.EsBetween;

			if (EsBetween)
				ParametroFin = elemento.ParametroFin;

			EsConsultaIn = elemento.EsConsultaIn;

			if (EsConsultaIn)
				ParametrosIn = elemento.ParametrosIn;
		}

		public override string Filtro
		{
			get
			{
				string retorno = string.Empty;

				// A null or empty operator yields one space, while "AND" yields " AND ", so the
				// fragment always starts with whitespace before the element text.
				retorno = string.IsNullOrEmpty(Operador) ? " " : " " + Operador + " ";
				retorno += elemento.EsBetween ? elemento.Between : elemento.Where;

				return retorno;
			}
		}
	}
}

/*
 * Produces one sort item: a required non-empty name followed by the ascending or descending
 * keyword taken from ECaracter.
 */
namespace AD.Clases.SQLServer
{
	public sealed class OrdenQuery : OrdenQueryBase
	{
		// Public

		public OrdenQuery(string _nombre, bool _esAsc)
		{
			if (string.IsNullOrEmpty(_nombre))
				throw new Excepciones.ElementosExcepcion("El Nombre del elemento en OrdenQuery está a NULL o vacío.");

			Nombre = _nombre;
			EsAsc = _esAsc;
		}

		public override string Orden
		{
			get
			{
				// Nothing is inserted between name and keyword, so any spacing comes from the
				// ECaracter values.
				return Nombre + OrdenCadena(EsAsc);
			}
		}

		// Private

		private string OrdenCadena(bool _esAsc)
		{
			return _esAsc ? ECaracter.ASC : ECaracter.DESC;
		}
	}
}

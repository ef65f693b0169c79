/*
 * Builds one ordering term from a required, non-empty column name and a direction.
 */
namespace AD.Clases.Informix
{
	public sealed class OrdenQuery : OrdenQueryBase
	{
		public OrdenQuery(string _nombre, bool _esAsc)
		{
			if (string.IsNullOrEmpty(_nombre))  
				throw new Excepciones.ElementosExcepcion("El Nombre del elemento en OrdenQuery está a NULL o vacío.");
			
			Nombre = _nombre;
			EsAsc = _esAsc;
		}

		private string OrdenCadena(bool _esAsc)
		{
			return _esAsc ? OrdenQueryBase.ECaracter.ASC : OrdenQueryBase.ECaracter.DESC;
		}
		
		public override string Orden
		{
			get
			{
				// Joins Nombre directly to the direction text; this code adds no separator.
				return Nombre + OrdenCadena(EsAsc);
			}
		}
	}
}

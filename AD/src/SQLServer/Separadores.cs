using System;

namespace AD.Clases.SQLServer
{
	public static class Separadores
	{
		/// <summary>
		/// Indexed by the ETiposDato value, so entry order must match the enum order; only CADENA
		/// gets quotes, e.g. 'abc'.
		/// </summary>
		private static string[] arrayIni = {	"",			// ETiposDato.NONE				
												"\'",		// ETiposDato.CADENA			
												"",			// ETiposDato.NUMERICO			
												"" };		// ETiposDato.CUALQUIERA		

		private static string[] arrayFin = {	"",			// ETiposDato.NONE		
												"\'",		// ETiposDato.CADENA	
												"",			// ETiposDato.NUMERICO	
												"" };		// ETiposDato.CUALQUIERA

		/// <summary>
		/// Devuelve el string literal de apertura del tipo de dato que se indica como parámetro.
		/// </summary>	
		////////////////////////////////////////
		/// <param name="_tipo">El tipo de dato.</param>
		////////////////////////////////////////
		internal static string GetInicio(ElementoQueryBase.ETiposDato _tipo)
		{
			try
			{
				// A value outside the array, such as a new enum member without an entry, is
				// rethrown as ElementosExcepcion.
				return arrayIni[(int)_tipo];
			}
			catch (IndexOutOfRangeException e)
			{
				throw new Excepciones.ElementosExcepcion("Error al acceder al separador inicial.", e);
			}
		}

		/// <summary>
		/// Devuelve el string literal de cierre del tipo de dato que se indica como parámetro.
		/// </summary>
		//////////////////////////////////////////
		/// <param name="_tipo">El tipo de dato.</param>
		//////////////////////////////////////////
		internal static string GetFinal(ElementoQueryBase.ETiposDato _tipo)
		{
			try
			{
				return arrayFin[(int)_tipo];
			}
			catch (IndexOutOfRangeException e)
			{
				throw new Excepciones.ElementosExcepcion("Error al acceder al separador final.", e);
			}
		}
	}
}

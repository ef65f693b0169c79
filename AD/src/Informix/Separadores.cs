/*
 * Maps data types to the delimiters wrapping their literal values, indexing two parallel
 * four-entry arrays by the enum's integer value.
 */
using System;

namespace AD.Clases.Informix
{
    public static class Separadores
    {
        /// <summary>
        /// Entry i serves the type whose integer value is i; only index 1 quotes.
        /// </summary>
        private static string[] arrayIni = { "", "'", "", "" };
        private static string[] arrayFin = { "", "'", "", "" };

        internal static string GetInicio(ElementoQueryBase.ETiposDato _tipo)
        {
            try
            {
                // A value outside 0 to 3, including negatives, becomes ElementosExcepcion.
                return arrayIni[(int)_tipo];
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new Excepciones.ElementosExcepcion("Error al acceder al separador inicial.", ex);
            }
        }


        internal static string GetFinal(ElementoQueryBase.ETiposDato _tipo)
        {
            try
            {
                return arrayFin[(int)_tipo];
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new Excepciones.ElementosExcepcion("Error al acceder al separador final.", ex);
            }
        }
        
    }
}

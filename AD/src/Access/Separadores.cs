using System;
using Excepciones;

namespace AD.Clases.Access
{
    /// <summary>
    /// Separadores para la la SQL.
    /// </summary>
    public static class Separadores
    {
        #region MIEMBROS

        /// <summary>
        /// Separadores de inicio de cada tipo de dato.
        /// </summary>
        private static string[] arrayIni = new string []{ "", "'", "#", "#" };

        /// <summary>
        /// Separadores finales de cada tipo de dato.
        /// </summary>
        private static string[] arrayFin = new string[] { "", "'", "#", "#" };

        #endregion

        #region FUNCIONES PÚBLICAS

        /// <summary>
        /// Recuperar el separador inicial.
        /// </summary>
        /// <param name="_tipo">Tipo del dato.</param>
        /// <returns>Separador inicial.</returns>
        internal static string GetInicio(AD.Clases.ElementoQueryBase.ETiposDato _tipo)
        {
            try
            {
                // The enum's integer value is the array index, so ETiposDato's order must match
                // this array's order entry for entry.
                return arrayIni[(int)_tipo];
            }
            catch (IndexOutOfRangeException exce)
            {
                // An enum value past the end of the array is rethrown as ElementosExcepcion,
                // keeping the original as the inner exception.
                throw new ElementosExcepcion("Error al acceder al separador inicial.", exce);
            }
        }

        /// <summary>
        /// Recuperar el separador final.
        /// </summary>
        /// <param name="_tipo">Tipo del dato.</param>
        /// <returns>Separador final.</returns>
        internal static string GetFinal(AD.Clases.ElementoQueryBase.ETiposDato _tipo)
        {
            try
            {
                // Same indexing as GetInicio; arrayFin must keep the same length and order as
                // arrayIni.
                return arrayFin[(int)_tipo];
            }
            catch (IndexOutOfRangeException exce)
            {
                throw new ElementosExcepcion("Error al acceder al separador final.", exce);
            }
        }
        #endregion
    }
}

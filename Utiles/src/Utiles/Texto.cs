using System;

namespace Utiles
{
    static public class Texto
    {
        /// <summary>
        /// Devuelve los primeros caracteres de la cadena (toda ella si es más corta)
        /// </summary>
        static public string Left(string texto, int longitud)
        {
            return texto.Substring(0, Math.Min(longitud, texto.Length));
        }

        /// <summary>
        /// Devuelve los últimos caracteres de la cadena (toda ella si es más corta)
        /// </summary>
        static public string Right(string texto, int longitud)
        {
            return texto.Substring(texto.Length - Math.Min(longitud, texto.Length));
        }
    }
}

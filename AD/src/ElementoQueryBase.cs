using System.Collections.Generic;
using AD.Clases.Comunicacion;

namespace AD.Clases
{
    /// <summary>
    /// Elemento de una consulta (nombre de columna, valor o paréntesis).
    /// Base de los ElementoQuery de Access, SQLServer e Informix.
    /// </summary>
    public abstract class ElementoQueryBase : IElementoQuery
    {
        #region ENUMERADORES Y CLASES

        /// <summary>
        /// Tipos de elemento. ELEMENTO es el valor por defecto: los constructores con nombre no asignan Tipo.
        /// </summary>
        public enum ETipoElemento
        {
            ELEMENTO,
            PARENTESIS_ABRIR,
            PARENTESIS_CERRAR
        }

        /// <summary>
        /// Tipos de dato; su valor es el índice de los arrays de Separadores.
        /// </summary>
        public enum ETiposDato
        {
            NONE,
            CADENA,
            NUMERICO,
            CUALQUIERA
        }

        /// <summary>
        /// Constantes con los signos de la consulta; se concatenan sin espacios alrededor.
        /// </summary>
        public static class ECaracter
        {
            public static string IGUAL = "=";
            public static string IN = " IN ";
            public static string NOT_IN = " NOT IN ";
            public static string PAR_OPEN = "(";
            public static string PAR_CLOSE = ")";
            public static string AS = " AS ";
        }

        /// <summary>
        /// Texto que va delante de " null" cuando falta el valor: "=" da " is", "<>" o "!=" dan
        /// " is not", y cualquier otro operador se escribe tal cual.
        /// </summary>
        protected static string OperadorNulo(string _operador)
        {
            string op = (_operador ?? string.Empty).Trim();
            return _operador == ECaracter.IGUAL ? " is" : (op == "!=" || op == "<>") ? " is not" : _operador;
        }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Nombre de la columna.
        /// </summary>
            public string Nombre { get; protected set; }

        /// <summary>
        /// Operador (=, &lt;, LIKE, IN, ...).
        /// </summary>
            public string Operador { get; protected set; }

        /// <summary>
        /// Función que se aplica a la columna.
        /// </summary>
            public string Funcion { get; protected set; }

        /// <summary>
        /// Alias de la columna.
        /// </summary>
            public string Alias { get; protected set; }

        /// <summary>
        /// Tipo de elemento.
        /// </summary>
            public ETipoElemento Tipo { get; protected set; }

        /// <summary>
        /// Parámetro con el valor del elemento.
        /// </summary>
            public DbParametro Parametro { get; protected set; }

        /// <summary>
        /// Parámetro del final del rango (BETWEEN).
        /// </summary>
            public DbParametro ParametroFin { get; protected set; }

        /// <summary>
        /// Parámetros de una consulta IN.
        /// </summary>
            internal List<DbParametro> ParametrosIn { get; set; }

        /// <summary>
        /// Texto para el SELECT.
        /// </summary>
            public abstract string Select { get; }

        /// <summary>
        /// Campo, valor y parámetro para el INSERT.
        /// </summary>
            public abstract DatosInsert Insert { get; }

        /// <summary>
        /// Texto para el UPDATE.
        /// </summary>
            public abstract string Update { get; }

        /// <summary>
        /// Texto para el WHERE.
        /// </summary>
            public abstract string Where { get; }

        /// <summary>
        /// Texto para el WHERE de un BETWEEN.
        /// </summary>
            public abstract string Between { get; }

        /// <summary>
        /// Si el elemento es un BETWEEN.
        /// </summary>
            public abstract bool EsBetween { get; protected set; }

        /// <summary>
        /// Si el elemento es una consulta IN.
        /// </summary>
            public abstract bool EsConsultaIn { get; protected set; }

        #endregion
    }
}

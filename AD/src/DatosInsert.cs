namespace AD.Clases
{
    /// <summary>
    /// Datos de un elemento para un INSERT: campo, texto del valor y parámetro.
    /// </summary>
    public class DatosInsert
    {
        /// <summary>
        /// Nombre del campo.
        /// </summary>
        public string Campo { get; set; }

        /// <summary>
        /// Texto del valor en la sentencia (el marcador del parámetro).
        /// </summary>
        public string Valor { get; set; }

        /// <summary>
        /// Parámetro con el valor.
        /// </summary>
        public DbParametro Parametro { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DatosInsert()
        { }
    }
}

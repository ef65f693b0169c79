namespace Selrilia.Clases
{
    /// <summary>
    /// Fixed values the screens filter by.
    /// </summary>
    public static class Condiciones
    {
        /// <summary>
        /// State of an individual: the IDs of MaestrosTiposEstado (1 is alive).
        /// </summary>
        public enum EEstado
        {
            vivo = 1
        }
    }
}

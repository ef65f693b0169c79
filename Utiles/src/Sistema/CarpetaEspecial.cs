namespace Sistema
{
    /// <summary>
    /// Carpetas especiales utilizadas en el sistema
    /// </summary>
    public enum CarpetaEspecial
    {
        /// <summary>
        /// Member order sets the underlying values, DESKTOP being zero.
        /// </summary>
        DESKTOP,
        PROGRAMS,
        STARTUP,
        FAVORITES,
        FONTS,
        MYDOCS,
        SENDTO
    }
}

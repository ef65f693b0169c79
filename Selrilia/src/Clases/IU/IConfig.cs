namespace Selrilia.Clases.IU
{
    /// <summary>
    /// Valores comunes de la interfaz de usuario.
    /// </summary>
    public static class IConfig
    {
        /// <summary>
        /// Separación en píxeles entre un control y el icono de su ErrorProvider.
        /// </summary>
        public const int ERROR_PROVIDER_PADDING = 2;
    }
}

namespace Selrilia.Interface
{
    /// <summary>
    /// Para los hijos del Mdi 
    /// Añade los iconos heredados del formulario
    /// </summary>
    interface itfHijoMdi
    {
        /// <summary>
        /// Sets up the toolbar icons this child window takes from its parent.
        /// </summary>
        void comprobarIconos();
    }
}

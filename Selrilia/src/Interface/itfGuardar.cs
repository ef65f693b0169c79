namespace Selrilia.Interface
{
    /// <summary>
    /// Agrega un metodo Guardar que debe de usar el boton show del tooKit 
    /// </summary>
    interface itfGuardar
    {
        /// <summary>
        /// Saves the current record.
        /// </summary>
        void Guardar();
    }
}

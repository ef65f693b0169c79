namespace Selrilia.Presentacion.Coleccion.Individuos
{
    /// <summary>
    /// Modos en que se abre un individuo guardado en formAltaIndividuo. En baja (el valor 0) se
    /// puede escribir la causa de la muerte.
    /// </summary>
    public enum AMIndividuo
    {
        MODO_BAJAS,
        MODO_ALTAS,
        MODO_MODIFICACIÓN,
        MODO_CONSULTA
    }
}

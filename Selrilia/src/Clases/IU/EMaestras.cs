/*
 * Declares an enumeration of nine values, each naming a lookup list category.
 */
namespace Selrilia.Clases.IU
{
    public enum EMaestras
    {
        ANEXOS_UE,
        APENDICES_CITES,
        ENFERMEDADES,
        TIPOS_BAJA,
        TIPOS_ESTADO,
        TIPOS_INCUBACION,
        TIPOS_INDIVIDUO,
        TIPOS_RECINTOS,
        TIPOS_RESULTADOS
    }
}

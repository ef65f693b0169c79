/*
 * Names the database views as public constants whose values all carry the V_ prefix; being const,
 * their text is copied into every assembly that uses them.
 */
using System;

namespace Selrilia.Datos.Comun
{
    public static class IVistas
    {        
        /// <summary>
        /// Several constant names here repeat names in ITablas, such as COLECCIONES and ESPECIES,
        /// yet give the view rather than the table, so the class qualifier decides which object a
        /// query reads.
        /// </summary>
        public const String COLECCIONES             = "V_Colecciones";
        public const String COMUNICADOS             = "V_Comunicados";

        public const String DOCUMENTOS_INDIVIDUOS   = "V_DocumentosIndividuos";
        public const String EMPAREJAMIENTOS            = "V_Emparejamientos";
        public const String EMPAREJAMIENTOS_DATOS      = "V_EmparejamientosConDatos";
        public const String ESPECIES                = "V_Especies";

        public const String HUEVOS                  = "V_Huevos";
        public const String HUEVOS_DESTINO          = "V_HuevosDestino";
        public const String HUEVOS_ORIGEN           = "V_HuevosOrigen";

        public const String IDENTIFICACION          = "V_Identificacion";
        public const String INCUBADORAS             = "V_Incubadoras";

        public const String INDIVIDUOS              = "V_Individuos";
        public const String INDIVIDUOS_DESTINO      = "V_IndividuosDestino";
        public const String INDIVIDUOS_ENFERMEDADES = "V_IndividuosEnfermedades";
        public const String INDIVIDUOS_ESTADOS      = "V_IndividuosEstados";
        public const String INDIVIDUOS_ORIGEN       = "V_IndividuosOrigen";             

        /// <summary>
        /// Here names and values diverge: MADRES_INDIVIDUO maps to V_Madres and PADRES_INDIVIDUO to
        /// V_Padres.
        /// </summary>
        public const String MADRES_INDIVIDUO        = "V_Madres";
        public const String MADRES_HUEVO            = "V_MadresHuevos";
        public const String MADRES_PUESTA           = "V_MadresPuestas";

        public const String PADRES_INDIVIDUO        = "V_Padres";
        public const String PADRES_HUEVO            = "V_PadresHuevos";
        public const String PADRES_PUESTA           = "V_PadresPuestas";

        public const String PUESTAS                 = "V_Puestas";
        public const String RECINTOS                = "V_Recintos";
    }
}

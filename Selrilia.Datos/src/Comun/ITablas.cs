/*
 * Names the database tables as public constants so that queries refer to them by symbol, as
 * DatosComun does with CONFIGURACION. The constants are grouped by the prefix of the table name,
 * and within each group ordered by that name. Because they are const, their text is copied into
 * each assembly that uses them. A renamed table therefore needs every one of those assemblies
 * rebuilt, not only this one.
 */
using System;

namespace Selrilia.Datos.Comun
{
    /// <summary>
    /// Constantes con las tablas
    /// </summary>
    public static class ITablas
    {
        /// <summary>
        /// A new table belongs beside the others that share its name prefix, keeping the grouping
        /// by value rather than by constant name.
        /// </summary>
        public const String AGENDA                      = "Agenda";
        public const String COLECCIONES                 = "Colecciones";
        public const String COLECCIONES_COMUNICADOS     = "ColeccionesComunicados";
        public const String COLECCIONES_ESPECIES        = "ColeccionesEspecies";
        public const String COLECCIONES_HUEVOS          = "ColeccionesHuevos";
        public const String COLECCIONES_INCUBADORAS     = "ColeccionesIncubadoras";
        public const String COLECCIONES_INDIVIDUOS      = "ColeccionesIndividuos";
        public const String COLECCIONES_PUESTAS         = "ColeccionesPuestas";
        public const String COLECCIONES_RECINTOS        = "ColeccionesRecintos";

        public const String COMUNICADOS                 = "Comunicados";
        public const String COMUNICADOS_HUEVOS          = "ComunicadosHuevos";
        public const String COMUNICADOS_INDIVIDUOS      = "ComunicadosIndividuos";

        /// <summary>
        /// Configuracion holds the Version and Fecha columns that DatosComun reads and inserts;
        /// each saved version adds a row rather than replacing one.
        /// </summary>
        public const String CONFIGURACION               = "Configuracion";

        public const String DOCUMENTOS                  = "Documentos";

        public const String EMPAREJAMIENTOS             = "Emparejamientos";

        public const String ESPECIES                    = "Especies";

        public const String GENEROS                     = "Generos";

        public const String HUEVOS                      = "Huevos";        
        public const String HUEVOS_DESTINO              = "HuevosDestino";
        public const String HUEVOS_MADRES               = "HuevosMadres";
        public const String HUEVOS_ORIGEN               = "HuevosOrigen";
        public const String HUEVOS_PADRES               = "HuevosPadres";

        public const String INCUBADORAS                 = "Incubadoras";
        
        public const String INDIVIDUOS                  = "Individuos";
        public const String INDIVIDUOS_CUARENTENAS      = "IndividuosCuarentenas";
        public const String INDIVIDUOS_DESTINO          = "IndividuosDestino";        
        public const String INDIVIDUOS_DOCUMENTOS       = "IndividuosDocumentos";
        public const String INDIVIDUOS_ENFERMEDADES     = "IndividuosEnfermedades";
        public const String INDIVIDUOS_ESTADOS          = "IndividuosEstados";        
        public const String INDIVIDUOS_MADRES           = "IndividuosMadres";
        public const String INDIVIDUOS_ORIGEN           = "IndividuosOrigen";
        public const String INDIVIDUOS_PADRES           = "IndividuosPadres";
        public const String INDIVIDUOS_SEGUIMIENTO      = "IndividuosSeguimiento";

        /// <summary>
        /// From here on, the constant names drop the Maestros prefix that the table names carry,
        /// and some differ further: APENDICE_CITES maps to MaestrosApendiceCites, and
        /// TIPOS_SITUACIONES_ACTUALES maps to MaestrosSituacionActual. When matching a table to its
        /// constant, search by the string value rather than the name.
        /// </summary>
        public const String ANEXOS_UE                   = "MaestrosAnexoUE";
        public const String APENDICE_CITES              = "MaestrosApendiceCites";
        public const String ENFERMEDADES                = "MaestrosEnfermedades";
        public const String PAISES                      = "MaestrosPaises";
        public const String PAISES_CITES                = "MaestrosPaisesCITES";
        public const String TIPOS_BAJA                  = "MaestrosTiposBaja";
        public const String TIPOS_ESTADOS               = "MaestrosTiposEstado";
        public const String TIPOS_INCUBACION            = "MaestrosTiposIncubacion";
        public const String TIPOS_INDIVIDUOS            = "MaestrosTiposIndividuo";
        public const String TIPOS_RECINTOS              = "MaestrosTiposRecintos";
        public const String TIPOS_RESULTADOS            = "MaestrosTiposResultados";
        public const String TIPOS_SITUACIONES_ACTUALES   = "MaestrosSituacionActual";

        public const String PUESTAS                     = "Puestas";
        public const String PUESTAS_MADRES              = "PuestasMadres";
        public const String PUESTAS_PADRES              = "PuestasPadres";

        public const String RECINTOS                    = "Recintos";

        public const String SUBESPECIES                 = "Subespecies";

        public const String USUARIOS                    = "Usuarios";
        /// <summary>
        /// USUARIOS_COLECCIONES follows the same Usuarios prefix as USUARIOS, so a table with a
        /// compound name sits under its first word.
        /// </summary>
        public const String USUARIOS_COLECCIONES        = "UsuariosColecciones";        
    }    
}

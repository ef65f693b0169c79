using System;

namespace Selrilia.Clases
{
    /// <summary>
    /// Clase Especie
    /// </summary>
    public class Especie
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Especie()
        {
            // The ID starts at -1 rather than the default 0, so code that checks for -1 can tell a
            // fresh instance from one whose ID has been assigned. The other numeric and Boolean
            // properties keep their defaults (0, 0.0 and false), and the strings start as null.
            this.ID = -1;
            // Both Item properties start non-null, so callers can read or set their members
            // without a null check. This holds only until someone assigns null to the property,
            // because the setters accept it.
            this.DatosApendiceCites = new Item();
            this.DatosAnexoUE = new Item();
        }

        /// <summary>
        /// Propiedad ID
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Propiedad IDGenero
        /// </summary>
        public Int32 IDGenero { get; set; }

        /// <summary>
        /// Propiedad Nombre
        /// </summary>
        public String Nombre { get; set; }

        /// <summary>
        /// Propiedad NombreCientifico
        /// </summary>
        public String NombreCientifico { get; set; }

        /// <summary>
        /// Propiedad NombreComun
        /// </summary>
        public String NombreComun { get; set; }

        /// <summary>
        /// Propiedad NombreGenero
        /// </summary>
        public String NombreGenero { get; set; }

        /// <summary>
        /// Propiedad TiempoIncubacion
        /// </summary>
        public Int16 TiempoIncubacion { get; set; }

        /// <summary>
        /// Propiedad DiasAnillado
        /// </summary>
        public Int16 DiasAnillado { get; set; }

        /// <summary>
        /// Propiedad DiametroAnilla
        /// </summary>
        public Single DiametroAnilla { get; set; }

        /// <summary>
        /// Propiedad DiametroAnillaHembra
        /// </summary>
        public Single DiametroAnillaHembra { get; set; }

        /// <summary>
        /// Propiedad Autoctona
        /// </summary>
        public Boolean Autoctona { get; set; }

        /// <summary>
        /// Propiedad Gregaria
        /// </summary>
        public Boolean Gregaria { get; set; }

        /// <summary>
        /// Propiedad Poligama
        /// </summary>
        public Boolean Poligama { get; set; }

        /// <summary>
        /// Propiedad Protegida
        /// </summary>
        public Boolean Protegida { get; set; }

        /// <summary>
        /// Propiedad DatosApendiceCites
        /// </summary>
        public Item DatosApendiceCites { get; set; }

        /// <summary>
        /// Propiedad DatosAnexoUE
        /// </summary>
        public Item DatosAnexoUE { get; set; }

        /// <summary>
        /// Propiedad UEProteccion
        /// </summary>
        public Boolean UEProteccion_VIII { get; set; }

        /// <summary>
        /// Propiedad OtraProteccion
        /// </summary>
        public Boolean OtraProteccion { get; set; }

        /// <summary>
        /// Propiedad OtraProteccionTexto
        /// </summary>
        public String OtraProteccionTexto { get; set; }

        /// <summary>
        /// Propiedad RemitePuesta
        /// </summary>
        public Boolean RemitePuesta { get; set; }

        /// <summary>
        /// Propiedad RemiteNacimiento
        /// </summary>
        public Boolean RemiteNacimiento { get; set; }

        /// <summary>
        /// Propiedad RemiteAnillado
        /// </summary>
        public Boolean RemiteAnillado { get; set; }

        /// <summary>
        /// Propiedad RemiteMarcado
        /// </summary>
        public Boolean RemiteMarcado { get; set; }

        /// <summary>
        /// Propiedad RemiteChip
        /// </summary>
        public Boolean RemiteChip { get; set; }

        /// <summary>
        /// Propiedad RemiteBaja
        /// </summary>
        public Boolean RemiteBaja { get; set; }

        /// <summary>
        /// Propiedad Observaciones
        /// </summary>
        public String Observaciones { get; set; }

        /// <summary>
        /// Propiedad RemiteAltaExterno
        /// </summary>
        public Boolean RemiteAltaExterno { get; set; }

        /// <summary>
        /// Propiedad RemiteCesion
        /// </summary>
        public Boolean RemiteCesion { get; set; }
    }
}

using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class EmparejamientoDatos
    {
        #region Propiedades

        /// <summary>
        /// Propiedades secundarias del individuo
        /// </summary>
        public Item DatosIdentificacion { get; set; }
        /// <summary>
        /// Identificacion. Método get para su recuperación.
        /// </summary>
        public string Identificacion
        {
            get
            {
                // The getter tolerates a null reference even though the constructor sets it.
                if (DatosIdentificacion == null)
                    return null;
                return DatosIdentificacion.Texto;
            }
        }

        /// <summary>
        /// Guarda el valor correspondiente al sexo del individuo:
        /// 0 - Macho
        /// 1 - Hembra
        /// 2 - Indefinido
        /// </summary>
        public Individuo.ETipoSexo Sexo { get; set; }
        /// <summary>
        /// Propiedades secundarias del individuo
        /// </summary>
        public Item DatosGenero { get; set; }
        /// <summary>
        /// Genero. Método get para su recuperación.
        /// </summary>
        public string Genero
        {
            get
            {
                // Returns null, not empty, when nothing is set, to match the other read-only
                // getters.
                if (DatosGenero != null)
                    return DatosGenero.Texto;
                return null;
            }
        }

        /// <summary>
        /// Propiedades secundarias del individuo
        /// </summary>
        public Especie DatosEspecie { get; set; }
        /// <summary>
        /// Especie. Método get para su recuperación.
        /// </summary>
        public string Especie
        {
            get
            {

                // Reports the scientific name, not a generic text field.
                if (DatosEspecie != null)
                    return DatosEspecie.NombreCientifico;
                return null;
            }
        }

        public string Observaciones { get; set; }

        /// <summary>
        /// Has no default comment, but follows the same null-return rule as the other getters.
        /// </summary>
        public Item DatosSubespecie { get; set; }
        public string Subespecie
        {
            get
            {
                if (DatosSubespecie != null)
                    return DatosSubespecie.Texto;
                return null;
            }
        }

        /// <summary>
        /// Propiedades secundarias del individuo
        /// </summary>
        public Recinto DatosRecinto { get; set; }
        /// <summary>
        /// Recinto. Método get para su recuperación.
        /// </summary>
        public string Recinto
        {
            get
            {
                // Exposes the enclosure name only.
                if (DatosRecinto != null)
                    return DatosRecinto.Nombre;
                return null;
            }
        }

        /// <summary>
        /// Propiedades secundarias de la pareja del individuo
        /// </summary>
        public Item DatosPareja { get; set; }
        /// <summary>
        /// Identificación de la pareja. Método get para su recuperación.
        /// </summary>
        public string IdentificacionPareja
        {
            get
            {
                // Returns null when there is no partner data.
                if (DatosPareja == null)
                    return null;
                return DatosPareja.Texto;
            }
        }

        /// <summary>
        /// Guarda el valor correspondiente al sexo de la pareja del individuo:
        /// 0 - Macho
        /// 1 - Hembra
        /// 2 - Indefinido
        /// </summary>
        public Individuo.ETipoSexo SexoPareja { get; set; }
        /// <summary>
        /// Propiedades de la pareja del individuo
        /// </summary>
        public Item DatosGeneroPareja { get; set; }
        /// <summary>
        /// Genero de la pareja. Método get para su recuperación.
        /// </summary>
        public string GeneroPareja
        {
            get
            {
                if (DatosGeneroPareja != null)
                    return DatosGeneroPareja.Texto;
                return null;
            }
        }

        /// <summary>
        /// Propiedades de la pareja del individuo
        /// </summary>
        public Especie DatosEspeciePareja { get; set; }
        /// <summary>
        /// Especie de la pareja. Método get para su recuperación.
        /// </summary>
        public string EspeciePareja
        {
            get
            {
                // Returns the partner's scientific name, or null.
                if (DatosEspeciePareja != null)
                    return DatosEspeciePareja.NombreCientifico;
                return null;
            }
        }

        /// <summary>
        /// Propiedades de la pareja del individuo
        /// </summary>
        public Item DatosSubespeciePareja { get; set; }
        /// <summary>
        /// Subespecie de la pareja. Método get parta su recuperación.
        /// </summary>
        public string SubespeciePareja
        {
            get
            {
                if (DatosSubespeciePareja != null)
                    return DatosSubespeciePareja.Texto;
                return null;
            }
        }

        /// <summary>
        /// Propiedades secundarias de la pareja del individuo
        /// </summary>
        public Recinto DatosRecintoPareja { get; set; }
        /// <summary>
        /// Recinto de la pareja. Método get para su recuperación.
        /// </summary>
        public string RecintoPareja
        {
            get
            {
                if (DatosRecintoPareja != null)
                    return DatosRecintoPareja.Nombre;
                return null;
            }
        }

        /// <summary>
        /// No default is set, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        /// <summary>
        /// A null end date leaves the pairing open-ended.
        /// </summary>
        public DateTime? FechaFin { get; set; }

        #endregion 

        public EmparejamientoDatos()
        {
            // Every related object is created empty here, so the string getters return that
            // object's default text instead of null until the data is replaced.
            DatosIdentificacion = new Item();
            DatosPareja = new Item();
            DatosGenero = new Item();
            DatosGeneroPareja = new Item();
            DatosEspecie = new Especie();
            DatosEspeciePareja = new Especie();
            DatosSubespecie = new Item();
            DatosSubespeciePareja = new Item();
            DatosRecinto = new Recinto();
            DatosRecintoPareja = new Recinto();
        }
    }
}

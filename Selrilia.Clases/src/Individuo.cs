/*
 * Models one bird as a flat set of bindable properties: nested lookup records (genus, species,
 * origin, enclosure, CITES data, status), each paired with a read-only string getter that flattens
 * it for display, plus identification marks, parent links, and reporting flags with their dates.
 * The constructor fills every nested record with an empty instance and clears the optional dates,
 * so a new object is an unsaved bird with ID -1. Identificacion and Identificado derive a label
 * and a yes/no answer from the ring, second ring, microchip and mark fields, and NombreCientifico
 * joins the genus, species and subspecies texts.
 */
using System;

namespace Selrilia.Clases
{
    /// <summary>
    /// Individual bird, either a hatchling (CRIA) or an adult specimen (EJEMPLAR), with
    /// identification, CITES and reporting status.
    /// </summary>
    public class Individuo 
    {
        #region Enumeraciones

        /// <summary>
        /// The names after the first two are aliases with the same numeric value, so Enum.Parse
        /// accepts any of them, but ToString on a value may return any one of its names.
        /// </summary>
        public enum ETipoEspecimen
        {
            CRIA = 0,
            EJEMPLAR = 1,
            // Otros nombres del mismo tipo
            Recien_nacido = CRIA,
            CRIADO = CRIA,
            Ejemplar = EJEMPLAR,
            EJEMPLAR_VIVO = EJEMPLAR
        }


        /// <summary>
        /// MACHO is 0, so a Sexo that is never assigned, including on a new Individuo, reads as
        /// MACHO.
        /// </summary>
        public enum ETipoSexo 
        {
            MACHO = 0,
            HEMBRA = 1,
            /// <summary>
            /// Unknown sex is 9, not 2. Stored values depend on these numbers.
            /// </summary>
            DESCONOCIDO = 9,
            // Otros nombres del mismo sexo
            Macho = MACHO,
            Hembra = HEMBRA,
            Desconocido = DESCONOCIDO,
            NoDetectado = DESCONOCIDO
        }
        #endregion

        #region VARIABLES

         
        #endregion


        #region PROPIEDADES

        #region Extendidas

        public int ID { get; set; }
        
        public Individuo.ETipoEspecimen TipoEspecimen {get;set;}
        
        /// <summary>
        /// Nullable; null means no egg ID is set.
        /// </summary>
        public int? IDHuevo  { get; set; }
        
        public Item DatosGenero {get;set;}
        
        /// <summary>
        /// Each plain display getter like this one returns null only when its record is null.
        /// Otherwise it passes on the record's text as it stands, and that text may itself be null.
        /// </summary>
        public String Genero
        {
            get{
                if (DatosGenero != null)
                {
                    return DatosGenero.Texto;
                }
                return null;
            }
        }


        public Especie DatosEspecie { get; set; }
        public String Especie
        {
            get{
                if (DatosEspecie != null)
                {
                    // Reads DatosEspecie.Nombre, not the species' scientific name.
                    return DatosEspecie.Nombre;
                }
                return null;
            }
        }

        public Item DatosSubespecie { get; set; }
        public String Subespecie
        {
            get{
                if (DatosSubespecie != null)
                {
                    return DatosSubespecie.Texto;
                }
                return null;
            }
        }

        public String NombreCientifico
        {
            get
            {
                // Parts are joined with a single space, and empty parts are skipped. Genus G,
                // species e and subspecies s give "G e s". With no genus the result starts with a
                // space, as in " e s", and with all three empty it is an empty string.
                String strNombre = String.Empty;

                if (!String.IsNullOrEmpty(Genero))
                {
                    strNombre = Genero;
                }
                
                if (!String.IsNullOrEmpty(Especie))
                {
                   strNombre += " " + Especie;
                }
                               

                if (!String.IsNullOrEmpty(Subespecie))
                {
                    strNombre += " " + Subespecie;
                }

                return strNombre;

            }
        }

        /// <summary>
        /// Shown as "Codigo - Texto", or null when the origin record is null. PaisCites and
        /// SituacionCITESTexto use the same format.
        /// </summary>
        public Procedencia DatosProcedencia1 { get; set; }
        public String Procedencia1
        {
            get
            {
                if (DatosProcedencia1 != null)
                {
                    return DatosProcedencia1.Codigo + " - " + DatosProcedencia1.Texto;
                }
                return null;
            }
        }

        public Procedencia DatosProcedencia2 { get; set; }
        public String Procedencia2
        {
            get
            {
                if (DatosProcedencia2 != null)
                {
                    return DatosProcedencia2.Codigo + " - " + DatosProcedencia2.Texto;
                }
                return null;
            }
        }

        public Recinto DatosRecinto { get; set; }
        public String Recinto
        {
            get
            {
                if (DatosRecinto != null)
                {
                    return DatosRecinto.Nombre;
                }
                return null;
            }
        }

        /// <summary>
        /// Not nullable, and the constructor leaves it alone, so a bird whose date is never set
        /// holds DateTime.MinValue.
        /// </summary>
        public DateTime FechaNacimiento { get; set; }
        
        public String PadreExterno {get;set;}
        
        public String MadreExterno{get;set;}
        
        /// <summary>
        /// Null means no internal father is linked, and the constructor sets both internal IDs to
        /// null. PadreInterno and MadreInterno are separate strings that nothing here keeps in step
        /// with these IDs.
        /// </summary>
        public int? IDPadreInterno { get; set; }

        public String PadreInterno{get;set;}

        
        public int? IDMadreInterno { get; set; }
        public String MadreInterno
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor sets both lists to empty ItemsLista instances, not null.
        /// </summary>
        public ItemsLista ListaPadres { get; set; }

        public ItemsLista ListaMadres { get; set; }



        public Individuo.ETipoSexo Sexo {get;set;}
        /// <summary>
        /// Priority is ring, then microchip, then mark. The second ring goes in parentheses and the
        /// microchip is added after "/ ". For example, rings A1 and B2 with chip 123 give "A1(B2)/
        /// 123". The mark is used only when there is no ring, second ring or chip.
        /// </summary>
        public String Identificacion
        {
            get
            {
                // Traces: a microchip C alone gives "C", a mark M alone gives "M", and a ring A1
                // with mark M gives "A1" with the mark dropped. With no field set, this text is
                // returned unchanged.
                String strIdentificacion = "sin identificar";

                if (!String.IsNullOrEmpty(this.Anilla))
                {
                    strIdentificacion = this.Anilla;
                }

                if (!String.IsNullOrEmpty(Anilla2))
                {
                    // With only a second ring, this gives "sin identificar(B2)". Because that no
                    // longer equals the placeholder, a chip is then appended to it and the mark is
                    // never used.
                    strIdentificacion = strIdentificacion + "(" + Anilla2 + ")";
                }

                if (!String.IsNullOrEmpty(this.Microchip))
                {
                    // The literal "sin identificar" marks "nothing found yet". Changing the
                    // initial text without changing it here breaks the chip and mark fallback.
                    if (strIdentificacion.Equals("sin identificar"))
                    {
                        // With no ring of either kind, the chip becomes the whole label.
                        strIdentificacion = this.Microchip;
                    }
                    else
                    {
                        strIdentificacion += "/ " + this.Microchip;
                    }
                }
                else if (strIdentificacion.Equals("sin identificar") && !String.IsNullOrEmpty(Marca))
                {
                    // Reached only when there is no chip and neither ring has changed the text.
                    strIdentificacion = this.Marca;
                }

                return strIdentificacion;
            }
        }
        /// <summary>
        /// True when there is a ring, a microchip or a mark. Anilla2 alone does not count, even
        /// though Identificacion shows it.
        /// </summary>
        public Boolean Identificado
        {
            get
            {
                // Only the first non-empty value is kept, but the result only says whether one was
                // found, so the order of the checks does not change the outcome.
                String bolsID = null;
                if (!String.IsNullOrEmpty(this.Anilla))
                {
                    bolsID = this.Anilla;
                }
                else if (!String.IsNullOrEmpty(this.Microchip))
                {
                    bolsID = this.Microchip;
                }
                else if (!String.IsNullOrEmpty(this.Marca))
                {
                    bolsID = this.Marca;
                }

                return (!String.IsNullOrEmpty(bolsID));
            }
        }
        
        public String Anilla {get;set;}

        public DateTime? FechaAnillamiento {get;set;}
        
        public String Anilla2 {get;set;}

        public DateTime? FechaAnillamiento2 { get; set; }

        public String Microchip {get;set;}
        public DateTime? FechaMicrochip { get; set; }


        public String Marca {get;set;}

        public DateTime? FechaMarcado { get; set; }

        /// <summary>
        /// Neither Identificacion nor Identificado reads this property.
        /// </summary>
        public String Identificador { get; set; }

        public String Cites {get;set;}

        public PaisCITES DatosPaisCITES { get; set; }
        public String PaisCites
        {
            get
            {
                if (DatosPaisCITES != null)
                {
                    return DatosPaisCITES.Codigo + " - " + DatosPaisCITES.Texto;
                }
                return null;
            }
        }

        public String MarcaVisible {get;set;}

        public Item DatosEstado { get; set; }
        public String Estado
        {
            get
            {
                if (DatosEstado != null)
                {
                    return DatosEstado.Texto;
                }
                return null;
            }
        }

        public Item DatosBaja { get; set; }
        public String BajaTipo
        {
            get
            {
                if (DatosBaja != null)
                {
                    return DatosBaja.Texto;
                }
                return null;
            }
        }
        /// <summary>
        /// MotivoBaja and FechaBaja are set independently; nothing here ties them to DatosBaja.
        /// </summary>
        public String MotivoBaja { get; set; }
        public DateTime? FechaBaja { get; set; }

        
        /// <summary>
        /// Each Remitido flag has a matching FechaRemitido date, and setting one does not change
        /// the other.
        /// </summary>
        public Boolean RemitidoPuesta { get; set; }
        public Boolean RemitidoNacimiento { get; set; }
        public Boolean RemitidoCesion { get; set; }
        public Boolean RemitidoAnillado { get; set; }
        public Boolean RemitidoMarcado { get; set; }
        public Boolean RemitidoChip { get; set; }
        public Boolean RemitidoBaja { get; set; }
        public Boolean RemitidoAltaExterno { get; set; }
        public DateTime? FechaRemitidoPuesta { get; set; }
        public DateTime? FechaRemitidoNacimiento { get; set; }
        public DateTime? FechaRemitidoCesion { get; set; }
        public DateTime? FechaRemitidoAnillado { get; set; }
        public DateTime? FechaRemitidoMarcado { get; set; }
        public DateTime? FechaRemitidoChip { get; set; }
        public DateTime? FechaRemitidoBaja { get; set; }
        public DateTime? FechaRemitidoAltaExterno { get; set; }

        public SituacionCITES DatosSituacionCITES {get;set;}
        public String SituacionCITESTexto
        {
            get
            {
                if (DatosSituacionCITES != null)
                {
                    return DatosSituacionCITES.Codigo + " - " + DatosSituacionCITES.Texto;
                }
                return null;
            }
        }

        /// <summary>
        /// The date and reason are stored separately from DatosSituacionCITES, and nothing here
        /// keeps them in step.
        /// </summary>
        public DateTime? FechaSituacionCITES {get;set;}
        public String MotivoSituacionCITES { get; set; }

        public Boolean ExentoRemision { get; set; }
        public Boolean Emparejado { get; set; }


        #endregion


        #endregion

        #region Constructor
        /// <summary>
        /// New birds default to EJEMPLAR with ID -1. Nested objects start empty so the display
        /// getters do not return null.
        /// </summary>
        public Individuo()
        {
            // -1 marks a bird that is not yet stored, as Incubadora and Recinto also do.
            ID = -1;

            // Set explicitly because the enum's zero value is CRIA, which a new object would
            // otherwise get.
            TipoEspecimen = ETipoEspecimen.EJEMPLAR;

            DatosGenero = new Item();
            DatosEspecie = new Especie();
            DatosSubespecie = new Item();

            // With these empty records, Procedencia1, Procedencia2, PaisCites and
            // SituacionCITESTexto are never null on a new bird. Each shows " - " joined to
            // whatever the empty record holds.
            DatosProcedencia1 = new Procedencia();
            DatosProcedencia2 = new Procedencia();

            DatosPaisCITES = new PaisCITES();

            DatosRecinto = new Recinto();
            DatosEstado = new Item();

            DatosSituacionCITES = new SituacionCITES();
            DatosBaja = new Item();

            IDPadreInterno = null;
            IDMadreInterno = null;

            ListaMadres = new ItemsLista();
            ListaPadres = new ItemsLista();

            // Every optional date starts unset. FechaRemitidoNacimiento appears twice in this
            // assignment chain.
            FechaAnillamiento = FechaAnillamiento2 = FechaBaja = FechaMarcado = FechaMicrochip = FechaRemitidoAltaExterno = FechaRemitidoAnillado = FechaRemitidoBaja = FechaRemitidoChip = FechaRemitidoCesion = FechaRemitidoMarcado = FechaRemitidoNacimiento = FechaRemitidoPuesta = FechaRemitidoNacimiento = null;

            // These match the Boolean default. The Remitido flags are not assigned here, so they
            // also start false.
            ExentoRemision = false;
            Emparejado = false;
        }

        #endregion
        
        #region METODOS
        #endregion
    }
}

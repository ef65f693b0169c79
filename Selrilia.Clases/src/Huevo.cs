/*
 * Models one egg of a clutch (IDPuesta): taxonomy, enclosure, parents, incubation, outcome, origin
 * and destination. Linked data sits in holder objects, with read-only string properties that pull
 * one text out of each for display or binding. The constructor creates every holder, so those
 * getters reach their null branch only after a caller sets a holder to null. NombreCientifico and
 * FPrevistaNacimiento are derived on each read and stored nowhere.
 */
using System;

namespace Selrilia.Clases
{
    public class Huevo
    {
        #region PROPIEDADES

#region Extendidas

        public int ID { get; set; }
        public int IDPuesta { get; set; }
        public int Numero { get; set; }
        public Item DatosGenero { get; set; }
        /// <summary>
        /// Returns null, not an empty string, when DatosGenero is missing; the str-prefixed getters
        /// further down return String.Empty instead.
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
                // Joins genus, species and subspecies, skipping empty parts: Aquila + adalberti +
                // empty gives "Aquila adalberti". With no genus the result begins with a space, as
                // in " adalberti".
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

        public Recinto DatosRecinto { get; set; }

        public Procedencia DatosTipo { get; set; }
        public String Tipo
        {
            get
            {
                if (DatosTipo != null)
                {
                    return DatosTipo.Texto;
                }
                return null;
            }
        }

        public Item DatosPadreCorto { get; set; }
        public String PadreIdentificacion
        {
            get
            {
                if (DatosPadreCorto == null)
                {
                    return null;
                }
                else
                {
                    return DatosPadreCorto.Texto;
                }
            }
        }
        /// <summary>
        /// Short parent entries; the full Individuo records exist only on HuevoCompleto.
        /// </summary>
        public Item DatosMadreCorto { get; set; }
        public String MadreIdentificacion
        {
            get
            {
                if (DatosMadreCorto == null)
                {
                    return null;
                }
                else
                {
                    return DatosMadreCorto.Texto;
                }
            }
        }
        public ItemsLista ListaPadres { get; set; }
        public ItemsLista ListaMadres { get; set; }
        /// <summary>
        /// FechaPuesta and FechaIncubacion are not nullable, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime FechaPuesta { get; set; }


        public DateTime FechaIncubacion { get; set; }
        public Item TipoIncubacion {get;set;}
        public Incubadora Incubadora {get;set;}
        public String NombreIncubadora
        {
            get
            {
                if (this.Incubadora != null)
                {
                    return this.Incubadora.Nombre;
                }
                else
                {
                    return null;
                }
            }
        }
        public int? IDNodriza { get; set; }
        public String Nodriza {get;set;}
        public Item Resultado {get;set;}
        public DateTime? FechaNacimiento { get; set; }
        public DateTime? FechaBaja { get; set; }
        public Destino DatosDestino {get;set;}
        public Origen DatosOrigen {get;set;}
        public String Observaciones {get;set;}


        /// <summary>
        /// TipoResultado, strTipoIncubacion and strRecinto return String.Empty when their holder is
        /// null, so display code never gets null from them.
        /// </summary>
        public String TipoResultado
        {
            get
            {
                String texto = String.Empty;
                if (Resultado != null)
                {
                    texto = Resultado.Texto;
                }
                return texto;
            }
        }

        public String strTipoIncubacion
        {
            get
            {
                String texto = String.Empty;
                if (TipoIncubacion != null)
                {
                    texto = TipoIncubacion.Texto;
                }
                return texto;
            }
        }

        public String strRecinto
        {
            get
            {
                String texto = String.Empty;
                if (DatosRecinto != null)
                {
                    texto = DatosRecinto.Nombre;
                }
                return texto;
            }
        }

        /// <summary>
        /// Each Remite flag has a nullable date beside it; the constructor starts both pairs at
        /// false and null.
        /// </summary>
        public DateTime? FechaRemiteBaja { get; set; }
        public Boolean RemiteBaja { get; set; }
        public DateTime? FechaRemitePuesta { get; set; }
        public Boolean RemitePuesta {get;set;}
        public Boolean remitidoPuesta { get; set; }

        public DateTime FPrevistaNacimiento
        {
            get
            {
                // Adds the species incubation time, in days, to the incubation start; with no
                // species the start itself is returned. A start at noon plus 28 days gives noon 28
                // days later, since AddDays keeps the time of day.
                DateTime fecha = this.FechaIncubacion;

                if (DatosEspecie != null)
                {
                    fecha = fecha.AddDays(DatosEspecie.TiempoIncubacion);
                }
                return fecha;

            }
        }


#endregion


        #endregion

        /// <summary>
        /// ID -1 and a fresh holder for every linked record, including empty parent lists, so the
        /// derived text properties work on a new egg; the nullable dates start null.
        /// </summary>
        public Huevo()
        {
            ID = -1;
            DatosGenero = new Item();
            DatosEspecie = new Especie();
            DatosSubespecie = new Item();
            DatosRecinto = new Recinto();
            DatosPadreCorto = new Item();
            DatosMadreCorto = new Item();
            TipoIncubacion = new Item();
            Incubadora = new Incubadora();
            Resultado = new Item();
            FechaNacimiento = null;
            FechaBaja = null;

            RemiteBaja = false;
            FechaRemiteBaja = null;

            RemitePuesta = false;
            FechaRemitePuesta = null;

            DatosDestino = new Destino();
            DatosOrigen = new Origen();
            DatosTipo = new Procedencia();
            ListaMadres = new ItemsLista();
            ListaPadres = new ItemsLista();
        }
    }
}

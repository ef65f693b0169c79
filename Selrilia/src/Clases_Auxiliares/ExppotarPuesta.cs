/*
 * Wraps one HuevoCompleto and exposes flat, read-only values about it for exporting a clutch:
 * parent identifiers, marks and species, laying and hatching dates, clutch and egg numbers,
 * result, egg species and a polygamy flag. The constructor stores the egg in a private property,
 * and every getter reads from it when called, so nothing is cached. A parent's values are empty
 * strings unless that parent object exists and has a positive ID. Missing dates come back as
 * DateTime.MinValue, so callers always receive a non-nullable value.
 */
using System;
using Selrilia.Clases;
namespace Selrilia.Clases_Auxiliares
{
    public class ExppotarPuesta
    {
        #region Constructor
        public ExppotarPuesta(HuevoCompleto h)
        {
            Huevo = h;
        }
        #endregion
        #region Propiedades privadas

        private HuevoCompleto Huevo { get; set; }
        #endregion
        #region Propiedades
        public string IdentificadorPadre
        {
            get 
            {
                string resultado = string.Empty;
                // A father object with ID 0 or below counts as absent, so the identifier stays
                // empty.
                if (Huevo.DatosPadre != null && Huevo.DatosPadre.ID>0)
                    resultado = Huevo.DatosPadre.Identificador;
                return resultado;
            }
        }

        public string MarcaPadre
        {
            get 
            {
                string rsltd = string.Empty;
                if (Huevo.DatosPadre != null && Huevo.DatosPadre.ID > 0)
                    rsltd = Huevo.DatosPadre.Marca;
                return rsltd;
            }
        }

        public string EspeciePadre
        {
            get 
            { 
                string rsltd = string.Empty;
                // The species name also needs the father's DatosEspecie; without it the result is
                // empty even when the father is present.
                if (Huevo.DatosPadre != null && Huevo.DatosPadre.ID > 0 && Huevo.DatosPadre.DatosEspecie!= null)
                    rsltd = Huevo.DatosPadre.DatosEspecie.NombreCientifico;
                return rsltd;
            }
        }

        public string IdentificadorMadre
        {
            get
            {
                string resultado = string.Empty;
                // DatosMadre is only used to decide whether a mother exists; the value itself
                // comes from the egg's own MadreAnilla field. MarcaMadre and EspecieMadre follow
                // the same pattern with MadreMarca and MadreEspecie.
                if (Huevo.DatosMadre != null && Huevo.DatosMadre.ID > 0)
                    resultado = Huevo.MadreAnilla;
                return resultado;
            }
        }

        public string MarcaMadre
        {
            get
            {
                string rsltd = string.Empty;
                if (Huevo.DatosMadre != null && Huevo.DatosMadre.ID > 0)
                    rsltd = Huevo.MadreMarca;
                return rsltd;
            }
        }

        public string EspecieMadre
        {
            get
            {
                string rsltd = string.Empty;
                if (Huevo.DatosMadre != null && Huevo.DatosMadre.ID > 0)
                    rsltd = Huevo.MadreEspecie;
                return rsltd;
            }
        }

        public DateTime FechaPuesta
        {
            get { return Huevo.FechaPuesta; }
        }

        public DateTime FechaNacimiento
        {
            get 
            {
                // DateTime.MinValue means the egg has no hatching date.
                DateTime result = DateTime.MinValue;
                if (Huevo.FechaNacimiento.HasValue)
                    result =  Huevo.FechaNacimiento.Value;
                return result;
            }
        }

        public int idPuesta
        {
            get {
                // Starting at -1 makes a missing DatosPuesta fall through to IDPuesta. Only
                // negative values fall back, so a DatosPuesta with ID 0 is returned as 0. Example:
                // DatosPuesta null and IDPuesta 7 gives 7.
                int id = -1;
                if (Huevo.DatosPuesta != null)
                    id = Huevo.DatosPuesta.ID;
                if (id < 0)
                    id = Huevo.IDPuesta;
                return id;
            }
        }

        public int numeroHuevo
        {
            get
            {
                // -1 is the value when no egg object is held.
                int huevo = -1;
                if (Huevo!=null)
                    huevo = Huevo.Numero;
                return huevo;
            }
        }

        public bool Poligama
        {
            get
            {
                // The chain egg, mother, species is checked link by link, so any missing link
                // yields false.
                bool poligamo = false;
                if (Huevo != null)
                    if (Huevo.DatosMadre != null)
                        if (Huevo.DatosMadre.DatosEspecie != null)
                            poligamo =Huevo.DatosMadre.DatosEspecie.Poligama;
                return poligamo;
            }
        }

        public string Resultado
        {
            get { return Huevo.TipoResultado;}
        }

        public string EspecieHuevo
        {
            get { return Huevo.Especie; }
        }

        public DateTime fechaBaja
        {
            get 
            {
                // A missing discharge date is reported as DateTime.MinValue, which report columns
                // read as no date.
                if (Huevo.FechaBaja.HasValue)
                    return Huevo.FechaBaja.Value;

                return DateTime.MinValue;
            }
        }

        #endregion
    }
}

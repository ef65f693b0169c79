/*
 * Exposes one IndividuoCompleto, optionally together with the egg it hatched from and its father
 * and mother Individuo objects, as flat report fields. One constructor takes only the individual.
 * The other sets all four references. The computed getters read these private references each time
 * they are called. Absent data becomes an empty string, DateTime.MinValue, or a negative number
 * (-1 or -2). Parent fields mostly prefer the passed Padre or Madre object. For identification,
 * they fall back to the individual's own internal and then external parent text. LogoColeccion and
 * logo are plain values that the caller fills in.
 */
using System;
using Selrilia.Clases;

namespace Selrilia.Clases_Auxiliares
{
    public class clsIndividuoReport
    {
        /// <summary>
        /// The egg, father and mother stay null here, so every egg and parent field returns its
        /// empty or negative default.
        /// </summary>
        public clsIndividuoReport(IndividuoCompleto indi)
        {
            individuo = indi;
        }

        public clsIndividuoReport(IndividuoCompleto indi,HuevoCompleto huevo,Individuo padre,Individuo madre)
        {
            individuo = indi;
            huevoComp = huevo;
            Padre = padre;
            Madre = madre;
        }

        #region Propiedades privadas
        private HuevoCompleto huevoComp { get; set; }
        private IndividuoCompleto individuo { get; set; }
        private Individuo Padre { get; set; }
        private Individuo    Madre { get; set; }
        #endregion
        #region Propiedades
        public string Identificacion
        {
            get { return individuo.Identificacion; }
        }

        public string Especie
        {
            get
            {
                // Joins genus, species and subspecies with single spaces and skips any missing
                // part. spc stays empty until a part has been written, so no leading space
                // appears. Example: genus "Ara", species "macao" and no subspecies give "Ara
                // macao"; a species with no genus gives just "macao".
                string especie = string.Empty;
                string spc = string.Empty;
                if (individuo != null)
                {
                    if (individuo.DatosGenero != null)
                    {
                        especie = spc + individuo.DatosGenero.Texto;
                        spc = " ";
                    }
                    if (individuo.DatosEspecie != null)
                    {
                        especie = especie + spc + individuo.DatosEspecie.Nombre;
                        spc = " ";
                    }
                    if (individuo.DatosSubespecie != null)
                    {
                        especie = especie +spc+ individuo.DatosSubespecie.Texto;
                    }
                   
                }
                return especie;
            }
        }

        public string Sexo
        {
            get
            {
                string s = string.Empty;
                // M is returned for male, H for female, and D for any other sex value.
                if (individuo.Sexo == Individuo.ETipoSexo.Macho)
                    s = "M";
                else if (individuo.Sexo == Individuo.ETipoSexo.Hembra)
                    s = "H";
                else
                    s = "D";

                return s;
            }
        }

        public string Origen
        {
            get
            {

                string o = string.Empty;
                // This returns the same code as Procedencia: DatosProcedencia1.Codigo, or an empty
                // string.
                if (individuo.DatosProcedencia1 != null)
                    return individuo.DatosProcedencia1.Codigo;
                return o;
            }
        }

        public string NCites
        { get { return individuo.Cites; } }

        public string NDestino
        { get 
            {
                string Nd = string.Empty;
                if (individuo.DatosDestino != null)
                {
                    // The recipient's name, DNI and NucleoZ are joined with " - " separators; the
                    // result is empty when there is no destination.
                    Nd = this.individuo.DatosDestino.Nombre + " - " + this.individuo.DatosDestino.DNI + " - " + this.individuo.DatosDestino.NucleoZ;
                }
                return Nd;
            }
        }

        public DateTime FechaBaja 
        { get 
            {
                DateTime fb = DateTime.MinValue;
                if (individuo.FechaBaja.HasValue)
                    fb = individuo.FechaBaja.Value;
                return fb;
            }
        }

        public DateTime fechaFallecimiento 
        {
            get 
            {
                DateTime fb = DateTime.MinValue;
                // Only a discharge type with ID 2 yields a date here. fechaCesion uses ID 1 and
                // fechaExtravio uses ID 3. Because DatosBaja has a single ID, at most one of the
                // three dates differs from MinValue.
                if (individuo.DatosBaja != null && individuo.DatosBaja.ID == 2)
                    if (individuo.FechaBaja.HasValue)
                        fb = individuo.FechaBaja.Value.Date;
                return fb;
            }
        }

        /// <summary>
        /// Holds image bytes supplied by the caller; no getter in this class fills or reads it.
        /// </summary>
        public byte[] LogoColeccion
        {
            get;
            set;
        }

        public DateTime fechaCesion
        {
            get
            {
                DateTime fb = DateTime.MinValue;
                if (individuo.DatosBaja != null && individuo.DatosBaja.ID == 1)
                    if (individuo.FechaBaja.HasValue)
                        fb = individuo.FechaBaja.Value.Date;
                return fb;
            }
        }

        public DateTime fechaExtravio
        {
            get
            {
                DateTime fb = DateTime.MinValue;
                if (individuo.DatosBaja != null && individuo.DatosBaja.ID == 3)
                    if (individuo.FechaBaja.HasValue)
                        fb = individuo.FechaBaja.Value.Date;
                return fb;
            }
        }

        public string NIdentificador
        {
            get { return individuo.Identificador; }
        }

        /// <summary>
        /// Returns -2 when there is no egg or the egg ID is not positive, which sets it apart from
        /// the -1 default used by idPuesta and NHuevo. A positive egg ID with a null DatosPuesta
        /// also gives -2.
        /// </summary>
        public int Puesta
        {
            get
            {
                int puesta = - 2;
                if (huevoComp!=null && huevoComp.ID> 0 && huevoComp.DatosPuesta != null)
                    puesta = huevoComp.DatosPuesta.ID;
                return puesta;
            }
        }

        public DateTime FechaNacimiento
        { get 
        { 
            DateTime fn = DateTime.MinValue;
            if(individuo.FechaNacimiento!=null)
                fn = individuo.FechaNacimiento.Date;
            return fn; 
        } }

        public DateTime FechaAnillado
        {
            get
            {
                DateTime a = DateTime.MinValue;
                if (individuo.FechaAnillamiento.HasValue)
                    a = individuo.FechaAnillamiento.Value.Date;
                return a;
            }
        }

        public string NombreNuevoProp
        { get 
        {
            string Nd = string.Empty;
            if (individuo.DatosDestino != null)
            {
                Nd = this.individuo.DatosDestino.Nombre;
            }
            return Nd;
        } }

        public string cites
        {
            get 
            {
                string cites = string.Empty;
                // The appendix text is shown only when its ID is positive and not 7.
                // proteccionCites, by contrast, shows the text for any appendix present.
                if ((individuo != null) && (individuo.DatosEspecie.DatosApendiceCites != null && individuo.DatosEspecie.DatosApendiceCites.ID > 0 && individuo.DatosEspecie.DatosApendiceCites.ID != 7))
                    cites = individuo.DatosEspecie.DatosApendiceCites.Texto;
                return cites;
            }
        }

        public string Ue
        {
            get 
            {
                string ue = string.Empty;
                // Same rule as cites, but the EU annex ID 13 is the excluded value.
                if ((individuo != null) && (individuo.DatosEspecie.DatosAnexoUE != null && individuo.DatosEspecie.DatosAnexoUE.ID > 0 && individuo.DatosEspecie.DatosAnexoUE.ID != 13))
                    ue = individuo.DatosEspecie.DatosAnexoUE.Texto;
                return ue;
            }
        }

        public int idPuesta
        {
            get
            {
                // Unlike Puesta, this returns the egg's own ID, and only when the egg has
                // DatosPuesta; otherwise it returns -1.
                int iPuesta = -1;
                if (huevoComp != null)
                    if (huevoComp.DatosPuesta != null)
                        iPuesta = huevoComp.ID;
                return iPuesta;
            }
        }

        public int NHuevo
        {
            get
            {
                // -1 means no egg was passed to the constructor.
                int iHuevo = -1;
                if (this.huevoComp != null)
                    iHuevo = huevoComp.Numero;
                return iHuevo;
            }
        }

        public string Recinto 
        { 
            get { return individuo.Recinto; } 
        }

        public string Estado 
        { 
            get 
            {
                return individuo.Estado; 
            } 
        }

        public string Anilla2
        {
            get
            {
                return individuo.Anilla2;
            }
        }

        public string proteccionCites
        {
            get 
            {
                string pCites = string.Empty;
                // Unlike cites, no ID filter applies, so any linked appendix text is returned.
                if(individuo.DatosEspecie.DatosApendiceCites!=null)
                pCites = individuo.DatosEspecie.DatosApendiceCites.Texto;
                return pCites;
            }
        }

        public string proteccionUe
        {
            get 
            {
                string pUe = string.Empty;
                if (individuo.DatosEspecie.DatosAnexoUE != null)
                    pUe = individuo.DatosEspecie.DatosAnexoUE.Texto;
                return pUe;
            }
        }

        public DateTime FechaAltaNacimiento
        {
            get
            {
                // With origin data the entry date is used; otherwise the date falls back to the
                // FechaNacimiento property, which is MinValue or a date without time.
                if (individuo.DatosOrigen != null)
                    return individuo.DatosOrigen.FechaEntrada.Value;
                else
                    return FechaNacimiento;

            }

        }

        public string MotivoBaja
        {
            get 
            {
                string motivo = string.Empty;
                // MotivoBaja gives the discharge type's text, the same DatosBaja record whose ID
                // the three date properties above test.
                if (individuo.DatosBaja != null)
                    motivo = individuo.DatosBaja.Texto;
                return motivo;
            }
        }

        public string Procedencia
        {
            get {
                string p = string.Empty;
                if (individuo.DatosProcedencia1 != null)
                    p = individuo.DatosProcedencia1.Codigo;
                return p;
            }
        }

        /// <summary>
        /// Settable text that the class itself never reads or fills.
        /// </summary>
        public string logo 
        { get;set; }

        public string IdentificacionMadre
        {
            get 
            {
                // Fallback order: the passed mother's Identificacion, then a non-empty
                // MadreInterno, then MadreExterno as stored.
                string MPadre = string.Empty;
                if (Madre != null)
                {
                    MPadre = Madre.Identificacion;
                }
                else
                    if (individuo.MadreInterno != null && individuo.MadreInterno != string.Empty)
                    MPadre = individuo.MadreInterno;
                else
                    MPadre = individuo.MadreExterno;
                return MPadre;
            }
        }

        public string IdentificadorMadre
        {
            get
            {
                // Unlike IdentificacionMadre, there is no fallback to the individual's own fields;
                // without a Madre object the result is empty.
                string MPadre = string.Empty;
                if (Madre != null)
                {
                    MPadre = Madre.Identificador;
                }
                return MPadre;
            }
        }

        public string MarcaMadre
        {
            get
            {
                string mMadre = string.Empty;
                if (Madre != null)
                {
                    mMadre = Madre.Marca;
                }
                return mMadre;
            }
        }

        public string AnillaMadre
        {
            get 
            {
                string aMadre = string.Empty;
                if (Madre != null)
                {
                    aMadre = Madre.Anilla;
                }
                return aMadre;
            }
        }

        public string EspecieMadre
        {
            get 
            {
                string espMadre = string.Empty;
                // Madre.Especie is returned only when the mother has DatosEspecie, so a mother
                // without species data gives an empty string.
                if (Madre != null)
                {
                    if (Madre.DatosEspecie != null)
                        espMadre = Madre.Especie;
                }
                return espMadre;
            }
        }

        public string AnillaPadre
        {
            get 
            {
                string aPadre = string.Empty;
                if (Padre != null)
                {
                    aPadre = Padre.Anilla;
                }
                return aPadre;
            }
        }

        public string IdentificacionPadre
        {
            get
            {
                string pPadre = string.Empty;
                // Same fallback order as IdentificacionMadre, using the passed father, then
                // PadreInterno, then PadreExterno.
                if (Padre != null)
                {
                    pPadre = Padre.Identificacion;
                }
                else
                    if (individuo.PadreInterno != null && individuo.PadreInterno != string.Empty)
                    pPadre = individuo.PadreInterno;
                else
                    pPadre = individuo.PadreExterno;
                return pPadre;
            }
        }

        public string IdentificadorPadre
        {
            get 
            {
                string pPadre = string.Empty;
                if (Padre != null)
                {
                    pPadre = Padre.Identificador;
                }
                return pPadre;
            }
        }

        public string MarcaPadre
        {
            get 
            {
                // The egg's father data wins. When the egg's DatosPadre has a positive ID, the
                // egg's PadreMarca is used even if a Padre object was passed. Otherwise, a Padre
                // with a positive ID supplies its own Marca. MarcaMadre looks only at Madre.
                string pPadre = string.Empty;
                if (huevoComp!=null && huevoComp.DatosPadre != null && huevoComp.DatosPadre.ID> 0)
                {
                    pPadre = huevoComp.PadreMarca;
                } 
                else if (Padre != null && Padre.ID>0)
                {
                    pPadre = Padre.Marca;
                }
                return pPadre;
            }
        }

        public string EspeciePadre
        {
            get 
            {
                string espPadre = string.Empty;
                if (Padre != null)
                {
                    if (Padre.DatosEspecie != null)
                        espPadre = Padre.Especie;
                }
                return espPadre;
            }
        }
        #endregion
    }
}

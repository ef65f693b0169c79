/*
 * Adapts one HuevoCompleto into flat report values: the laying date without its time part, a
 * result text, the father and mother rings, and a discharge date. A missing discharge date becomes
 * DateTime.MinValue.
 */
using System;
using Selrilia.Clases;

namespace Selrilia.Clases_Auxiliares
{
    public class clsHuevoReport
    {
        /// <summary>
        /// The default instance is replaced by the constructor argument before any getter can run.
        /// </summary>
        private HuevoCompleto huevo = new HuevoCompleto();

        public clsHuevoReport(HuevoCompleto _huevo)
        {
            huevo = _huevo;
        }

        public DateTime fechaPuesta 
        {
            get { return huevo.FechaPuesta.Date; }
        }
        public string Resultado
        {
            // A null or empty result is shown as "Presente", so an egg with no recorded outcome
            // reads as still present.
            get { if (huevo.TipoResultado == null || huevo.TipoResultado == string.Empty) return "Presente"; return huevo.TipoResultado; }
        }
        public string Padre
        {
            get { return huevo.PadreAnilla; }
        }
        public string Madre
        {
            get { return huevo.MadreAnilla; }
        }
        public DateTime FechaBaja
        {
            get
            {
                if (huevo.FechaBaja.HasValue)
                    return huevo.FechaBaja.Value;
                return DateTime.MinValue;
            }
        }
    }
}

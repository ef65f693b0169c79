/*
 * Shows a male and a female individual side by side as display strings. The constructor sorts the
 * two by Sexo, and each getter reads one field and falls back to an empty string. The species
 * getters build genus, species and subspecies into one line.
 */
using System;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Clases_Auxiliares
{
    public class clsEmparejamiento
    {
        /// <summary>
        /// Both fields are assigned only in the constructor and may end up pointing at the same
        /// individual.
        /// </summary>
        private IndividuoCompleto macho;
        private IndividuoCompleto hembra;

        /// <summary>
        /// Each field is chosen on its own. Passing (female, male) swaps them into place. Passing
        /// (male, male) sets both fields to the first argument, because the second is not Hembra. A
        /// null argument throws when Sexo is read.
        /// </summary>
        public clsEmparejamiento(IndividuoCompleto _macho, IndividuoCompleto _hembra)
        {
            if (_macho.Sexo == Individuo.ETipoSexo.Macho)
                this.macho = _macho;
            else
                this.macho = _hembra;

            if (_hembra.Sexo == Individuo.ETipoSexo.Hembra)
                this.hembra = _hembra;
            else
                this.hembra = _macho;

        }

        public string IdentificadoMacho
        {
            get
            {
                String IdentificadoMacho = string.Empty;

                if (macho != null)
                    IdentificadoMacho = macho.Identificador;

                return IdentificadoMacho;
            }
        }

        /// <summary>
        /// Joins genus text, species name and subspecies text with single spaces, skipping null
        /// parts. generoSel holds the separator and is empty until the first part is written. For
        /// example, a null genus with species "x" gives "x", with no leading space.
        /// </summary>
        public string EspecieMacho
        {
            get
            {
                string generoSel = string.Empty;
                string especieSel = string.Empty;

                if (macho != null)
                {
                    if (macho.DatosGenero != null)
                    {
                        especieSel = macho.DatosGenero.Texto;
                        generoSel = " ";
                    }

                    if (macho.DatosEspecie != null)
                    {
                        especieSel = especieSel + generoSel + macho.DatosEspecie.Nombre;
                        generoSel = " ";
                    }

                    if (macho.DatosSubespecie != null)
                    {
                        especieSel = especieSel + generoSel + macho.DatosSubespecie.Texto;
                        generoSel = " ";
                    }


                }

                return especieSel;
            }
        }

        /// <summary>
        /// Reads Identificacion, a different member from Identificador, which IdentificadoMacho
        /// returns.
        /// </summary>
        public string identificacionMacho
        {
            get
            {
                string textoIdentificadorMacho = string.Empty;

                if (macho != null)
                    textoIdentificadorMacho = macho.Identificacion;

                return textoIdentificadorMacho;
            }
        }

        public string CitesMacho
        {
            get
            {
                string textoCitesMacho = string.Empty;

                if (macho != null)
                    textoCitesMacho = macho.Cites;

                return textoCitesMacho;
            }
        }

        public string RecintoMacho
        {
            get
            {
                string textoRecintoMacho = string.Empty;

                if (macho != null)
                    textoRecintoMacho = macho.Recinto;

                return textoRecintoMacho;
            }
        }

        /// <summary>
        /// HEMBRA
        /// </summary>
        public string IdentificacionHembra
        {
            get
            {
                string textoIdentificadorHembra = string.Empty;

                if (hembra != null)
                    textoIdentificadorHembra = hembra.Identificacion;

                return textoIdentificadorHembra;
            }
        }

        /// <summary>
        /// Builds the same joined name as EspecieMacho, from the female's genus, species and
        /// subspecies.
        /// </summary>
        public string EspecieHembra
        {
            get
            {
                string generoSel = string.Empty;
                string especieSel = string.Empty;

                if (hembra != null)
                {
                    if (hembra.DatosGenero != null)
                    {
                        especieSel = hembra.DatosGenero.Texto;
                        generoSel = " ";
                    }

                    if (hembra.DatosEspecie != null)
                    {
                        especieSel = especieSel + generoSel + hembra.DatosEspecie.Nombre;
                        generoSel = " ";
                    }

                    if (hembra.DatosSubespecie != null)
                    {
                        especieSel = especieSel + generoSel + hembra.DatosSubespecie.Texto;
                        generoSel = " ";
                    }


                }

                return especieSel;
            }
        }


        public string CitesHembra
        {
            get
            {
                string textoCitesMacho = string.Empty;

                if (macho != null)
                    textoCitesMacho = hembra.Cites;

                return textoCitesMacho;
            }
        }
        public string RecintoHembra
        {
            get
            {
                string textoRecintoHembra = string.Empty;

                if (macho != null)
                    textoRecintoHembra = hembra.Recinto;

                return textoRecintoHembra;
            }
        }

        public string IdentificadoHembra
        {
            get
            {
                String IdentificadoHembra = string.Empty;

                if (macho != null)
                    IdentificadoHembra = hembra.Identificador;

                return IdentificadoHembra;
            }

        }

    }

}

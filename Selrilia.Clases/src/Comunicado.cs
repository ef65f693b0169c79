/*
 * Describes one communication with a date, a numeric Tipo, observations and the individuals or
 * eggs it covers. Tipo is stored as an int and turned into an ETipoRemitir value, or its name, by
 * scanning the list the constructor fills. Registros returns an explicitly set count first,
 * otherwise the size of whichever list is present.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class Comunicado
    {
        public enum ETipoRemitir
        {
            Nacimiento=1,
            Anillado=2,
            AltaOrigenExterno=3,
            Chipeado=4,
            Baja=5,
            Cesion=6,
            Puesta=7,
            // Comunicado de huevos (ComunicadosHuevos)
            Xhuevos=8
        }

        // Propiedades de entorno
        private List<ETipoRemitir> listaRemitir = new List<ETipoRemitir>();

        /// <summary>
        /// Propiedades del comunicado. 
        /// 
        /// Propiedades públicas
        /// </summary>
        public int ID { get; set; }
        public DateTime fecha { get; set; }
        public int Tipo { get; set; }
        public ETipoRemitir EtipoTipo
        {
            get
            {
                ETipoRemitir result = ETipoRemitir.Chipeado;
                foreach(ETipoRemitir aux in listaRemitir)
                {
                    // GetHashCode of an int-backed enum gives its numeric value, so Tipo 7 matches
                    // Puesta; with no match, as for Tipo 0, the Chipeado default is kept.
                    if(aux.GetHashCode() == Tipo)
                    {
                        result = aux;
                    }
                }
                return result;
            }
        }
        public string strTipo
        {
            get
            {
                // Same scan as EtipoTipo, but an unmatched Tipo yields an empty string instead of
                // a default member.
                string result = string.Empty;
                foreach (ETipoRemitir aux in listaRemitir)
                {
                    if (aux.GetHashCode() == Tipo)
                    {
                        result = aux.ToString();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Propiedades del comunicado.
        /// 
        /// Propiedades privadas
        /// </summary>
        private int? registro {get; set;}

        /// <summary>
        /// Número de registros que hay en el movimiento.
        /// </summary>
        public int Registros
        {
            get 
            {
                // Precedence is set count, then Individuos, then listaHuevos: with no set count, 3
                // individuals and 5 eggs report 3, and an empty but non-null Individuos gives 0
                // even when eggs exist.
                if (registro != null)
                    return Convert.ToInt32(registro);
                else if (Individuos != null)
                    return Individuos.Count;
                else if (listaHuevos != null)
                    return listaHuevos.Count;
                else
                    return 0;

            }
            set { registro = value; }
        }
        public string Observaciones { get; set; }

        #region Lista logándolos en el contenido (hay que SERIALIZAR)

        public IndividuoLista Individuos;
        public HuevoLista listaHuevos;

        #endregion

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Comunicado()
        {
            // Every ETipoRemitir member is added here; a member left out would never be returned
            // by EtipoTipo or strTipo.
            listaRemitir.Add(ETipoRemitir.AltaOrigenExterno);
            listaRemitir.Add(ETipoRemitir.Nacimiento);
            listaRemitir.Add(ETipoRemitir.Anillado);
            listaRemitir.Add(ETipoRemitir.Chipeado);
            listaRemitir.Add(ETipoRemitir.Baja);
            listaRemitir.Add(ETipoRemitir.Cesion);
            listaRemitir.Add(ETipoRemitir.Puesta);
            listaRemitir.Add(ETipoRemitir.Xhuevos);
        }
    }
}

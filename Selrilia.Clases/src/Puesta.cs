/*
 * Models a clutch: taxonomy, enclosure, parents and the HuevoLista of its eggs. Text getters read
 * one value out of each holder, and NumeroHuevos counts the egg list on each read instead of
 * storing a number. The constructor creates every holder and list, so the getters work on a new
 * instance.
 */
using System;

namespace Selrilia.Clases
{
    public class Puesta
    {
        public int ID { get; set; }
        public Item DatosGenero { get; set; }
        public String Genero {
            get
            {
                if (DatosGenero != null)
                {
                    return DatosGenero.Texto;
                }
                return null;
            }
        }
        
        public Especie DatosEspecie { get; set; }
        public String Especie {
            get
            {
                if (DatosEspecie != null)
                {
                    return DatosEspecie.Nombre;
                }
                return null;
            }
        }
        public Item DatosSubespecie { get; set; }
        public String Subespecie {
            get
            {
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
                // Same joining rule as Huevo.NombreCientifico: non-empty parts separated by single
                // spaces, with a leading space when the genus is empty.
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
        /// <summary>
        /// Returns String.Empty, not null, when there is no enclosure, unlike Genero, Especie and
        /// Subespecie.
        /// </summary>
        public String NombreRecinto
        {
            get {
                if (DatosRecinto != null)
                {
                    return DatosRecinto.Nombre;
                }
                return String.Empty;
            }
        }        
        /// <summary>
        /// IDPadre and IDMadre are nullable, so a clutch can lack a known parent; Padre and Madre
        /// hold text alongside them.
        /// </summary>
        public int? IDPadre { get; set; }
        public String Padre {get;set;}
        public int? IDMadre { get; set; }
        public String Madre {get;set;}
        public ItemsLista ListaPadres { get; set; }
        public ItemsLista ListaMadres { get; set; }
        public String Observaciones {get;set;}
        public HuevoLista ListaHuevos {get;set;}

        /// <summary>
        /// Reflects the list at each read; a null list counts as 0.
        /// </summary>
        public int NumeroHuevos
        {
            get
            {
                if (ListaHuevos != null)
                {
                    return ListaHuevos.Count;
                }
                else
                {
                    return 0;
                }
            }
        }


        public Puesta()
        {
            // ID -1 and empty holders and lists, so a new clutch reports 0 eggs.
            ID = -1;
            DatosGenero = new Item();
            DatosEspecie = new Especie();
            DatosSubespecie = new Item();
            DatosRecinto = new Recinto();
            ListaHuevos = new HuevoLista();
            ListaMadres = new ItemsLista();
            ListaPadres = new ItemsLista();
        }
    }
}

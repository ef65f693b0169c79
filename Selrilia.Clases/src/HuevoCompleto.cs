/*
 * Extends Huevo with full father and mother records and a clutch record. The static Convertir
 * copies a Huevo's stored fields into a new instance, then installs empty Destino, Origen, Puesta
 * and parent objects, keeping only the clutch ID. The Padre and Madre getters pass through the
 * Especie, Anilla and Marca text of those records, returning null when a record is absent.
 */
using System;

namespace Selrilia.Clases
{
    /// <summary>
    /// Egg with full parent and clutch records attached, built from a plain Huevo through the
    /// Convertir method below.
    /// </summary>
    public class HuevoCompleto : Huevo
    {
        /// <summary>
        /// Not set by the constructor, so it is null on a new HuevoCompleto until Convertir or a
        /// caller assigns it; the Padre getters then return null.
        /// </summary>
        public Individuo DatosPadre {get;set;}
        public String PadreEspecie
        {
            get
            {
                if (DatosPadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosPadre.Especie;
                }
            }
        }
        public String PadreAnilla
        {
            get
            {
                if (DatosPadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosPadre.Anilla;
                }
            }
        }
        public String PadreMarca
        {
            get
            {
                if (DatosPadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosPadre.Marca;
                }
            }
        }
        /// <summary>
        /// Same pattern as DatosPadre: null after plain construction, an empty Individuo after
        /// Convertir.
        /// </summary>
        public Individuo DatosMadre {get;set;}
        public String MadreEspecie
        {
            get
            {
                if (DatosMadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosMadre.Especie;
                }
            }
        }
        public String MadreAnilla
        {
            get
            {
                if (DatosMadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosMadre.Anilla;
                }
            }
        }
        public String MadreMarca
        {
            get
            {
                if (DatosMadre == null)
                {
                    return null;
                }
                else
                {
                    return DatosMadre.Marca;
                }
            }
        }        
        public Puesta DatosPuesta {get;set;}


        /// <summary>
        /// The base Huevo constructor runs first and creates all holders; only the clutch record is
        /// added here.
        /// </summary>
        public HuevoCompleto()
        {
            DatosPuesta = new Puesta();
        }

        public static HuevoCompleto Convertir(Huevo _datosBase)
        {
            // A null input yields null rather than an exception, so callers must check the result.
            if(_datosBase == null)
            {
                return null;
            }
            else
            {
                HuevoCompleto DatosCompletos = new HuevoCompleto();

                // These assignments share references: the new egg and the source point at the same
                // Item, Especie, lists and Incubadora objects, so changing one's ListaMadres
                // changes the other's. Derived getters such as NombreCientifico need no copy.
                DatosCompletos.DatosDestino = _datosBase.DatosDestino;
                DatosCompletos.DatosGenero = _datosBase.DatosGenero;
                DatosCompletos.DatosEspecie = _datosBase.DatosEspecie;
                DatosCompletos.DatosSubespecie = _datosBase.DatosSubespecie;
                DatosCompletos.DatosOrigen = _datosBase.DatosOrigen;
                DatosCompletos.DatosRecinto = _datosBase.DatosRecinto; 
                DatosCompletos.DatosTipo = _datosBase.DatosTipo;

                DatosCompletos.FechaBaja = _datosBase.FechaBaja;
                DatosCompletos.FechaIncubacion = _datosBase.FechaIncubacion;
                DatosCompletos.FechaNacimiento = _datosBase.FechaNacimiento;
                DatosCompletos.FechaPuesta = _datosBase.FechaPuesta;
                DatosCompletos.FechaRemiteBaja = _datosBase.FechaRemiteBaja;
                DatosCompletos.FechaRemitePuesta = _datosBase.FechaRemitePuesta;
                DatosCompletos.ID = _datosBase.ID;
                DatosCompletos.IDPuesta = _datosBase.IDPuesta;
                DatosCompletos.ListaMadres = _datosBase.ListaMadres;
                DatosCompletos.ListaPadres = _datosBase.ListaPadres;
                DatosCompletos.DatosPadreCorto = _datosBase.DatosPadreCorto;
                DatosCompletos.DatosMadreCorto = _datosBase.DatosMadreCorto;
                DatosCompletos.IDNodriza = _datosBase.IDNodriza;
                DatosCompletos.Incubadora = _datosBase.Incubadora;

                DatosCompletos.Nodriza = _datosBase.Nodriza;
                DatosCompletos.Numero = _datosBase.Numero;
                DatosCompletos.Observaciones = _datosBase.Observaciones;
                DatosCompletos.RemiteBaja = _datosBase.RemiteBaja;
                DatosCompletos.RemitePuesta = _datosBase.RemitePuesta;
                DatosCompletos.Resultado = _datosBase.Resultado;
                DatosCompletos.TipoIncubacion = _datosBase.TipoIncubacion;
                DatosCompletos.remitidoPuesta = _datosBase.remitidoPuesta;


                // These replace the destination and origin copied above, so the result carries
                // empty Destino and Origen objects with ID -1, not the source's.
                DatosCompletos.DatosDestino = new Destino();
                DatosCompletos.DatosOrigen = new Origen();
                DatosCompletos.DatosPuesta = new Puesta();
                DatosCompletos.DatosPadre = new Individuo();
                DatosCompletos.DatosMadre = new Individuo();

                // The clutch is linked by ID only; its other members keep the Puesta constructor
                // defaults.
                DatosCompletos.DatosPuesta.ID = _datosBase.IDPuesta;

                return DatosCompletos;
            }
        }

    }
}

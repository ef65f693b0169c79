/*
 * Extends Individuo with its egg, destination and origin objects and with lists of pairings,
 * quarantines, states, diseases, documents and follow-ups. The constructor creates every one of
 * these, so none is null after construction. Convertir builds an instance from a plain Individuo
 * by copying its fields one by one. It leaves each detail object and list blank, except that the
 * egg carries the ID; nothing here loads them.
 */
using System;

namespace Selrilia.Clases
{
    /// <summary>
    /// Clase con el individuo y sus listas sin necesidad de recuperarlas con la aplicación
    /// </summary>
    public class IndividuoCompleto : Individuo
    {
        // Datos de su huevo de origen
        public Huevo DatosHuevo
        {
            get;
            set;
        }

        // Datos del destino del individuo
        public Destino DatosDestino
        {
            get;
            set;
        }

        // Datos del origen del individuo
        public Origen DatosOrigen
        {
            get;
            set;
        }

        // Lista con los emparejamiento diferentes según los años
        public EmparejamientoLista ListaEmparejamientos
        {
            get;
            set;
        }
        // Lista con las cuarentenas del individuo
        public CuarentenaLista ListaCuarentenas
        {
            get;
            set;
        }
        // Lista con los estados del individuo
        public EstadoIndividuoLista ListaEstados
        {
            get;
            set;
        }
        // Lista con las enfermedades del individuos
        public EnfermedadLista ListaEnfermedades
        {
            get;
            set;
        }
        // Documentos
        public DocumentoLista ListaDocumentos
        {
            get;
            set;
        }
        /// <summary>
        /// Follow-up entries. Like the other lists, it starts empty, and Convertir resets it to a
        /// new empty list.
        /// </summary>
        public SeguimientoLista ListaSeguimientos
        {
            get;
            set;
        }

        /// <summary>
        /// Muestra el destino del individuo
        /// </summary>
        public String NombreDestino
        {
            // Gives an empty string, not null, when DatosDestino is null; otherwise it gives
            // DatosDestino.Nombre.
            get
            {
                String strDestino = String.Empty;
                if (DatosDestino != null)
                {
                    strDestino = DatosDestino.Nombre;
                }

                return strDestino;
            }
        }

        /// <summary>
        /// Each reference property gets a fresh, empty object here. Code that reads DatosHuevo,
        /// DatosDestino or any Lista property right after construction therefore finds no null.
        /// </summary>
        public IndividuoCompleto()
        {
            DatosHuevo = new Huevo();
            DatosDestino = new Destino();
            DatosOrigen = new Origen();
            ListaEmparejamientos = new EmparejamientoLista();
            ListaCuarentenas = new CuarentenaLista();
            ListaEstados = new EstadoIndividuoLista();
            ListaEnfermedades = new EnfermedadLista();
            ListaDocumentos = new DocumentoLista();
            ListaSeguimientos = new SeguimientoLista();
        }

        /// <summary>
        /// Gives null for null input. Otherwise every listed property of the base object is
        /// assigned onto a new instance. A property added to Individuo is not carried over unless a
        /// matching line is added here.
        /// </summary>
        public static IndividuoCompleto Convertir(Individuo _datosBase)
        {
            if ( _datosBase == null )
            {
                return null;
            }

            IndividuoCompleto indComp = new IndividuoCompleto();
            indComp.Anilla = _datosBase.Anilla;
            indComp.Anilla2 = _datosBase.Anilla2;
            indComp.Cites = _datosBase.Cites;
            indComp.DatosBaja = _datosBase.DatosBaja;
            indComp.DatosEspecie = _datosBase.DatosEspecie;
            indComp.DatosEstado = _datosBase.DatosEstado;
            indComp.DatosGenero = _datosBase.DatosGenero;
            indComp.DatosPaisCITES = _datosBase.DatosPaisCITES;
            indComp.DatosProcedencia1 = _datosBase.DatosProcedencia1;
            indComp.DatosProcedencia2 = _datosBase.DatosProcedencia2;
            indComp.DatosRecinto = _datosBase.DatosRecinto;
            indComp.DatosSituacionCITES = _datosBase.DatosSituacionCITES;
            indComp.DatosSubespecie = _datosBase.DatosSubespecie;
            indComp.ExentoRemision = _datosBase.ExentoRemision;
            indComp.FechaAnillamiento = _datosBase.FechaAnillamiento;
            indComp.FechaAnillamiento2 = _datosBase.FechaAnillamiento2;
            indComp.FechaBaja = _datosBase.FechaBaja;
            indComp.FechaMarcado = _datosBase.FechaMarcado;
            indComp.FechaMicrochip = _datosBase.FechaMicrochip;
            indComp.FechaNacimiento = _datosBase.FechaNacimiento;
            indComp.FechaRemitidoAltaExterno = _datosBase.FechaRemitidoAltaExterno;
            indComp.FechaRemitidoAnillado = _datosBase.FechaRemitidoAnillado;
            indComp.FechaRemitidoBaja = _datosBase.FechaRemitidoBaja;
            indComp.FechaRemitidoCesion = _datosBase.FechaRemitidoCesion;
            indComp.FechaRemitidoChip = _datosBase.FechaRemitidoChip;
            indComp.FechaRemitidoMarcado = _datosBase.FechaRemitidoMarcado;
            indComp.FechaRemitidoNacimiento = _datosBase.FechaRemitidoNacimiento;
            indComp.FechaRemitidoPuesta = _datosBase.FechaRemitidoPuesta;
            indComp.FechaSituacionCITES = _datosBase.FechaSituacionCITES;
            indComp.ID = _datosBase.ID;
            indComp.IDHuevo = _datosBase.IDHuevo;
            indComp.Identificador = _datosBase.Identificador;
            indComp.IDMadreInterno = _datosBase.IDMadreInterno;
            indComp.IDPadreInterno = _datosBase.IDPadreInterno;
            indComp.ListaMadres = _datosBase.ListaMadres;
            indComp.ListaPadres = _datosBase.ListaPadres;
            indComp.MadreExterno = _datosBase.MadreExterno;
            indComp.MadreInterno = _datosBase.MadreInterno;
            indComp.Marca = _datosBase.Marca;
            indComp.MarcaVisible = _datosBase.MarcaVisible;
            indComp.Microchip = _datosBase.Microchip;
            indComp.MotivoBaja = _datosBase.MotivoBaja;
            indComp.MotivoSituacionCITES = _datosBase.MotivoSituacionCITES;
            indComp.PadreExterno = _datosBase.PadreExterno;
            indComp.PadreInterno = _datosBase.PadreInterno;
            indComp.RemitidoAltaExterno = _datosBase.RemitidoAltaExterno;
            indComp.RemitidoAnillado = _datosBase.RemitidoAnillado;
            indComp.RemitidoBaja = _datosBase.RemitidoBaja;
            indComp.RemitidoCesion = _datosBase.RemitidoCesion;
            indComp.RemitidoChip = _datosBase.RemitidoChip;
            indComp.RemitidoMarcado = _datosBase.RemitidoMarcado;
            indComp.RemitidoNacimiento = _datosBase.RemitidoNacimiento;
            indComp.RemitidoPuesta = _datosBase.RemitidoPuesta;
            indComp.TipoEspecimen = _datosBase.TipoEspecimen;
            indComp.Sexo = _datosBase.Sexo;

            // Para que no salten errores
            indComp.DatosDestino = new Destino();
            // The egg is a fresh Huevo tied to the individual only by ID. For example, IDHuevo 42
            // gives DatosHuevo.ID 42 and no other egg data; when IDHuevo is null the egg keeps
            // Huevo's own default ID.
            indComp.DatosHuevo = new Huevo();
            if (_datosBase.IDHuevo != null)
            {
                indComp.DatosHuevo.ID = _datosBase.IDHuevo.Value;
            }
            // These replace the empty objects the constructor already made with new empty ones.
            // The result carries no origin, destination or list data, and none is loaded here.
            indComp.DatosOrigen = new Origen();
            indComp.ListaCuarentenas = new CuarentenaLista();
            indComp.ListaDocumentos = new DocumentoLista();
            indComp.ListaEmparejamientos = new EmparejamientoLista();
            indComp.ListaEnfermedades = new EnfermedadLista();
            indComp.ListaEstados = new EstadoIndividuoLista();
            indComp.ListaSeguimientos = new SeguimientoLista();
            // The returned object's detail lists are all empty. Any pairing, quarantine, state,
            // disease, document or follow-up must be added to it afterwards.
            return indComp;
        }
    }
}

/*
 * Holds one imported bird row as text and number fields, and turns it into the program's domain
 * objects. Setters that take codes (Estado, Tipo, strSexo and the str* species setters) convert
 * the input into ids, enum values or numbers as soon as they are assigned. clsImportadorLista runs
 * the resolution over all rows in stages. It generates the genera, species, subspecies and
 * enclosures that rows have not yet resolved, and its Insertar methods copy the IDs from returned
 * lists back into the rows by name. Genera must be resolved before species, and species before
 * subspecies, because each later Generar copies the earlier id. Parents are resolved the same way
 * by ring or chip. GenerarIndividuos then builds an IndividuoCompleto for each row that is fully
 * resolved and removes those rows, so rows that fail stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Clases_Auxiliares
{
    /// <summary>
    /// An id of -1 or 0 means unresolved. Every Generar and GenerarIndiviuoCompleto check treats
    /// only values above 0 (or 1 and above) as resolved.
    /// </summary>
    public class clsImportador
    {
        public int idEspecie { get; set; }

        public int idGenero { get; set; }

        public int idSubespecie { get; set; }

        public string Genero { get; set; }

        public string Especie { get; set; }

        public string SubEspcie { get; set; }

        public int idRecinto { get; set; }

        public string Recinto { get; set; }

        /// <summary>
        /// Only the Estado setter writes this value. It stays 0 until a recognized code arrives,
        /// and 0 makes GenerarIndiviuoCompleto reject the row.
        /// </summary>
        public int idEstado
        {
            get;
            private set;
        }

        public string Estado
        {
            // Matching here is case-sensitive, unlike Tipo and strSexo, so "a" is ignored. Any
            // unrecognized code leaves idEstado unchanged, and a null value throws from Equals.
            set
            {
                if (value.Equals("A"))
                {
                    this.idEstado = 1; // Activo
                    return;
                }
                else if (value.Equals("B"))
                {
                    this.idEstado = 4; // Baja
                    return;
                }
                else if (value.Equals("C"))
                {
                    this.idEstado = 2; // Cesion de tenencia
                    return;
                }
            }

        }

        /// <summary>
        /// The constructor starts this at 1, so a row whose Tipo is never set or not recognized
        /// keeps 1.
        /// </summary>
        public int idTipo { get; private set; }

        public string Tipo
        {
            // Matching is case-insensitive. N and W both give 2, and any other letter keeps the
            // previous idTipo.
            set
            {
                if (value.Equals("R") || value.Equals("r"))
                {
                    this.idTipo = 3;
                }
                else if (value.Equals("N") || value.Equals("n"))
                {
                    this.idTipo = 2;
                }
                else if (value.Equals("W") || value.Equals("w"))
                {
                    this.idTipo = 2;
                }
                else if (value.Equals("C") || value.Equals("c"))
                {
                    this.idTipo = 1;
                }
                return;
            }

        }

        public string Anilla { get; set; }

        public string Chip { get; set; }

        public DateTime? fechaMarcado { get; set; }

        public DateTime? fechaNacimiento { get; set; }

        public DateTime? fechaAlta { get; set; }

        public DateTime? fechaBaja { get; set; }

        /// <summary>
        /// The constructor defaults this to Desconocido, and the strSexo setter leaves it unchanged
        /// for a letter other than m, d or h.
        /// </summary>
        public Individuo.ETipoSexo sexo
        {
            get;
            private set;
        }

        public string strSexo
        {
            set
            {
                if (value.Equals("m") || value.Equals("M"))
                {
                    this.sexo = Individuo.ETipoSexo.Macho;
                    return;
                }
                else if (value.Equals("d") || value.Equals("D"))
                {
                    this.sexo = Individuo.ETipoSexo.Desconocido;
                    return;
                }
                else if (value.Equals("h") || value.Equals("H"))
                {
                    this.sexo = Individuo.ETipoSexo.Hembra;
                }

            }
        }

        public string DocCites { get; set; }

        #region Especie

        public byte DiasAnillado { get; private set; }

        public byte DiasIncubacion { get; private set; }

        public float DiametroAnilla { get; private set; }

        /// <summary>
        /// If TryParse fails, it writes 0 to the out value, so text that is not a number gives 0. A
        /// value outside the byte range also gives 0; for example "300" becomes 0.
        /// </summary>
        public string strDiasAnillado
        {
            set
            {
                Byte valor = 0;
                Byte.TryParse(value, out valor);
                DiasAnillado = valor;
            }
        }

        public string strDiasIncubacion
        {
            set
            {
                Byte valor = 0;
                Byte.TryParse(value, out valor);
                DiasIncubacion = valor;
            }

        }
        /// <summary>
        /// float.TryParse uses the current culture, so whether "1,5" or "1.5" parses depends on the
        /// machine's settings. A failed parse gives 0.
        /// </summary>
        public string strDiametroAnilla
        {
            set
            {
                float valor = 0;
                float.TryParse(value, out valor);
                DiametroAnilla = valor;
            }
        }

        #endregion

        #region Padres

        /// <summary>
        /// A value above 0 links the parent to an individual that already exists. InsertarPadres
        /// and InsertarPadre fill it in by matching AnillaPadre or AnillaMadre.
        /// </summary>
        public int idPadre { get; set; }

        public int idMadre { get; set; }

        public string AnillaPadre { get; set; }

        public string AnillaMadre { get; set; }

        #endregion 

        #region origen

        public string NombreOrigen { get; set; }

        public string NombreDestino { get; set; }

        public string Identificador { get; set; }

        public string Marca { get; set; }

        #endregion



        #region Origen

        public string DNIOrigen { get; set; }

        public string TelefonoOrigen { get; set; }

        public string FaxOrigen { get; set; }

        public string CitesOrigen { get; set; }

        public string DireccionOrigen { get; set; }

        public string CPOrigen { get; set; }

        public string EmailOrigen { get; set; }

        public string NZOrigen { get; set; }

        public string CiudadOrigen { get; set; }

        public string ProvinciaOrigen { get; set; }

        public string PaisOrigen { get; set; }

        public DateTime? FechaRecepcion { get; set; }

        public string ObservacionOrigen { get; set; }

        #endregion

        #region Destino


        public string DNIDestino { get; set; }

        public string TelefonoDestino { get; set; }

        public string FaxDestino { get; set; }

        public string CitesDestino { get; set; }

        public string DireccionDestino { get; set; }

        public string CPDestino { get; set; }

        public string EmailDestino { get; set; }

        public string NZDestino { get; set; }

        public string CiudadDestino { get; set; }

        public string ProvinciaDestino { get; set; }

        public string PaisDestino { get; set; }

        public DateTime? FechaEnvio { get; set; }

        public string ObservacionDestino { get; set; }

        #endregion

        /// <summary>
        /// Holds a comma-separated list of document paths, which listaRutaArchivos splits.
        /// </summary>
        public string RutaArchivos { get; set; }

        /// <summary>
        /// Each get builds a new list. Split keeps empty entries and does not trim, so "a,,b"
        /// yields "a", "" and "b", and "a, b" yields " b".
        /// </summary>
        public List<string> listaRutaArchivos
        {
            get 
            {
                List<string> lista = new List<string>();

                if (!string.IsNullOrEmpty(RutaArchivos))
                {
                    foreach (string item in RutaArchivos.Split(','))
                    {
                        lista.Add(item);
                    }
                }
                
                return lista; 
            }
        }

        /// <summary>
        /// Species and enclosure start at -1. Genus, subspecies and the parent ids keep their
        /// default of 0, which the code also treats as unresolved.
        /// </summary>
        public clsImportador()
        {
            this.idEspecie = -1;
            this.idRecinto = -1;
            this.idTipo = 1;
            this.sexo = Individuo.ETipoSexo.Desconocido;
        }

        /// <summary>
        /// Returns null unless the enclosure, species, state and type ids are all at least 1, and
        /// the row has either origin data or both internal parent ids. The list caller keeps any
        /// row that gets null. _paises is used to turn country names into IDs.
        /// </summary>
        public IndividuoCompleto GenerarIndiviuoCompleto(ItemsLista _paises)
        {
            IndividuoCompleto nuevo = null;

            if (this.idRecinto < 1)
            {
                return null;
            }
            if (this.idEspecie < 1)
            {
                return null;
            }
            if (this.idEstado < 1)
            {
                return null;
            }
            if (this.idTipo < 1)
            {
                return null;
            }
            
            nuevo = new IndividuoCompleto();
            nuevo.DatosProcedencia1 = new Procedencia();
            nuevo.DatosProcedencia1.ID = this.idTipo;
            nuevo.DatosRecinto.ID = this.idRecinto;
            nuevo.DatosEspecie.ID = this.idEspecie;
            nuevo.DatosGenero.ID = this.idGenero;
            nuevo.DatosEstado.ID = this.idEstado;
            nuevo.DatosSubespecie = new Item();
            nuevo.DatosSubespecie.ID = this.idSubespecie;
            nuevo.Cites = this.DocCites;
            nuevo.Anilla = this.Anilla;
            nuevo.Microchip = this.Chip;
            nuevo.Identificador = this.Identificador;
            nuevo.Sexo = this.sexo;
            nuevo.Marca = this.Marca;

            // A known birth date also marks the birth as reported, with today's date.
            if (this.fechaNacimiento.HasValue)
            {
                nuevo.FechaNacimiento = this.fechaNacimiento.Value;
                nuevo.FechaRemitidoNacimiento = DateTime.Today;
                nuevo.RemitidoNacimiento = true;
            }

            // This branch runs when either parent ring is missing, or when an origin name is
            // given. A row with both rings and an origin name therefore still records external
            // parents and never sets the internal parent ids.
            if ((this.AnillaMadre == null || this.AnillaMadre == string.Empty) ||
                (this.AnillaPadre == null || this.AnillaPadre == string.Empty) || 
                (!string.IsNullOrEmpty(this.NombreOrigen)))
            {
                // Only an empty string becomes "Desconocido". A null NombreOrigen is copied as
                // null.
                if (this.NombreOrigen == string.Empty)
                {
                    this.NombreOrigen = "Desconocido";
                }
                if (nuevo.DatosOrigen == null)
                {
                    nuevo.DatosOrigen = new Origen();
                }

                nuevo.DatosOrigen.Nombre = this.NombreOrigen;
                nuevo.DatosOrigen.DNI = this.DNIOrigen;
                nuevo.DatosOrigen.telefono = this.TelefonoOrigen;
                nuevo.DatosOrigen.Fax = this.FaxOrigen;
                nuevo.DatosOrigen.Cites = this.CitesOrigen;
                nuevo.DatosOrigen.Direccion = this.DireccionOrigen;
                nuevo.DatosOrigen.CodigoPostal = this.CPOrigen;
                nuevo.DatosOrigen.email = this.EmailOrigen;
                nuevo.DatosOrigen.NucleoZ = this.NZOrigen;
                nuevo.DatosOrigen.Ciudad = this.CiudadOrigen;
                nuevo.DatosOrigen.Region = this.ProvinciaOrigen;

                // Both rings are stored as external parents even when one of them is empty or
                // null.
                nuevo.MadreExterno = this.AnillaMadre;
                nuevo.PadreExterno = this.AnillaPadre;

                List<Item> listaItemOrigen = null;
                
                // Countries are compared in upper case. Exactly one match is needed: no name, no
                // match or several matches all fall through to 999.
                if(!string.IsNullOrEmpty(this.PaisOrigen)) 
                {
                     listaItemOrigen = _paises.Where(it => it.Texto.ToUpper().Equals(this.PaisOrigen.ToUpper())).ToList();
                }

                if(listaItemOrigen != null && listaItemOrigen.Count == 1)
                {
                    nuevo.DatosOrigen.DatosPais.ID = listaItemOrigen[0].ID;
                }
                else
                {
                    nuevo.DatosOrigen.DatosPais.ID = 999;
                }
                
                // When no receipt date is given, the entry date defaults to today.
                if (this.FechaRecepcion.HasValue)
                {
                    nuevo.DatosOrigen.FechaEntrada = this.FechaRecepcion.Value;
                }
                else
                {
                    nuevo.DatosOrigen.FechaEntrada = DateTime.Today.Date;
                }
                
                nuevo.DatosOrigen.Observaciones = this.ObservacionOrigen;
            }
            else if(this.idPadre > 0 && this.idMadre > 0)
            {
                // Reached only when both rings are present, no origin name is given, and both
                // parents are already resolved internally.
                nuevo.IDMadreInterno = this.idMadre;

                nuevo.IDPadreInterno = this.idPadre;
                nuevo.DatosOrigen = null;
            }
            else
            {
                // Example: both rings are set and there is no origin, but idPadre is 5 and idMadre
                // is 0. Neither branch applies, so the row is rejected.
                return null;
            }

            nuevo.FechaMarcado = this.fechaMarcado;
            
            // Any state other than 1 needs a leaving date, which defaults to today.
            if (this.idEstado != 1)
            {
                if (this.fechaBaja.HasValue)
                {
                    nuevo.FechaBaja = this.fechaBaja.Value;
                }
                else
                {
                    nuevo.FechaBaja = DateTime.Today.Date;
                }
                
                // Only state 2 gets destination data and documents. Other non-1 states, and state
                // 1 through the outer else, end with DatosDestino set to null.
                if (this.idEstado == 2)
                {
                    if (nuevo.DatosDestino == null)
                        nuevo.DatosDestino = new Destino();

                    nuevo.DatosDestino.Nombre = this.NombreDestino;
                    nuevo.DatosDestino.DNI = this.DNIDestino;
                    nuevo.DatosDestino.telefono = this.TelefonoDestino;
                    nuevo.DatosDestino.Fax = this.FaxDestino;
                    nuevo.DatosDestino.Cites = this.CitesDestino;
                    nuevo.DatosDestino.Direccion = this.DireccionDestino;
                    nuevo.DatosDestino.CodigoPostal = this.CPDestino;
                    nuevo.DatosDestino.email = this.EmailDestino;
                    nuevo.DatosDestino.NucleoZ = this.NZDestino;
                    nuevo.DatosDestino.Ciudad = this.CiudadDestino;
                    nuevo.DatosDestino.Region = this.ProvinciaDestino;
                    nuevo.DatosDestino.Observaciones = this.ObservacionDestino;
                    
                    List<Item> listaItemDestino = null;

                    if (!string.IsNullOrEmpty(this.PaisDestino))
                    {
                        listaItemDestino = _paises.Where(it => it.Texto.ToUpper().Equals(this.PaisDestino.ToUpper())).ToList();
                    }

                    if (listaItemDestino != null && listaItemDestino.Count == 1)
                    {
                        nuevo.DatosDestino.DatosPais.ID = listaItemDestino[0].ID;
                    }
                    else
                    {
                        nuevo.DatosDestino.DatosPais.ID = 999;
                    }


                    // FechaSalida is copied as a nullable value with no default, unlike FechaBaja
                    // above.
                    nuevo.DatosDestino.FechaSalida = this.FechaEnvio;

                    // Each path is turned into a Documento named after the last backslash segment and
                    // attached to the bird. For example, "C:\docs\a.pdf" is named "a.pdf".
                    Documento itemDocumeto = new Documento();

                    foreach (string rutaDocumento in this.listaRutaArchivos)
                    {
                        itemDocumeto = new Documento();

                        itemDocumeto.Texto = rutaDocumento;

                        string[] itemNombreRuta = rutaDocumento.Split('\\');

                        itemDocumeto.Nombre = itemNombreRuta[itemNombreRuta.Length - 1];
                        nuevo.ListaDocumentos.Add(itemDocumeto);
                    }

                }
                else
                {
                    nuevo.DatosDestino = null;
                }
            }
            else
            {
                nuevo.DatosDestino = null;
            }


            return nuevo;
        }

        /// <summary>
        /// Returns null when either ring is exactly the empty string, though null rings pass this
        /// check. Only unresolved sides keep their ring. For example, idPadre 12, AnillaMadre "X"
        /// and idMadre 0 give clsPadres("", "X").
        /// </summary>
        public clsPadres generarPadres()
        {
            string madre = string.Empty;
            string padre = string.Empty;


            if ((AnillaPadre == string.Empty) || (AnillaMadre == string.Empty))
            {
                return null;
            }

            if (idPadre < 1)
            {
                padre = AnillaPadre;
            }

            if (idMadre < 1)
            {
                madre = AnillaMadre;
            }

            return new clsPadres(padre, madre);
        }

        /// <summary>
        /// Each side is compared case-insensitively by ring, and its id is copied only when the
        /// incoming id is above 0. A null ring on either side throws from ToUpper, and the
        /// exception is rethrown.
        /// </summary>
        public void InsertarPadres(clsPadres pais)
        {
            try
            {
                if ((AnillaMadre.ToUpper().Equals(pais.AnillaMadre.ToUpper()) && (pais.idMadre > 0)))
                {
                    this.idMadre = pais.idMadre;
                }
                if ((AnillaPadre.ToUpper().Equals(pais.AnillaPadre.ToUpper()) && (pais.idpadre > 0)))
                {
                    this.idPadre = pais.idpadre;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills an unresolved parent from an existing individual whose ring or microchip matches
        /// exactly (case-sensitive) and whose sex fits the role. An individual whose sex is
        /// Desconocido never matches.
        /// </summary>
        public void InsertarPadre(IndividuoCompleto _individuo)
        {
            try
            {
                if (this.idPadre < 1 && this.AnillaPadre != null && this.AnillaPadre != string.Empty && _individuo.Sexo == Individuo.ETipoSexo.Macho) 
                {
                    if (this.AnillaPadre.Equals(_individuo.Anilla) || this.AnillaPadre.Equals(_individuo.Microchip))
                    {
                        this.idPadre = _individuo.ID;
                    }
                }

                if (this.idMadre < 1 && this.AnillaMadre != null && this.AnillaMadre != string.Empty && _individuo.Sexo == Individuo.ETipoSexo.Hembra)
                {
                    if (this.AnillaMadre.Equals(_individuo.Anilla) || this.AnillaMadre.Equals(_individuo.Microchip))
                    {
                        this.idMadre = _individuo.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null once the species is resolved. The scientific name joins genus and species
        /// with a space, so "Ara" and "macao" give "Ara macao". IDGenero is copied from the row, so
        /// genera have to be inserted first, or it stays 0.
        /// </summary>
        public Especie GenerarEspecies()
        {
            if (this.idEspecie > 0)
            {
                return null;
            }

            Especie nuevaEspecie = new Especie();

            nuevaEspecie.NombreCientifico = this.Genero + " " + this.Especie;
            nuevaEspecie.Nombre = this.Especie;
            nuevaEspecie.NombreComun = string.Empty;
            nuevaEspecie.DiametroAnilla = this.DiametroAnilla;
            nuevaEspecie.DiasAnillado = this.DiasAnillado;
            nuevaEspecie.TiempoIncubacion = this.DiasIncubacion;
            nuevaEspecie.DatosAnexoUE.ID = 13;
            nuevaEspecie.DatosApendiceCites.ID = 7;
            nuevaEspecie.IDGenero = this.idGenero;

            return nuevaEspecie;
        }

        /// <summary>
        /// Returns null once idGenero is above 0. The default of 0 counts as unresolved, so a genus
        /// is generated.
        /// </summary>
        public Item GenerarGeneros()
        {
            Item item = new Item();

            if (this.idGenero > 0)
            {
                return null;
            }

            item.Texto = this.Genero;

            return item;
        }

        /// <summary>
        /// The subspecies is linked to the row's current idEspecie, so species must be inserted
        /// first, or the link carries -1.
        /// </summary>
        public ItemRelacionado GenerarSubEspecies()
        {
            ItemRelacionado item = new ItemRelacionado();

            if (this.idSubespecie > 0)
            {
                return null;
            }

            item.IDrelacionado = this.idEspecie;
            item.Texto = this.SubEspcie;

            return item;
        }

        /// <summary>
        /// The name is matched case-insensitively, and the match overwrites idEspecie even if it
        /// was already set. A null Especie on either side throws.
        /// </summary>
        public void InsertarEspecie(Especie item)
        {
            try
            {
                if (this.Especie.ToUpper().Equals(item.Nombre.ToUpper()))
                {
                    this.idEspecie = item.ID;
                }
            }
            catch (Exception ex) 
            {                
                throw ex;
            }
        }

        public void InsertarGenero(Item _item)
        {
            try
            {
                if (this.Genero.ToUpper().Equals(_item.Texto.ToUpper()))
                {
                    this.idGenero = _item.ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A match also needs the same species id, so a subspecies with the same name under another
        /// species is ignored.
        /// </summary>
        public void InsertarSubespecie(ItemRelacionado _item)
        {
            try
            {
                if (this.SubEspcie.ToUpper().Equals(_item.Texto.ToUpper()) && _item.IDrelacionado == this.idEspecie)
                {
                    this.idSubespecie = _item.ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The enclosure text is used as both name and code. The new enclosure gets today's date
        /// and a DatosTipo ID of 1.
        /// </summary>
        public Recinto GenerarRecintos()
        {
            try
            {
                Recinto item = new Recinto();

                if (this.idRecinto > 0)
                {
                    return null;
                }

                item.Nombre = this.Recinto;
                item.Codigo = this.Recinto;
                item.FechaAlta = DateTime.Now.Date;
                if (item.DatosTipo == null)
                    item.DatosTipo = new Item();

                item.DatosTipo.ID = 1;

                return item;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Only rows that have no enclosure yet take the ID, compared case-insensitively by name.
        /// </summary>
        public void InsertarRecintos(Recinto recinto)
        {
            try
            {
                if (this.idRecinto < 1)
                {
                    if (this.Recinto.ToUpper().Equals(recinto.Nombre.ToUpper()))            
                    {
                        this.idRecinto = recinto.ID;
                    }
                }
            }
            catch (Exception ex) 
            { 
                throw ex; 
            }
        }
    }

    /// <summary>
    /// Owns the imported rows. Each batch method walks every row in the list, and GenerarIndividuos
    /// and Eliminar remove rows from it.
    /// </summary>
    public class clsImportadorLista
    {
        private List<clsImportador> listaImportador = new List<clsImportador>();

        public int Count { get { return listaImportador.Count; } }

        public void add(clsImportador item)
        {
            listaImportador.Add(item);

        }

        /// <summary>
        /// Generar los padres que no existen todavía.
        /// </summary>
        public clsPadresLista GenerarPadres()
        {
            // Rows are not deduplicated here, so two rows with the same parents add two entries.
            clsPadresLista lPaises = new clsPadresLista();

            clsPadres paises;

            foreach (clsImportador item in listaImportador)
            {
                paises = item.generarPadres();

                if (paises != null)
                {
                    lPaises.add(paises);
                }
            }

            return lPaises;
        }

        /// <summary>
        /// Every existing individual is offered to each row that is still missing a parent and has
        /// a ring for it. The work grows with rows times individuals.
        /// </summary>
        public void InsertarPadres(List<IndividuoCompleto> _lista)
        {
            foreach (IndividuoCompleto item in _lista)
            {
                foreach (clsImportador imp in listaImportador)
                {
                    if (((imp.idMadre < 1) && (imp.AnillaMadre != null && imp.AnillaMadre != string.Empty)) || ((imp.idPadre < 1) && (imp.AnillaPadre != null && imp.AnillaPadre != string.Empty)))
                    {
                        imp.InsertarPadre(item);
                    }
                }
            }
        }

        /// <summary>
        /// After this, generarPadres returns null for every row. GenerarIndiviuoCompleto then takes
        /// the origin branch for each row, because both rings are empty.
        /// </summary>
        public void borrarPadresInternos()
        {
            foreach (clsImportador item in listaImportador)
            {
                item.AnillaMadre = string.Empty;
                item.AnillaPadre = string.Empty;
            }
        }
                
        /// <summary>
        /// Eliminar una tupla de la lista de individuos
        /// </summary>
        /// <param name="item">elemento a eliminar</param>
        public void Eliminar(clsImportador item)
        {
            try
            {
                listaImportador.Remove(item);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Countries are loaded once per call. Rows are removed after the loop, because removing
        /// from a List inside its own foreach throws InvalidOperationException.
        /// </summary>
        public List<IndividuoCompleto> GenerarIndividuos()
        {
            try
            {
                ItemsLista paises = (new NegocioMaestros()).ListarPaises();

                List<clsImportador> listaRemove = new List<clsImportador>();

                List<IndividuoCompleto> listaCreados = new List<IndividuoCompleto>();

                IndividuoCompleto individuoCreado;

                foreach (clsImportador item in listaImportador)
                {
                    individuoCreado = item.GenerarIndiviuoCompleto(paises);
                    if (individuoCreado != null)
                    {
                        listaCreados.Add(individuoCreado);
                        listaRemove.Add(item);
                    }
                }

                foreach (clsImportador item in listaRemove)
                {
                    listaImportador.Remove(item);
                }

                return listaCreados;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// This method differs from InsertarPadres(List&lt;IndividuoCompleto&gt;) only by the case
        /// of its name. The inner loop stops as soon as both parent ids of the row are resolved.
        /// </summary>
        public void insertarPadres(List<clsPadres> lista)
        {
            try
            {
                foreach (clsImportador item in listaImportador)
                {
                    if (item.idPadre < 1 || item.idMadre < 1)
                    {
                        foreach (clsPadres pais in lista)
                        {
                            if (item.idPadre >= 1 && item.idMadre >= 1)
                                break;

                            item.InsertarPadres(pais);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        public EspecieLista GenerarEspecies()
        {
            try
            {
                // New species are deduplicated through BuscarNombre on Nombre, which holds only
                // the species part. Two rows such as "A x" and "B x" therefore yield a single
                // entry.
                EspecieLista listaCreados = new EspecieLista();

                Especie especieCreada;

                foreach (clsImportador item in listaImportador)
                {
                    especieCreada = item.GenerarEspecies();
                    // GenerarEspecies on a row returns null once its species is known, and such a
                    // row adds nothing.
                    if (especieCreada != null && listaCreados.BuscarNombre(especieCreada.Nombre) < 0)
                    {
                        listaCreados.Add(especieCreada);
                    }
                }

                return listaCreados;
            }
            catch (Exception ex) { throw ex; }
        }

        public ItemsLista GenerarGeneros()
        {
            try
            {
                // New genera are deduplicated through BuscarTexto on the genus text, and a
                // negative result counts as not yet collected.
                ItemsLista listaCreados = new ItemsLista();

                Item itemCreado;

                foreach (clsImportador item in listaImportador)
                {
                    itemCreado = item.GenerarGeneros();
                    if (itemCreado != null && listaCreados.BuscarTexto(itemCreado.Texto) < 0)
                    {
                        listaCreados.Add(itemCreado);
                    }
                }

                return listaCreados;
            }
            catch (Exception ex) { throw ex; }
        }

        public List<ItemRelacionado> GenerarSubEspecies()
        {
            try
            {
                ItemRelacionado sub;

                // Because the parent species id is part of the key, subspecies "a" under species 3
                // and under species 4 are both kept.
                List<ItemRelacionado> listaCreados = new List<ItemRelacionado>();

                foreach (clsImportador item in listaImportador)
                {
                    sub = item.GenerarSubEspecies();
                    // The row's subspecies is compared with the Texto of the subspecies already
                    // collected, and a row whose subspecies is resolved returns null and adds nothing.
                    if (sub != null && listaCreados.Where( it => it.Texto.Equals(sub.Texto) && it.IDrelacionado == sub.IDrelacionado).ToList().Count < 1)
                    {
                        listaCreados.Add(sub);
                    }
                }

                return listaCreados;
            }
            catch (Exception ex) { throw ex; }
        }

        public void InsertarEspecies(EspecieLista especies)
        {
            try
            {
                int pos = -1;
                foreach (clsImportador item in listaImportador)
                {
                    // The list lookup finds a candidate, and InsertarEspecie then checks the name
                    // again case-insensitively before copying the ID.
                    pos = especies.BuscarNombre(item.Especie);

                    if (pos > -1)
                    {
                        item.InsertarEspecie(especies[pos]);
                    }
                }
                
            }
            catch (Exception ex) { throw ex; }
        }

        public void InsertarGeneros(ItemsLista _generos)
        {
            try
            {
                int pos = -1;
                foreach (clsImportador item in listaImportador)
                {
                    pos = _generos.BuscarTexto(item.Genero);

                    if (pos > -1)
                    {
                        item.InsertarGenero(_generos[pos]);
                    }
                }

            }
            catch (Exception ex) { throw ex; }
        }

        public void InsertarSubespecies(List<ItemRelacionado> _subEspecies)
        {
            try
            {
                foreach (clsImportador item in listaImportador)
                {
                    // Both text and species id must match exactly, with case-sensitive text. No
                    // match or several matches leave the row unresolved.
                    List<ItemRelacionado> aux = _subEspecies.Where( it => it.IDrelacionado == item.idEspecie && it.Texto.Equals(item.SubEspcie)).ToList();

                    if(aux.Count == 1)
                    {
                        item.InsertarSubespecie(aux[0]);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /////////////////////// RECINTO

        public RecintoLista GenerarRecintos()
        {
            try
            {
                RecintoLista listaCreados = new RecintoLista();

                Recinto itemCreado;

                foreach (clsImportador item in listaImportador)
                {
                    itemCreado = item.GenerarRecintos();

                    if (itemCreado != null)
                    {
                        // Enclosures are deduplicated by name, so rows that share an unresolved
                        // enclosure produce one entry.
                        if (listaCreados.BuscarNombre(itemCreado.Nombre) < 0)
                        {
                            listaCreados.Add(itemCreado);
                        }
                    }
                }
                return listaCreados;
            }
            catch (Exception ex) { throw ex; }
        }

        public void InsertarRecintos(RecintoLista listaRecinto)
        {
            try
            {
                int pos = -1;
                foreach (clsImportador item in listaImportador)
                {
                    // InsertarRecintos on the row ignores the match when the row already has an
                    // enclosure ID.
                    pos = listaRecinto.BuscarNombre(item.Recinto);

                    if (pos > -1)
                    {
                        item.InsertarRecintos(listaRecinto[pos]);
                    }
                }

            }
            catch (Exception ex) { throw ex; }
        }
    }
}

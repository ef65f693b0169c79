/*
 * Imports a spreadsheet of animals into the active collection through a small window. The user
 * picks a workbook, and btnImportar_Click runs Importar. Importar calls leer, which has
 * CrearConexion copy sheet Hoja1 into hoja, builds one entry per row, and records the workbook's
 * folder in directorio. Genera, species, subspecies and enclosures named in the rows are then
 * matched against the database or created, in that order, and each resolved list is handed back to
 * the row list. ImportarIndividuosYPadres then saves the individuals in repeated passes, linking
 * parents found by ring number and copying attached documents from directorio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ExcelDataReader;
using Selrilia.Negocio;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases_Auxiliares;

namespace Selrilia.Presentacion.Utilidades
{
    public partial class formImportarPlantel : Form
    {
        /// <summary>
        /// Filled by CrearConexion each time a file is read.
        /// </summary>
        private DataTable hoja = null;

        /// <summary>
        /// Every database call made by the import goes through these three objects and passes
        /// UsuarioActivo.IDColeccionActiva.Value, so all lookups and inserts are scoped to the
        /// active collection.
        /// </summary>
        private NegocioEspecies negocio_especies = new NegocioEspecies();
        private NegocioRecintos negocio_recintos = new NegocioRecintos();
        private NegocioIndividuos negocio_individuos = new NegocioIndividuos();

        /// <summary>
        /// Caches of database rows, used only for name matching. They are reloaded by
        /// BuscarEspciesBD, BuscarCrearSubEspecie and BuscarCrearRecintos, and are not refreshed
        /// after the inserts those methods make.
        /// </summary>
        private ItemsLista generos_BD = new ItemsLista();
        private ItemsLista subEspecie_BD = new ItemsLista();
        private EspecieLista especies_BD = new EspecieLista();
        private RecintoLista recintos_BD = new RecintoLista();

        /// <summary>
        /// Supplies the localized message and caption texts that btnImportar_Click looks up by key.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager RecursosLocales = new System.ComponentModel.ComponentResourceManager(typeof(formImportarPlantel));
        /// <summary>
        /// Folder of the chosen workbook with a trailing backslash, or empty before any read. leer
        /// sets it, and GuardarIndividuosCompletos prefixes it to each document path.
        /// </summary>
        private string directorio = string.Empty;

        public formImportarPlantel()
        {
            InitializeComponent();            
        }

        private void btnBusarDoc_Click(object sender, EventArgs e)
        {
            // The filter admits any extension starting with .xls, so .xls, .xlsx and .xlsm files
            // all show in the dialog.
            OpfDialog.Filter = "Archivos Excel(*.xls,*.xlsx)|*.xls*;.xlsx;";
            OpfDialog.Title = "Indique un archivo excel para importar";
            // Clears the designer's default name "openFileDialog1" so the dialog opens with an
            // empty file name.
            OpfDialog.FileName = "";
            if (OpfDialog.ShowDialog() == DialogResult.OK)
            {
                // The import itself reads OpfDialog.FileName, not this box. The box only decides
                // whether btnImportar_Click goes ahead.
                txbArchivo.Text = OpfDialog.FileName;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                string cabecera;
                // Comprobamos el archivo y programamos el RETURN
                List<EResultados> resultados = new List<EResultados>();
                // An empty box shows the missing-file message and nothing is read.
                if (txbArchivo.Text != string.Empty)
            {
                    // Importar returns false only when leer returned null. leer has already shown
                    // its own error by then, so no second message is given here.
                    if (this.Importar(resultados))
                {
                        // Todo Ok
                        string descripcion = RecursosLocales.GetString("zzzImportacionOk");
                        cabecera = RecursosLocales.GetString("zzzImportacion");
                        MessageBox.Show(descripcion, cabecera, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                    {
                    // Indica la ruta del archivo a Importar
                    string descripcion = RecursosLocales.GetString("zzzmsgFaltaArchivo");
                    cabecera = RecursosLocales.GetString("zzzcabFaltaArchivo");
                    MessageBox.Show(descripcion, cabecera, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the whole import chain ends up here, including a bad date
                // cell or a failed database call. Rows saved before the failure stay saved.
                frmMensajeError frm = new frmMensajeError("", "", ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Realiza la importación del plantel de aves y padres.
        /// </summary>
        /// <returns> Indica si se ha podido leer el archivo e importar el plantel. </returns>
        private Boolean Importar(List<EResultados> listaResultados)
        {
            try
            {
                // Leemos el excel
                clsImportadorLista lista_plantel = leer();
                // A null list means the workbook could not be opened or read. leer has already
                // told the user.
                if (lista_plantel == null)
            {
                    return false;
                }

                progresBar.Visible = true;
                progresBar.Minimum = 0;
                // The bar spans the number of rows read. ImportarIndividuosYPadres later sets its
                // value from the number of saved individuals.
                progresBar.Maximum = lista_plantel.Count;

                // Each group of three steps follows the same pattern. The row list derives the
                // distinct items, a BuscarCrear method resolves them against the database, and the
                // resolved list is passed back to the row list.
                ItemsLista generos = lista_plantel.GenerarGeneros();
                ItemsLista generos_plantel = BuscarCrearGeneros(generos);
                lista_plantel.InsertarGeneros(generos_plantel);

                // Generamos una lista de especies
                EspecieLista especies = lista_plantel.GenerarEspecies();
                EspecieLista especies_plantel = BuscarCrearEspecies(especies);
                lista_plantel.InsertarEspecies(especies_plantel);

                List<ItemRelacionado> subespecies = lista_plantel.GenerarSubEspecies();
                List<ItemRelacionado> subespecies_plantel = BuscarCrearSubEspecie(subespecies);
                lista_plantel.InsertarSubespecies(subespecies_plantel);

                // Procesamos los recintos
                RecintoLista recintos = lista_plantel.GenerarRecintos();
                RecintoLista recintos_plantel = BuscarCrearRecintos(recintos);
                lista_plantel.InsertarRecintos(recintos_plantel);

                // Procesamos los padres(no tendran docs)
                ImportarIndividuosYPadres(lista_plantel, 0, listaResultados);
                
                // Returns true even when rows were skipped, for example because their ring already
                // exists. Those rows add no entry to listaResultados.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Works in recursive passes, where vez is the pass number starting at 0. Each pass looks
        /// up the listed parents in the database, saves whatever GenerarIndividuos returns, and
        /// recurses while listado.Count is above zero. A later pass that yields no individuals
        /// calls borrarPadresInternos and saves what GenerarIndividuos returns after that, which
        /// ends the recursion.
        /// </summary>
        private Boolean ImportarIndividuosYPadres(clsImportadorLista listado, int vez, List<EResultados> listaResultados)
        {            
            try
            {
                // Buscamos los padres            
                clsPadresLista listaPadres = listado.GenerarPadres();
                List<IndividuoCompleto> progenitoresComprobados = BuscarPadres(listaPadres);
                // Only parents already in the database are inserted. BuscarPadres drops those it
                // cannot find by ring.
                if (progenitoresComprobados.Count > 0)
                {
            // Los guardamos
                    listado.InsertarPadres(progenitoresComprobados);
                }

                // El resto de individuos
                List<IndividuoCompleto> individuos = listado.GenerarIndividuos();
                
                // With vez at 0 this branch is never taken. The first pass always saves and may
                // recurse even when it found no individuals.
                if (individuos.Count == 0 && vez > 0)
                {
                    listado.borrarPadresInternos();
                    List<IndividuoCompleto> listaRestos = listado.GenerarIndividuos();
                    if (listaRestos.Count > 0)
            {
                        GuardarIndividuosCompletos(listaRestos, listaResultados);
                    }
                }
                else
                {
                    this.GuardarIndividuosCompletos(individuos, listaResultados);
                    if (listado.Count > 0)
                    {
                        vez = vez + 1;
                        this.ImportarIndividuosYPadres(listado, vez, listaResultados);
                    }                   
                }

                // This runs after the recursive call returns, and nothing is added to
                // listaResultados after that. So every level writes the same value. Example: 10
                // rows and 3 saved gives Maximum 10 and Value 7.
                progresBar.Value = progresBar.Maximum - listaResultados.Count;
                    
                return true;
        }
            catch (Exception ex)
        {
                throw ex;
        }
        }
           

        /// <summary>
        /// Returns only the progenitors whose ring matches a stored individual exactly. Each one
        /// gets the ID and Sexo of the first match.
        /// </summary>
        private List<IndividuoCompleto> BuscarPadres(clsPadresLista listaPadres)
        {
            try
            {
                List<IndividuoCompleto> progenitoresComprobados = new List<IndividuoCompleto>();
                IndividuoLista result;
                //Primero buscamos los padres
                foreach (IndividuoCompleto progenitor_i in listaPadres.GenerarListaProgenitores())
                {
                    // Buscamos el Id del progenitor
                    FiltroIndividuos filtro_especimen_progenitor = new FiltroIndividuos();
                    filtro_especimen_progenitor.BuscarAnillaExacta(progenitor_i.Anilla);
                    result = negocio_individuos.Listar(filtro_especimen_progenitor, UsuarioActivo.IDColeccionActiva.Value);
                    // Progenitors with no match are left out of the result without any message.
                    if (result.Count > 0)
                    {
                        progenitor_i.ID = result[0].ID;
                        progenitor_i.Sexo = result[0].Sexo;
                        progenitoresComprobados.Add(progenitor_i);                        
                    }
                }
                
                return progenitoresComprobados;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves each individual unless one with the same ring already exists in the active
        /// collection. An individual with an empty ring skips the lookup, so result stays an empty
        /// list and it is always saved.
        /// </summary>
        private void GuardarIndividuosCompletos(List<IndividuoCompleto> lista, List<EResultados> listaResultados)
        {
            try
            {
                EResultados resultado;
                FiltroIndividuos filtro_especimen_progenitor;
                IndividuoLista result;
                foreach (IndividuoCompleto individuo_i in lista)
                {
                    result = new IndividuoLista();
                    filtro_especimen_progenitor = new FiltroIndividuos();
                    if (!string.IsNullOrEmpty(individuo_i.Anilla))
                        {
                        filtro_especimen_progenitor.BuscarAnillaExacta(individuo_i.Anilla);
                        result = negocio_individuos.Listar(filtro_especimen_progenitor, UsuarioActivo.IDColeccionActiva.Value);
                    }
                    // A non-empty result means the ring is already stored. The individual is
                    // skipped and listaResultados does not grow.
                    if (result.Count == 0)
                    {
                        resultado = negocio_individuos.ImportarCompleto(individuo_i, UsuarioActivo.IDColeccionActiva.Value);
                        // An Incorrecto result gets neither documents nor an entry in
                        // listaResultados, so it does not move the progress bar.
                        if (resultado != EResultados.Incorrecto)
                    {
                            if (individuo_i.ListaDocumentos != null && individuo_i.ListaDocumentos.Count > 0)
                            {
                                foreach (Documento doc_i in individuo_i.ListaDocumentos)
                                {
                                    // The document path is the workbook's folder plus doc_i.Texto.
                                    // Example: a workbook at C:\data\plantel.xlsx with Texto
                                    // "docs\a.pdf" reads C:\data\docs\a.pdf.
                                    Clases.IU.Util.GuardarArchivo(directorio + doc_i.Texto, individuo_i.ID, doc_i.Nombre);
                                }
                            }
                            listaResultados.Add(resultado);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Busca o crea las especies en la base de datos
        /// </summary>
        /// <param name="especies_plantel"></param>
        /// <returns></returns>
        private EspecieLista BuscarCrearEspecies(EspecieLista especies_plantel)
        {
            try
            {
                // Reloads the species and genera caches on every call, then matches each input
                // species by name. A match contributes the database object. An unmatched name that
                // is not empty is created and the input object is returned. Empty names are
                // dropped, so the result can be shorter than the input.
                EspecieLista especies = new EspecieLista();

                //Cargamos las especies
                  this.BuscarEspciesBD();
                
                //Ahora buscamos el nombre dentro de la base de datos

                int resultado_busqueda = -1;
                foreach (Especie especie_i in especies_plantel)
                {
                    // especies_BD is not reloaded inside this loop. A missing name that appears
                    // twice in the input therefore reaches Nueva twice.
                    resultado_busqueda = especies_BD.BuscarNombre(especie_i.Nombre);
                    if (resultado_busqueda > -1)
                    {
                        especies.Add(especies_BD[resultado_busqueda]);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(especie_i.Nombre))
                        {
                            // The new species is linked to especie_i.IDGenero as it stands on the
                            // input object.
                            negocio_especies.Nueva(especie_i, UsuarioActivo.IDColeccionActiva.Value, especie_i.IDGenero);
                            especies.Add(especie_i);
                        }
                    }
                }

                return especies;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Busca o crea los generos en la base de datos
        /// </summary>
        /// <param name="especies_plantel"></param>
        /// <returns></returns>
        private ItemsLista BuscarCrearGeneros(ItemsLista especies_plantel)
        {
            // Receives and returns genera, despite the parameter name, and matches them by Texto.
            // The caches load here only when generos_BD is empty. Otherwise the genera from the
            // last BuscarEspciesBD call are reused.
            ItemsLista generos = new ItemsLista();

            if (generos_BD == null || generos_BD.Count == 0)
            {
                //Cargamos las especies
                this.BuscarEspciesBD();
            }
                
            //Ahora buscamos el nombre dentro de la base de datos

            int resultado_busqueda = -1;
            foreach (Item especie_i in especies_plantel)
            {
                resultado_busqueda = generos_BD.BuscarTexto(especie_i.Texto);
                if (resultado_busqueda > -1)
            {
                    generos.Add(generos_BD[resultado_busqueda]);
                }
                else 
                {
                    // Genera with empty text are neither created nor returned.
                    if (!string.IsNullOrEmpty(especie_i.Texto))
                    {
                        negocio_especies.NuevoGenero(especie_i, UsuarioActivo.IDColeccionActiva.Value);
                        generos.Add(especie_i);
                    }
                }
            }
            return generos;
        }

        private List<ItemRelacionado> BuscarCrearSubEspecie(List<ItemRelacionado> subespecies_plantel)
        {
            List<ItemRelacionado> subespecies = new List<ItemRelacionado>();

            // For each input subspecies, the list of subspecies related to its IDrelacionado is
            // loaded and searched by text. A match builds a new ItemRelacionado with the database
            // ID and text and the input's IDrelacionado. An unmatched non-empty text is created
            // and returned as given.
            subEspecie_BD = negocio_especies.ListarSubespecies(null);
            //Ahora buscamos el nombre dentro de la base de datos

            int resultado_busqueda = -1;
            foreach (ItemRelacionado subespecie_i in subespecies_plantel)
            {
                // Reloaded per item, so each search sees only the subspecies under that item's
                // IDrelacionado.
                this.subEspecie_BD = negocio_especies.ListarSubespecies(subespecie_i.IDrelacionado);
                resultado_busqueda = this.subEspecie_BD.BuscarTexto(subespecie_i.Texto);
                if (resultado_busqueda > -1)
            {
                    Item temp = subEspecie_BD[resultado_busqueda];
                    ItemRelacionado sub = new ItemRelacionado();
                    sub.ID = temp.ID;
                    sub.Texto = temp.Texto;
                    sub.IDrelacionado = subespecie_i.IDrelacionado;
                    subespecies.Add(sub);
                }
                else
                {
                    if (!string.IsNullOrEmpty(subespecie_i.Texto))
            {
                        negocio_especies.NuevaSubespecie(subespecie_i, subespecie_i.IDrelacionado);
                        subespecies.Add(subespecie_i);
                    }
                }
            }
            return subespecies;
        }
        /// <summary>
        /// Encapsula la busqueda de las especies en la BD en un metodo separado para hacer mas limpio el codigo.
        /// </summary>
        private void BuscarEspciesBD()
        {
            try
            {
                // Both caches are loaded for the active collection. BuscarCrearEspecies and
                // BuscarCrearGeneros rely on them being loaded together.
                especies_BD = negocio_especies.Listar(null, UsuarioActivo.IDColeccionActiva.Value);
                generos_BD = negocio_especies.ListarGeneros(UsuarioActivo.IDColeccionActiva.Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Busca o crea los recintos en la base de datos
        /// </summary>
        /// <param name="recintos_plantel"></param>
        /// <returns></returns>
        private RecintoLista BuscarCrearRecintos(RecintoLista recintos_plantel)
        {
            try
            {
                // Unlike the other resolvers, this returns every input enclosure, empty names
                // included. Matched ones take the database ID, and unmatched ones are passed to
                // Nuevo, whatever their name.
                RecintoLista recintos = new RecintoLista();
                //Cargamos los recintos
                recintos_BD = negocio_recintos.Listar(null, UsuarioActivo.IDColeccionActiva.Value);
                //Ahora buscamos el nombre dentro de la base de datos
                int resultado_busqueda = -1;
                foreach (Recinto recinto_i in recintos_plantel)
                {
                    resultado_busqueda = recintos_BD.BuscarNombre(recinto_i.Nombre);
                    if (resultado_busqueda > -1)
                    {
                        recinto_i.ID = recintos_BD[resultado_busqueda].ID;
                    }
                    else
                    {
                        negocio_recintos.Nuevo(recinto_i, UsuarioActivo.IDColeccionActiva.Value);
                    }
                    recintos.Add(recinto_i);
                }
                return recintos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lee una colección de individuos del archivo de importación Excel 
        /// seleccionado en el diálogo.
        /// </summary>
        /// <returns>Devuelve la colección de individuos cargada con los datos del excel.</returns>
        private clsImportadorLista leer()
        {
            // We only read the first sheet in the file.
            DataTableReader xlsReader = null;
            try
            {
                // CrearConexion reads the whole sheet into hoja first. Any failure there,
                // including a missing Hoja1 sheet or a file held by another process, is caught
                // below and turned into a message and a null return.
                CrearConexion();
                // Primero buscamos el directorio
                string[] rutaArchivoAux = OpfDialog.FileName.Split(new char[] { '\\' }); //Dividimos la ruta del archivo en un array
                this.directorio = string.Empty;
                string directorio_separador = "\\";
                for (int i = 0; i < rutaArchivoAux.Length-1; i++)
                {
                    this.directorio = this.directorio + rutaArchivoAux[i] + directorio_separador;
                }
                xlsReader = hoja.CreateDataReader();
            }
            catch (Exception)
            {
                MessageBox.Show("Se ha producido un error al abrir el archivo compruebe que tiene el documento cerrado e intentelo de nuevo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            clsImportadorLista lista_individuos = new clsImportadorLista();
            // Rows are read until the first one whose column 1 (B) is empty. A DBNull cell turns
            // into an empty string through ToString, so a blank cell there stops the import of all
            // later rows.
            while (xlsReader.Read())
            {
                clsImportador individuoIndepen = new clsImportador();
                // Column indexes are zero-based over A to AZ, so xlsReader[0] is column A and
                // xlsReader[48] is column AW. Cells in columns AX to AZ are copied into hoja but
                // not read here.
                if (xlsReader[1].ToString().Equals(string.Empty))
                {
                    break;
                }

                individuoIndepen.Identificador = xlsReader[0].ToString();
                individuoIndepen.Genero = xlsReader[1].ToString();
                individuoIndepen.Especie = xlsReader[2].ToString();
                individuoIndepen.SubEspcie = xlsReader[3].ToString();
                individuoIndepen.Recinto = xlsReader[4].ToString();
                individuoIndepen.Estado = xlsReader[5].ToString();
                individuoIndepen.Tipo = xlsReader[6].ToString();
                // Strips double and single quotes, so a ring typed as 'AB123 or "AB123" is stored
                // as AB123. The exact-match lookups in BuscarPadres and GuardarIndividuosCompletos
                // then compare against the stripped value.
                individuoIndepen.Anilla = xlsReader[7].ToString().Replace("\"", "").Replace("'", "").Replace("\"", "");
                individuoIndepen.Chip = xlsReader[8].ToString().Replace("\"", "").Replace("'", "").Replace("\"", "");
                if (!DBNull.Value.Equals(xlsReader[9]))
            {
                    // A date cell gives a DateTime. A text cell is parsed with the current
                    // culture, and text that cannot be parsed throws out of leer, where no catch
                    // applies, so it reaches btnImportar_Click.
                    individuoIndepen.fechaMarcado = Convert.ToDateTime(xlsReader[9]);
                }
                if (!DBNull.Value.Equals(xlsReader[10]))
                {
                    individuoIndepen.fechaNacimiento = Convert.ToDateTime(xlsReader[10]);
                }
                if (!DBNull.Value.Equals(xlsReader[11]))
                {
                    // The same cell, column L, fills both fechaAlta and FechaRecepcion.
                    individuoIndepen.fechaAlta = Convert.ToDateTime(xlsReader[11]);
                    individuoIndepen.FechaRecepcion = Convert.ToDateTime(xlsReader[11]);
                }
                if (!DBNull.Value.Equals(xlsReader[12]))
                {
                    individuoIndepen.fechaBaja = Convert.ToDateTime(xlsReader[12]);
            }

                // Sex, day counts and ring diameter are kept as raw text. Parsing them is left to
                // the importer classes.
                individuoIndepen.strSexo = xlsReader[13].ToString();
                individuoIndepen.DocCites = xlsReader[14].ToString();
                individuoIndepen.strDiasAnillado = xlsReader[15].ToString();
                individuoIndepen.strDiasIncubacion = xlsReader[16].ToString();
                individuoIndepen.strDiametroAnilla = xlsReader[17].ToString();
                // Parent rings are kept as text. The parent links are resolved later by ring in
                // ImportarIndividuosYPadres.
                individuoIndepen.AnillaPadre = xlsReader[18].ToString();
                individuoIndepen.AnillaMadre = xlsReader[19].ToString();
                individuoIndepen.NombreOrigen = xlsReader[20].ToString();
                individuoIndepen.NombreDestino = xlsReader[21].ToString();
                if (!DBNull.Value.Equals(xlsReader[22]))
            {
                    individuoIndepen.Marca = xlsReader[22].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[23]))
            {
                    individuoIndepen.DNIOrigen = xlsReader[23].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[24]))
            {
                    individuoIndepen.TelefonoOrigen = xlsReader[24].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[25]))
            {
                    individuoIndepen.FaxOrigen = xlsReader[25].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[26]))
            {
                    individuoIndepen.CitesOrigen = xlsReader[26].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[27]))
                {
                    individuoIndepen.DireccionOrigen = xlsReader[27].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[28]))
                {
                    individuoIndepen.CPOrigen = xlsReader[28].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[29]))
                {
                    individuoIndepen.EmailOrigen = xlsReader[29].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[30]))
                {
                    individuoIndepen.NZOrigen = xlsReader[30].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[31]))
                {
                    individuoIndepen.CiudadOrigen = xlsReader[31].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[32]))
                {
                    individuoIndepen.ProvinciaOrigen = xlsReader[32].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[33]))
                {
                    individuoIndepen.PaisOrigen = xlsReader[33].ToString();
                }
                // Index 34 (column AI) is not read. Origin observations come from index 35 (column
                // AJ).
                if (!DBNull.Value.Equals(xlsReader[35]))
                {
                    individuoIndepen.ObservacionOrigen = xlsReader[35].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[36]))
                {
                    individuoIndepen.DNIDestino = xlsReader[36].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[37]))
                {
                    individuoIndepen.TelefonoDestino = xlsReader[37].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[38]))
                {
                    individuoIndepen.FaxDestino = xlsReader[38].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[39]))
            {
                    individuoIndepen.CitesDestino = xlsReader[39].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[40]))
            {
                    individuoIndepen.DireccionDestino = xlsReader[40].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[41]))
            {
                    individuoIndepen.CPDestino = xlsReader[41].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[42]))
                {
                    individuoIndepen.EmailDestino = xlsReader[42].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[43]))
                {
                    individuoIndepen.NZDestino = xlsReader[43].ToString();
                }
                if (!DBNull.Value.Equals(xlsReader[44]))
            {
                    individuoIndepen.CiudadDestino = xlsReader[44].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[45]))
            {
                    individuoIndepen.ProvinciaDestino = xlsReader[45].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[46]))
            {
                    individuoIndepen.PaisDestino = xlsReader[46].ToString();
            }
                if (!DBNull.Value.Equals(xlsReader[47]))
            {
                    individuoIndepen.FechaEnvio = Convert.ToDateTime(xlsReader[47]);
            }
                if (!DBNull.Value.Equals(xlsReader[48]))
            {
                    individuoIndepen.ObservacionDestino = xlsReader[48].ToString();
            }
                lista_individuos.add(individuoIndepen);
        }

            return lista_individuos;
        }

        /// <summary>
        /// Lee el libro con ExcelDataReader en lugar del proveedor ACE OLEDB, como hacía la consulta
        /// "select * from [Hoja1$A2:AZ]" con HDR=NO: solo la hoja Hoja1, desde la fila 2, columnas
        /// A a AZ por posición, y las celdas vacías como DBNull.
        /// </summary>
        private void CrearConexion()
        {
            // Builds a 52-column table, C0 to C51, matching the 52 columns A to AZ. Every column
            // is typed object, so cells keep their own types and missing cells stay DBNull.
            hoja = new DataTable();
            for (int i = 0; i < 52; i++)
            {
                hoja.Columns.Add("C" + i, typeof(object));
            }
            // This overload of File.Open shares the file with no other process, so it fails while
            // the workbook is open elsewhere, as the form's notice warns.
            using (FileStream archivo = File.Open(OpfDialog.FileName, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader libro = ExcelReaderFactory.CreateReader(archivo))
            {
                // Walks the workbook's sheets until the one named Hoja1. If there is none,
                // InvalidDataException is thrown, and leer catches it.
                while (libro.Name != "Hoja1")
                {
                    if (!libro.NextResult())
                    {
                        throw new InvalidDataException("Hoja1");
                    }
                }
                // The first row is skipped unread, so data starts at row 2 and columns are taken
                // by position, not by header name.
                libro.Read();
                while (libro.Read())
                {
                    DataRow fila = hoja.NewRow();
                    // Rows wider than 52 fields are cut at AZ. Cells beyond a shorter row's
                    // FieldCount keep the DBNull default of a new row.
                    for (int i = 0; i < Math.Min(libro.FieldCount, 52); i++)
                    {
                        // Null cells become DBNull, so the DBNull checks in leer treat them as
                        // empty.
                        fila[i] = libro.GetValue(i) ?? DBNull.Value;
                    }
                    hoja.Rows.Add(fila);
                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closing works only while no import is running, because the import runs on the UI
            // thread.
            Close();
        }

    }
}

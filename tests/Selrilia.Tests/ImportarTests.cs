/*
 * Builds a minimal Excel workbook of breeding birds in the temp folder, imports it through the
 * "Importar plantel desde Excel" screen, and then reads the results back through the business
 * classes. EscribirXlsx assembles the sheet XML row by row and zips it with Parte. Fila fills one
 * 21-column row, where only ring, sex, birth date, parents and origin change. The test checks that
 * a single import creates the genus, species, subspecies, enclosure and birds, links each child to
 * its parents, and opens only one dialog.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;
using Selrilia.Presentacion.Utilidades;
using Xunit;

namespace Selrilia.Tests
{
    [Collection("BD")]
    public class ImportarTests
    {
        /// <summary>Un .xlsx mínimo: la hoja Hoja1 con las filas dadas, cada celda como texto.</summary>
        private static void EscribirXlsx(string ruta, params string[][] filas)
        {
            // Every cell is written as an inline string, so the package needs no shared-strings
            // part. Cell text goes into the XML as it is given, so it should be plain text.
            var hoja = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int f = 0; f < filas.Length; f++)
            {
                hoja.Append("<row r=\"" + (f + 1) + "\">");
                // Each cell reference is a column letter plus the 1-based row number, so row 0,
                // column 2 becomes "C1". The letter arithmetic only reaches 'Z', which is enough
                // for Fila's columns A to U.
                for (int c = 0; c < filas[f].Length; c++)
                    hoja.Append("<c r=\"" + (char)('A' + c) + (f + 1) + "\" t=\"inlineStr\"><is><t>" + filas[f][c] + "</t></is></c>");
                hoja.Append("</row>");
            }
            // Disposing the archive finishes the zip and closes the file, so the importer can open
            // it once this block ends.
            using (var zip = new ZipArchive(File.Create(ruta), ZipArchiveMode.Create))
            {
                Parte(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Hoja1\" sheetId=\"1\" r:id=\"h\"/></sheets></workbook>");
                Parte(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"h\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                // The sheet is closed here, after all the rows have been appended, and then
                // written at the path that the relationship in workbook.xml.rels points to.
                Parte(zip, "xl/worksheets/sheet1.xml", hoja.Append("</sheetData></worksheet>").ToString());
            }
        }

        private static void Parte(ZipArchive zip, string nombre, string xml)
        {
            // Disposing the writer flushes the XML into the entry before the next entry is
            // created.
            using (var w = new StreamWriter(zip.CreateEntry(nombre).Open())) w.Write(xml);
        }

        /// <summary>Columnas A a U: identificador, género, especie, subespecie, recinto, estado, tipo,
        /// anilla, chip, fechas de marcado, nacimiento, alta y baja, sexo, CITES, días de anillado e
        /// incubación, diámetro, anillas del padre y de la madre, origen.</summary>
        private static string[] Fila(string anilla, string sexo, string nacimiento, string padre, string madre, string origen)
        {
            // Index 17 holds "2,9", written with a decimal comma, and the test later expects it
            // back as 2.9f. Indexes 15 and 16 become DiasAnillado 8 and TiempoIncubacion 13.
            return new[] { "", "Serinus", "canaria", "parva", "Voladera 1", "A", "C", anilla, "", "", nacimiento, "", "", sexo, "", "8", "13", "2,9", padre, madre, origen };
        }

        [Fact]
        public void UnaHojaCreaGeneroEspecieSubespecieRecintoEIndividuosConSusPadres()
        {
            // The header row has only three cells. The data rows are full Fila rows.
            string ruta = Path.Combine(Path.GetTempPath(), "plantel.xlsx");
            // El hijo va antes que sus padres: se guarda en una segunda pasada.
            EscribirXlsx(ruta, new[] { "Identificador", "Género", "Especie" },
                Fila("IH-1", "H", "01/03/2020", "IP-1", "IP-2", ""),
                Fila("IP-1", "M", "01/02/2019", "", "", "Criador"),
                Fila("IP-2", "H", "02/02/2019", "", "", ""));
            using (var p = new Pantalla())
            {
                // The single queued answer accepts the first modal dialog with OK. Any further
                // dialog would be cancelled by Dialogos, and its title and detail would be added
                // to Titulos.
                p.Dialogos.Responder(m => m.DialogResult = DialogResult.OK);
                var f = (formImportarPlantel)Menus.Abrir(p, "Utilidades", "Importar plantel desde Excel");
                ((OpenFileDialog)typeof(formImportarPlantel).GetField("OpfDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).FileName = ruta;
                Pantalla.Escribir(f, "txbArchivo", ruta);
                Pantalla.Pulsar(f, "btnImportar");
                // A list holding just "Importación" means the import opened exactly one dialog. An
                // extra one would add two entries.
                Assert.Equal(new[] { "Importación" }, p.Dialogos.Titulos);
            }

            // Pantalla set the active collection to its own new one, and disposing it does not
            // reset that value, so this is the collection the import wrote to.
            int col = UsuarioActivo.IDColeccionActiva.Value;
            var especies = new NegocioEspecies();
            Especie e = especies.Listar(null, col).Single();
            Assert.Equal(new object[] { "Serinus", "canaria", 8, 13, 2.9f }, new object[] { e.NombreGenero, e.Nombre, (int)e.DiasAnillado, (int)e.TiempoIncubacion, e.DiametroAnilla });
            Assert.Equal("parva", especies.ListarSubespecies(e.ID).Single().Texto);
            Assert.Equal("Voladera 1", new NegocioRecintos().Listar(null, col).Single().Nombre);

            var negocio = new NegocioIndividuos();
            // Listar gives the summaries and Obtener reloads each bird in full, with its parents
            // and origin. Keying by Anilla would throw if two rings were the same.
            var aves = negocio.Listar(null, col).ToDictionary(i => i.Anilla, i => negocio.Obtener(i.ID));
            Assert.Equal(new[] { "IH-1", "IP-1", "IP-2" }, aves.Keys.OrderBy(k => k));
            Assert.Equal(aves["IP-1"].ID, aves["IH-1"].IDPadreInterno);
            Assert.Equal(aves["IP-2"].ID, aves["IH-1"].IDMadreInterno);
            Assert.Equal("Criador", aves["IP-1"].DatosOrigen.Nombre);
            // IP-2's origin cell was empty, and it comes back as the origin named "Desconocido".
            Assert.Equal("Desconocido", aves["IP-2"].DatosOrigen.Nombre);
            Assert.Equal(Individuo.ETipoSexo.Hembra, aves["IH-1"].Sexo);
            Assert.Equal("parva", aves["IH-1"].DatosSubespecie.Texto);
        }
    }
}

/*
 * Checks that the individuals report shows only the birds of the active collection. Two birds go
 * into Pantalla's collection and one into a second collection with the same species and enclosure.
 * The report's grid must then list just the first two, and no dialog may open.
 */
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Xunit;

namespace Selrilia.Tests
{
    [Collection("BD")]
    public class InformesTests
    {
        [Fact]
        public void ElInformeDeIndividuosMuestraLosDeLaColeccionActiva()
        {
            using (var p = new Pantalla())
            {
                var e = Alta.Especie(p.Coleccion, "canaria");
                var r = Alta.Recinto(p.Coleccion);
                Alta.Individuo(p.Coleccion, e, r, "I-1", Individuo.ETipoSexo.Macho);
                Alta.Individuo(p.Coleccion, e, r, "I-2", Individuo.ETipoSexo.Hembra);
                // This bird belongs to another collection, so the report must leave it out.
                Alta.Individuo(Alta.Coleccion(), e, r, "X-9", Individuo.ETipoSexo.Hembra);

                Form f = Menus.Abrir(p, "Informes", "Individuos");
                // The rows are read from the single DataGridView inside the crViewer control.
                var filas = Pantalla.Control<Control>(f, "crViewer").Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>();
                // Sorting the "ring sex" strings makes the check independent of the report's row
                // order.
                Assert.Equal(new[] { "I-1 M", "I-2 H" }, filas.Select(x => x.Cells["Identificacion"].Value + " " + x.Cells["Sexo"].Value).OrderBy(s => s));
                Assert.Empty(p.Dialogos.Titulos);
            }
        }
    }
}

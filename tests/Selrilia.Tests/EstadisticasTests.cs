using System.IO;
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// The "BD" collection makes xUnit run this class one at a time with the other classes on the
    /// shared database.
    /// </summary>
    [Collection("BD")]
    public class EstadisticasTests
    {
        [Fact]
        public void LaGraficaDonutLlevaElPorcentajeDeEspeciesDeCadaApendiceCites()
        {
            using (var p = new Pantalla())
            {
                var neg = new NegocioEspecies();
                var g = new Item { Texto = "Ara" };
                neg.NuevoGenero(g, p.Coleccion);
                // Cinco especies: dos del apéndice 2 y una de 3, 4 y 1 (esta no tiene porción); el 7, ninguna.
                foreach (int apendice in new[] { 2, 2, 3, 4, 1 })
                {
                    var e = new Especie { Nombre = "e" + apendice, NombreCientifico = "Ara e" + apendice };
                    e.DatosApendiceCites.ID = apendice;
                    neg.Nueva(e, p.Coleccion, g.ID);
                }
                string pagina = Path.Combine(Path.GetTempPath(), "dibujo.html");
                // The old page is deleted so the assertions read only what this run writes.
                File.Delete(pagina);

                Form f = Menus.Abrir(p, "Estadísticas", "Especies por protección CITES");
                Pantalla.Pulsar(f, "btnGrafica");

                // Las porciones de los apéndices 2, 3, 4 y 7, con el texto de cada uno.
                ItemsLista apendices = new NegocioMaestros().ListarApendiceCites();
                // Five species: appendix 2 has 2 of 5 = 40.00, appendices 3 and 4 have 1 of 5 =
                // 20.00 each, and 7 has 0.00. Appendix 1 is expected to have no slice.
                string[] datos = { "2:40.00", "3:20.00", "4:20.00", "7:0.00" };
                // Labels come from the master list, so the texts are not hard-coded here.
                string esperado = string.Join(", ", datos.Select(x => "{label: '" + apendices[apendices.BuscarID(int.Parse(x.Split(':')[0]))].Texto + "', value:" + x.Split(':')[1] + "}"));
                string html = File.ReadAllText(pagina);
                Assert.Contains(esperado, html);
                Assert.Contains("formatter: function (x) { return x + '%'}", html);
            }
        }
    }
}

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    internal static class Menus
    {
        /// <summary>Abre la entrada de un menú de la ventana principal y devuelve la pantalla.</summary>
        public static Form Abrir(Pantalla p, string menu, string entrada)
        {
            var m = (ToolStripMenuItem)p.Principal.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", "") == menu);
            m.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entrada).PerformClick();
            return p.Principal.MdiChildren.Last();
        }
    }

    [Collection("BD")]
    public class ComunicadosFormTests
    {
        [Fact]
        public void LosComunicadosSeListanPorFechasYTipoYUnoSeAbreConSusIndividuos()
        {
            using (var p = new Pantalla())
            {
                var i = Alta.Individuo(p.Coleccion, Alta.Especie(p.Coleccion, "canaria"), Alta.Recinto(p.Coleccion), "B-1", Individuo.ETipoSexo.Macho);
                var neg = new NegocioComunicados();
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Baja, fecha = new DateTime(2021, 3, 10), Observaciones = "marzo", Individuos = new IndividuoLista { i } }, p.Coleccion);
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Nacimiento, fecha = new DateTime(2021, 6, 1), Observaciones = "junio", Individuos = new IndividuoLista() }, p.Coleccion);
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Baja, fecha = new DateTime(2021, 3, 11), Individuos = new IndividuoLista() }, Alta.Coleccion());

                Form f = Menus.Abrir(p, "Comunicados", "Comunicados");
                var grid = Pantalla.Control<DataGridView>(f, "gridComuncaciones");
                Func<string[]> filas = () => grid.Rows.Cast<DataGridViewRow>().Select(r => ((Comunicado)r.DataBoundItem).Observaciones).ToArray();
                object anilla = null;
                p.Dialogos.Responder(c =>
                {
                    anilla = Pantalla.Control<DataGridView>(c, "gridIndividuos").Rows.Cast<DataGridViewRow>().Single().Cells["Identificacion"].Value;
                    c.Close();
                });
                Pantalla.Control<DateTimePicker>(f, "dtInicio").Value = new DateTime(2021, 3, 1);
                Pantalla.Control<DateTimePicker>(f, "dtfin").Value = new DateTime(2021, 3, 31);
                Pantalla.Pulsar(f, "btnBuscar");
                Assert.Equal(new[] { "marzo" }, filas());
                Assert.Equal("Baja", grid.Rows[0].Cells[1].Value);

                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                Assert.Equal("B-1", anilla);

                Pantalla.Control<DateTimePicker>(f, "dtfin").Value = new DateTime(2021, 12, 31);
                Pantalla.Control<CheckBox>(f, "chNacimiento").Checked = true;
                Pantalla.Pulsar(f, "btnBuscar");
                Assert.Equal(new[] { "junio" }, filas());
                Assert.Equal(new[] { "Baja 10/03/2021" }, p.Dialogos.Titulos);
            }
        }
    }
}

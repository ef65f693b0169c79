/*
 * Drives the Comunicados screens through the main window's menu. The first test covers the list
 * filtered by dates and type. The second covers the birth notice that sends chosen chicks and
 * records the notice. Both use the shared "BD" collection, build their data with Alta and the
 * Negocio classes, and answer each modal form through p.Dialogos, whose recorded titles are
 * checked at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Datos;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    internal static class Menus
    {
        /// <summary>Abre la entrada de un menú de la ventana principal y devuelve la pantalla.</summary>
        public static Form Abrir(Pantalla p, string menu, string entrada)
        {
            // The '&' of the menu accelerator is removed before comparing. Single throws if the
            // menu is missing or appears twice.
            var m = (ToolStripMenuItem)p.Principal.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", "") == menu);
            m.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entrada).PerformClick();
            // The clicked entry opens an MDI child, which is taken as the newest one in the list.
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
                // Only this first notice carries an individual, so the double-click below can
                // check its ring.
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Baja, fecha = new DateTime(2021, 3, 10), Observaciones = "marzo", Individuos = new IndividuoLista { i } }, p.Coleccion);
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Nacimiento, fecha = new DateTime(2021, 6, 1), Observaciones = "junio", Individuos = new IndividuoLista() }, p.Coleccion);
                // This March notice belongs to another collection. Its date is in range, but the
                // list must leave it out.
                neg.Nueva(new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Baja, fecha = new DateTime(2021, 3, 11), Individuos = new IndividuoLista() }, Alta.Coleccion());

                Form f = Menus.Abrir(p, "Comunicados", "Comunicados");
                var grid = Pantalla.Control<DataGridView>(f, "gridComuncaciones");
                Func<string[]> filas = () => grid.Rows.Cast<DataGridViewRow>().Select(r => ((Comunicado)r.DataBoundItem).Observaciones).ToArray();
                object anilla = null;
                // The handler receives the notice form that the double-click opens. It keeps the
                // single ring from the individuals grid and closes the form so the test can go on.
                p.Dialogos.Responder(c =>
                {
                    anilla = Pantalla.Control<DataGridView>(c, "gridIndividuos").Rows.Cast<DataGridViewRow>().Single().Cells["Identificacion"].Value;
                    c.Close();
                });
                Pantalla.Control<DateTimePicker>(f, "dtInicio").Value = new DateTime(2021, 3, 1);
                Pantalla.Control<DateTimePicker>(f, "dtfin").Value = new DateTime(2021, 3, 31);
                Pantalla.Pulsar(f, "btnBuscar");
                Assert.Equal(new[] { "marzo" }, filas());
                // The second column shows the type as text, not as its number.
                Assert.Equal("Baja", grid.Rows[0].Cells[1].Value);

                Pantalla.DobleClic(grid, 0);
                Assert.Equal("B-1", anilla);

                Pantalla.Control<DateTimePicker>(f, "dtfin").Value = new DateTime(2021, 12, 31);
                // With the range extended to the end of the year and chNacimiento checked, only
                // the June birth notice is listed, so the March Baja one no longer matches.
                Pantalla.Control<CheckBox>(f, "chNacimiento").Checked = true;
                Pantalla.Pulsar(f, "btnBuscar");
                Assert.Equal(new[] { "junio" }, filas());
                // Only one modal form was opened, the notice from the double-click, and its title
                // holds its type and date.
                Assert.Equal(new[] { "Baja 10/03/2021" }, p.Dialogos.Titulos);
            }
        }

        [Fact]
        public void ElComunicadoDeNacimientoRemiteLosElegidosYSeListaHoyConSusIndividuos()
        {
            using (var p = new Pantalla())
            {
                var e = Alta.Especie(p.Coleccion, "canaria");
                // RemiteNacimiento is set and the species is saved again, so its chicks are due a
                // birth notice.
                e.RemiteNacimiento = true;
                using (var d = new DatosEspecies()) d.Guardar(e, p.Coleccion, e.IDGenero);
                var r = Alta.Recinto(p.Coleccion);
                // Solo las crías de un huevo de la colección piden el comunicado de nacimiento.
                Func<string, Individuo> cria = codigo =>
                {
                    var h = Alta.Huevo(e, r, 1, null, null);
                    new NegocioPuestas().NuevoHuevoCompleto(h, p.Coleccion, null);
                    // The individual is built without saving, so IDHuevo can be set before the
                    // single save below.
                    var i = Alta.Individuo(e, r, codigo, Individuo.ETipoSexo.Macho, new DateTime(2020, 1, 1));
                    i.IDHuevo = h.ID;
                    using (var d = new DatosIndividuos()) d.GuardarCompleto(i, p.Coleccion);
                    return i;
                };
                var n1 = cria("N-1");
                cria("N-2");
                // X-1 has no egg and X-2 belongs to another species, so neither may appear in the
                // grid.
                Alta.Individuo(p.Coleccion, e, r, "X-1", Individuo.ETipoSexo.Macho);
                Alta.Individuo(p.Coleccion, Alta.Especie(p.Coleccion, "otra"), r, "X-2", Individuo.ETipoSexo.Macho);

                Form f = Menus.Abrir(p, "Comunicados", "Comunicado de nacimiento");
                var grid = Pantalla.Control<DataGridView>(f, "gridIndividuos");
                Func<string[]> filas = () => grid.Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells["Identificacion"].Value).OrderBy(x => x).ToArray();
                Assert.Equal(new[] { "N-1", "N-2" }, filas());
                // Sin ninguno elegido se avisa y no se guarda nada.
                p.Dialogos.Responder(m => m.DialogResult = DialogResult.OK);
                Pantalla.Pulsar(f, "btnRemitir");
                Assert.Empty(new NegocioComunicados().Listar(null, p.Coleccion));

                object informe = null, anilla = null;
                // Handlers are used in order: first the report viewer, whose grid must hold only
                // N-1, then the notice opened from the list.
                p.Dialogos.Responder(v =>
                {
                    informe = Pantalla.Control<Control>(v, "crViewer").Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single().Cells["Identificacion"].Value;
                    v.Close();
                }, c =>
                {
                    anilla = Pantalla.Control<DataGridView>(c, "gridIndividuos").Rows.Cast<DataGridViewRow>().Single().Cells["Identificacion"].Value;
                    c.Close();
                });
                grid.Rows.Cast<DataGridViewRow>().Single(x => x.Cells["Identificacion"].Value.Equals("N-1")).Cells["Remitir"].Value = true;
                Pantalla.Pulsar(f, "btnRemitir");
                Assert.Equal("N-1", informe);
                // The sent chick leaves the grid, and its record is flagged with today's date.
                Assert.Equal(new[] { "N-2" }, filas());
                var remitido = new NegocioIndividuos().Obtener(n1.ID);
                Assert.True(remitido.RemitidoNacimiento);
                Assert.Equal(DateTime.Today, remitido.FechaRemitidoNacimiento);

                // Comunicados/Comunicados lo lista al abrirse, con las fechas en hoy, y lo abre con su individuo.
                var lista = Pantalla.Control<DataGridView>(Menus.Abrir(p, "Comunicados", "Comunicados"), "gridComuncaciones");
                // The list opens with today's dates, so the new notice shows without a search.
                Assert.Equal("Nacimiento", lista.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
                Pantalla.DobleClic(lista, 0);
                Assert.Equal("N-1", anilla);
                // The titles show the order of events: the warning, the viewer, and the notice
                // named with its type and today's date.
                Assert.Equal(new[] { "Remitir Nacimiento", "Visor", "Nacimiento " + DateTime.Today.ToShortDateString() }, p.Dialogos.Titulos);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;
using Selrilia.Presentacion;
using Selrilia.Presentacion.Coleccion.Especies;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// La ventana principal de una prueba, con una colección nueva como colección activa.
    /// </summary>
    internal sealed class Pantalla : IDisposable
    {
        public readonly int Coleccion = Alta.Coleccion();
        public readonly formPrincipal Principal;
        public readonly ToolStrip Barra;
        public readonly Dialogos Dialogos = new Dialogos();

        public Pantalla()
        {
            UsuarioActivo.IDColeccionActiva = Coleccion;
            Principal = new formPrincipal();
            Principal.Show();
            Barra = Principal.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip));
        }

        /// <summary>Abre una pantalla del menú Colección y la devuelve.</summary>
        public Form Abrir(string pantalla)
        {
            ((ToolStripMenuItem)Principal.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == pantalla).PerformClick();
            return Principal.MdiChildren.LastOrDefault();
        }

        /// <summary>Pulsa un botón de la barra, que la pantalla activa tiene que haber habilitado.</summary>
        public void Pulsar(string boton)
        {
            Assert.True(Barra.Items[boton].Enabled, boton);
            Barra.Items[boton].PerformClick();
        }

        /// <summary>
        /// Abre con el botón de la ficha su diálogo de lista y añade en él una entrada con el texto
        /// escrito en la caja, antes de Aceptar.
        /// </summary>
        public void Anadir(Form f, string boton, string caja, string texto)
        {
            Dialogos.Responder(d =>
            {
                Escribir(d, caja, texto);
                Pulsar(d, "btnAnadir");
                Pulsar(d, "btnAceptar");
            });
            Pulsar(f, boton);
        }

        public static T Control<T>(Form f, string nombre) where T : Control
        {
            return (T)f.Controls.Find(nombre, true).Single();
        }

        public static void Pulsar(Form f, string boton)
        {
            Control<Button>(f, boton).PerformClick();
        }

        public static void Escribir(Form f, string caja, string texto)
        {
            Control<TextBox>(f, caja).Text = texto;
        }

        /// <summary>Doble clic en la primera celda de una fila de la rejilla.</summary>
        public static void DobleClic(DataGridView grid, int fila)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, fila) });
        }

        public void Dispose()
        {
            Principal.Close();
            Principal.Dispose();
            Dialogos.Dispose();
        }
    }

    /// <summary>
    /// Contesta, en orden, los diálogos modales que se abren, como haría el usuario, con las
    /// respuestas dadas. Uno de más se cierra y queda anotado con su detalle: ninguno se queda
    /// esperando. Contesta el último creado que sigue vivo en su hilo (el de Pantalla, si no hay
    /// otro), y solo a los diálogos de ese hilo.
    /// </summary>
    internal sealed class Dialogos : IDisposable
    {
        [ThreadStatic]
        private static List<Dialogos> vivos;
        private readonly Queue<Action<Form>> respuestas = new Queue<Action<Form>>();
        private readonly HashSet<Form> vistos = new HashSet<Form>();
        private readonly Timer reloj = new Timer { Interval = 50 };
        public readonly List<string> Titulos = new List<string>();

        public Dialogos(params Action<Form>[] acciones)
        {
            Responder(acciones);
            (vivos = vivos ?? new List<Dialogos>()).Add(this);
            reloj.Tick += (s, e) =>
            {
                if (vivos[vivos.Count - 1] != this) return;
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired && !vistos.Contains(f));
                if (d == null) return;
                vistos.Add(d);
                Titulos.Add(d.Text);
                if (respuestas.Count > 0)
                {
                    respuestas.Dequeue()(d);
                }
                else
                {
                    Titulos.Add(string.Join(" ", d.Controls.Find("txbDetalle", true).Select(c => c.Text)));
                    d.DialogResult = DialogResult.Cancel;
                }
            };
            reloj.Start();
        }

        public void Responder(params Action<Form>[] acciones)
        {
            foreach (Action<Form> accion in acciones) respuestas.Enqueue(accion);
        }

        public void Dispose()
        {
            vivos.Remove(this);
            reloj.Dispose();
        }
    }

    [Collection("BD")]
    public class EspecieFormTests
    {
        [Fact]
        public void UnaEspecieSeCreaDesdeElMenuConSuGeneroYSeEditaDesdeElMenu()
        {
            using (var p = new Pantalla())
            {
                var f = (formEspecie)p.Abrir("Especies");
                Pantalla.Escribir(f, "txbNombre", "canaria");
                Pantalla.Escribir(f, "txbTiempoIncubacion", "13");
                Pantalla.Escribir(f, "txbNDiasAnillado", "8");
                Pantalla.Escribir(f, "txbDiametroAnilla", "2,9");
                Pantalla.Escribir(f, "txbDAnillaHembra", "2.7");
                // Sin género no se guarda y la ventana sigue abierta; el icono del error (16 px) cabe antes del botón.
                Assert.False(f.Guardar());
                Assert.True(Pantalla.Control<TextBox>(f, "txbGenero").Right + 16 <= Pantalla.Control<Button>(f, "btnBuscaGenero").Left);
                p.Anadir(f, "btnBuscaGenero", "txbNuevo", "Serinus");
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                // Sin ventanas abiertas, la barra no tiene botones.
                Assert.False(p.Barra.Items["toolGuardar"].Enabled);

                var filtro = new FiltroEspecies();
                filtro.BuscarNombreCientifico("Serinus canaria");
                Especie e = new NegocioEspecies().Listar(filtro, p.Coleccion).Single();
                Assert.Equal("Serinus", e.NombreGenero);
                Assert.Equal(2.7f, e.DiametroAnillaHembra);
                Assert.False(e.Protegida);

                // Se elige en la lista; si se cancela no se abre nada.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnCancelar"), d => Pantalla.Pulsar(d, "btnAceptar"));
                Assert.Null(p.Abrir("Modificar especie"));
                var edicion = p.Abrir("Modificar especie");
                Assert.Equal("2,9", Pantalla.Control<TextBox>(edicion, "txbDiametroAnilla").Text);
                Pantalla.Escribir(edicion, "txbTiempoIncubacion", "14");
                p.Pulsar("toolGuardar");
                Assert.Equal(14, new NegocioEspecies().Listar(filtro, p.Coleccion).Single().TiempoIncubacion);
                Assert.Equal(new[] { "Géneros", "Especies", "Especies" }, p.Dialogos.Titulos);

                // Otra protección marcada en una edición se quita en la siguiente.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                edicion = p.Abrir("Modificar especie");
                Pantalla.Control<CheckBox>(edicion, "chOtraProteccion").Checked = true;
                Pantalla.Escribir(edicion, "txbOtraProteccion", "Berna");
                p.Pulsar("toolGuardar");
                Assert.Equal("Berna", new NegocioEspecies().Listar(filtro, p.Coleccion).Single().OtraProteccionTexto);
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                edicion = p.Abrir("Modificar especie");
                Pantalla.Control<CheckBox>(edicion, "chOtraProteccion").Checked = false;
                p.Pulsar("toolGuardar");
                Assert.False(new NegocioEspecies().Listar(filtro, p.Coleccion).Single().OtraProteccion);
            }
        }
    }
}

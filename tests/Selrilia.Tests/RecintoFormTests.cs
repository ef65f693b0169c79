/*
 * Tests the Recintos form by driving it like a user. Modal dialogs are answered in advance by
 * callbacks, which are used in the order the dialogs appear. Each result is then checked against
 * the database through NegocioRecintos rather than only against the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Datos;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    [Collection("BD")]
    public class RecintoFormTests
    {
        /// <summary>
        /// Reads the collection straight from the business layer, so the asserts see what was
        /// stored and not what the form shows.
        /// </summary>
        private static RecintoLista Listar(int coleccion, string codigo)
        {
            var filtro = new FiltroRecinto();
            filtro.BuscarPorCodigo(codigo);
            return new NegocioRecintos().Listar(filtro, coleccion);
        }

        [Fact]
        public void UnRecintoSeCreaSeBuscaSeEditaYSeBorra()
        {
            using (var p = new Pantalla())
            {
                Alta.Recinto(p.Coleccion);
                Form f = p.Abrir("Recintos");
                // The three answers go to the new-recinto dialog, the edit dialog and the delete
                // confirmation, in that order.
                p.Dialogos.Responder(c =>
                {
                    Pantalla.Escribir(c, "txbCodigo", "V-7");
                    Pantalla.Escribir(c, "txbNombre", "Voladera sur");
                    Pantalla.Pulsar(c, "btnGuardar");
                }, c =>
                {
                    Pantalla.Escribir(c, "txbNombre", "Voladera este");
                    Pantalla.Pulsar(c, "btnGuardar");
                }, c => c.DialogResult = DialogResult.Yes);
                p.Pulsar("toolNuevo");
                Pantalla.Escribir(f, "txbCodigo", "V-7");
                Pantalla.Pulsar(f, "btnBuscar");
                var grid = Pantalla.Control<DataGridView>(f, "gridRecintos");
                Assert.Equal("Voladera sur", ((Recinto)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Nombre);

                // The edit acts on the V-7 row left by the search. The count of 2 is V-7 plus the
                // recinto made by Alta.Recinto, so editing added no row.
                p.Pulsar("toolEditar");
                Assert.Equal("Voladera este", Listar(p.Coleccion, "V-7").Single().Nombre);
                Assert.Equal(2, Listar(p.Coleccion, "").Count);

                p.Pulsar("toolBorrar");
                Assert.Empty(Listar(p.Coleccion, "V-7"));
                // The recorded titles confirm that each dialog appeared once and in the expected
                // order.
                Assert.Equal(new[] { "Recinto", "Recinto", "Borrar recinto" }, p.Dialogos.Titulos);

                // Solo el código es obligatorio: un nombre vacío no filtra.
                var jaula = new Recinto { Codigo = "J-02", FechaAlta = DateTime.Today };
                jaula.DatosTipo.ID = 2;
                // This recinto is saved directly through DatosRecintos with only a code, type and
                // date.
                using (var d = new DatosRecintos()) d.Guardar(jaula, p.Coleccion);
                // The search for "J-" finds "J-02", so the code filter matches part of the code.
                Pantalla.Escribir(f, "txbCodigo", "J-");
                Pantalla.Pulsar(f, "btnBuscar");
                Assert.Equal("J-02", ((Recinto)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Codigo);
            }
        }

        [Fact]
        public void UnRecintoConIndividuosNoSeBorra()
        {
            using (var p = new Pantalla())
            {
                Recinto r = Alta.Recinto(p.Coleccion);
                Alta.Individuo(p.Coleccion, Alta.Especie(p.Coleccion, "canaria"), r, "A1", Individuo.ETipoSexo.Hembra);
                p.Abrir("Recintos");
                // Yes confirms the delete, and OK closes the error dialog that follows it.
                p.Dialogos.Responder(c => c.DialogResult = DialogResult.Yes, c => c.DialogResult = DialogResult.OK);
                p.Pulsar("toolBorrar");
                Assert.Equal(new[] { "Borrar recinto", "Error al borrar el recinto" }, p.Dialogos.Titulos);
                // The recinto still exists because it holds an individual.
                Assert.Single(Listar(p.Coleccion, "R1"));
            }
        }
    }
}

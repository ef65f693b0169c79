/*
 * Drives the clutch form and the egg form through the Pantalla harness, reading the results back
 * through NegocioPuestas. Pareja seeds a male and a female paired ten days ago, writing them
 * directly through the data layer. Abrir opens the clutch form from the menu and picks the
 * enclosure, and Generar fills the configuration dialog and adds the configured eggs to the grid.
 * Modal dialogs are answered by handlers queued in order before the button that opens them, and
 * their titles are checked in sequence. Several tests also seed earlier clutches or eggs through
 * DatosPuestas so that reopening, numbering and chick creation can be checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Datos;
using Selrilia.Negocio;
using Selrilia.Presentacion.Coleccion.Huevos;
using Selrilia.Presentacion.Coleccion.Individuos;
using Xunit;

namespace Selrilia.Tests
{
    [Collection("BD")]
    public class PuestaFormTests
    {
        /// <summary>
        /// Set by Pareja and reused by the helpers and assertions; padre and madre hold the saved
        /// IDs that a clutch must point to.
        /// </summary>
        private Especie especie;
        private Recinto recinto;
        private Individuo padre;
        private Individuo madre;

        /// <summary>
        /// Un macho y una hembra vivos en un recinto, emparejados desde hace diez días.
        /// </summary>
        private void Pareja(int col)
        {
            especie = Alta.Especie(col, "canaria");
            recinto = Alta.Recinto(col);
            // The male is saved at once through Alta.
            padre = Alta.Individuo(col, especie, recinto, "M1", Individuo.ETipoSexo.Macho);
            // The female is only built here, so her pairing can be added before the single save
            // below.
            IndividuoCompleto hembra = Alta.Individuo(especie, recinto, "H1", Individuo.ETipoSexo.Hembra, new DateTime(2020, 1, 1));
            // Started ten days before today, so the pairing is current whenever the test runs.
            var pareja = new Emparejamiento { FechaInicio = DateTime.Today.AddDays(-10) };
            // Only the partner's ID is filled, linking the pair to the saved male.
            pareja.DatosPareja.ID = padre.ID;
            hembra.ListaEmparejamientos.Add(pareja);
            // Saved directly through the data layer; the using block disposes the data object.
            using (var d = new DatosIndividuos()) d.GuardarCompleto(hembra, col);
            // madre is the same object just saved, so its ID is the stored one.
            madre = hembra;
        }

        /// <summary>Abre Puestas desde el menú y elige el recinto en formMostrarRecintos.</summary>
        private static Form Abrir(Pantalla p)
        {
            // Opens a new clutch from the menu; the enclosure answer is queued before
            // btnBuscaAviario because the dialog is modal.
            Form f = p.Abrir("Puestas");
            p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
            Pantalla.Pulsar(f, "btnBuscaAviario");
            return f;
        }

        /// <summary>Configura en fechasPuesta tantos huevos como se pidan, un día aparte, y los genera;
        /// con una fecha de incubación, común a todos.</summary>
        private static void Generar(Pantalla p, Form f, int huevos, DateTime primera, DateTime? incubacion = null)
        {
            // Sets the egg count and the first laying date; each following egg is laid one day
            // later.
            p.Dialogos.Responder(d =>
            {
                Pantalla.Control<NumericUpDown>(d, "nudHuevos").Value = huevos;
                Pantalla.Control<DateTimePicker>(d, "dtPuesta").Value = primera;
                if (incubacion.HasValue)
                {
                    // Only with this option is one shared incubation date used; otherwise each
                    // egg's incubation date equals its laying date.
                    Pantalla.Control<RadioButton>(d, "rbFechaComun").Checked = true;
                    Pantalla.Control<DateTimePicker>(d, "dtIncubacion").Value = incubacion.Value;
                }
                Pantalla.Pulsar(d, "btnAceptar");
            });
            // The configuration must come before btnAddHuevo, which generates the grid rows from
            // it.
            Pantalla.Pulsar(f, "btnConfig");
            Pantalla.Pulsar(f, "btnAddHuevo");
        }

        [Fact]
        public void UnaPuestaDeTresHuevosSeGuardaYSeLee()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                Form f = Abrir(p);
                Generar(p, f, 3, new DateTime(2024, 4, 1));
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);

                var negocio = new NegocioPuestas();
                // The collection holds only this clutch, so Single yields it.
                Puesta leida = negocio.Obtener(negocio.Listar(null, p.Coleccion).Single().ID);
                Assert.Equal(madre.ID, leida.IDMadre);
                Assert.Equal(padre.ID, leida.IDPadre);
                Assert.Equal(recinto.ID, leida.DatosRecinto.ID);
                Assert.Null(leida.DatosSubespecie);
                // For three eggs from 1 April 2024 the numbers are 1, 2, 3 and the laying days are
                // 1, 2, 3.
                Assert.Equal(new[] { 1, 2, 3 }, leida.ListaHuevos.Select(h => h.Numero));
                Assert.Equal(new[] { 1, 2, 3 }, leida.ListaHuevos.Select(h => h.FechaPuesta.Day));
                // No shared incubation date was chosen, so each incubation date matches its laying
                // date.
                Assert.All(leida.ListaHuevos, h => Assert.Equal(h.FechaPuesta, h.FechaIncubacion));
                Assert.Equal(new[] { "Recintos", "Configuración de la puesta" }, p.Dialogos.Titulos);
            }
        }

        [Fact]
        public void LaSubespecieEnBlancoNoSeGuardaYElHibridoSinGeneroNoFalla()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                // Otro macho, de una subespecie: la lista lleva la entrada en blanco, elegida, y esa.
                var parva = new Item { Texto = "parva", Orden = 1, Editable = true };
                using (var d = new DatosEspecies()) d.GuardarSubespecie(parva, especie.ID);
                // A second male of that subspecies.
                IndividuoCompleto otro = Alta.Individuo(especie, recinto, "M2", Individuo.ETipoSexo.Macho, new DateTime(2020, 1, 1));
                otro.DatosSubespecie = parva;
                using (var d = new DatosIndividuos()) d.GuardarCompleto(otro, p.Coleccion);
                Form f = p.Abrir("Puestas");
                // Sin género elegido, marcar y desmarcar Híbrido no hace nada.
                var hibrido = Pantalla.Control<CheckBox>(f, "chHibrido");
                // With no genus chosen, toggling Híbrido must not fail or open a dialog, as the
                // title list confirms.
                hibrido.Checked = true;
                hibrido.Checked = false;
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                Pantalla.Pulsar(f, "btnBuscaAviario");
                // Two eggs with a shared incubation date of 3 April 2024.
                Generar(p, f, 2, new DateTime(2024, 4, 1), new DateTime(2024, 4, 3));
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                Assert.Equal(new[] { "Recintos", "Configuración de la puesta" }, p.Dialogos.Titulos);

                var negocio = new NegocioPuestas();
                Puesta leida = negocio.Obtener(negocio.Listar(null, p.Coleccion).Single().ID);
                // The blank subspecies is stored as null, both on the clutch and on each egg.
                Assert.Null(leida.DatosSubespecie);
                Assert.All(leida.ListaHuevos, h => Assert.Equal(new DateTime(2024, 4, 3), h.FechaIncubacion));
                Assert.All(leida.ListaHuevos, h => Assert.Null(negocio.ObtenerHuevoCompleto(h.ID).DatosSubespecie));
            }
        }

        [Fact]
        public void EnUnaEspeciePoligamaCadaAveEntraUnaVezEnSuGrupo()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                // Marks the species as polygamous and saves it, so two females may share the male.
                especie.Poligama = true;
                using (var d = new DatosEspecies()) d.Guardar(especie, p.Coleccion, especie.IDGenero);
                // Otra hembra, emparejada con el mismo macho.
                IndividuoCompleto otra = Alta.Individuo(especie, recinto, "H2", Individuo.ETipoSexo.Hembra, new DateTime(2020, 1, 1));
                var pareja = new Emparejamiento { FechaInicio = DateTime.Today.AddDays(-10) };
                pareja.DatosPareja.ID = padre.ID;
                otra.ListaEmparejamientos.Add(pareja);
                using (var d = new DatosIndividuos()) d.GuardarCompleto(otra, p.Coleccion);
                Form f = Abrir(p);
                // Las dos hembras traen una vez a su pareja, y elegir después a ese macho no lo repite.
                Action<Form> todos = d =>
                {
                    // Selects every row of the Individuos dialog and accepts.
                    Pantalla.Control<DataGridView>(d, "gridIndividuos").SelectAll();
                    Pantalla.Pulsar(d, "btnAceptar");
                };
                p.Dialogos.Responder(todos);
                Pantalla.Pulsar(f, "btnBuscaMadre");
                p.Dialogos.Responder(todos);
                Pantalla.Pulsar(f, "btnBuscaPadre");
                // Both females enter the mothers grid, each bringing its partner; that is the same
                // male, so he appears once, and choosing all males afterwards adds no duplicate.
                Assert.Equal(2, Pantalla.Control<DataGridView>(f, "gridMadres").Rows.Count);
                Assert.Equal(1, Pantalla.Control<DataGridView>(f, "gridPadres").Rows.Count);
                Assert.Equal(new[] { "Recintos", "Individuos", "Individuos" }, p.Dialogos.Titulos);
            }
        }

        [Fact]
        public void LosHuevosSiguenLaNumeracionDeLaMadre()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                // An earlier clutch of the same mother, saved directly with one egg numbered 4.
                var anterior = new Puesta { IDPadre = padre.ID, IDMadre = madre.ID, DatosEspecie = especie, DatosRecinto = recinto, DatosSubespecie = null };
                using (var d = new DatosPuestas())
                {
                    d.Guardar(anterior, p.Coleccion);
                    d.GuardarHuevoCompleto(Alta.Huevo(especie, recinto, 4, padre, madre), p.Coleccion, anterior.ID);
                }
                Form f = Abrir(p);
                // El primero sigue al último huevo de la madre; los siguientes, al último de la lista.
                Generar(p, f, 1, new DateTime(2024, 4, 1));
                Generar(p, f, 2, new DateTime(2024, 4, 3));
                var grid = Pantalla.Control<DataGridView>(f, "gridHuevos");
                Assert.Equal(new[] { 5, 6, 7 }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Huevo)r.DataBoundItem).Numero));
            }
        }

        [Fact]
        public void ElHuevoDeOrigenDeUnIndividuoSeEdita()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                var puesta = new Puesta { IDPadre = padre.ID, IDMadre = madre.ID, DatosEspecie = especie, DatosRecinto = recinto, DatosSubespecie = null };
                HuevoCompleto huevo = Alta.Huevo(especie, recinto, 1, padre, madre);
                // An external origin whose country ID is set directly on the egg.
                huevo.DatosOrigen = new Origen { Nombre = "Criadero", FechaEntrada = new DateTime(2021, 3, 1) };
                huevo.DatosOrigen.DatosPais.ID = 3;
                using (var d = new DatosPuestas())
                {
                    d.Guardar(puesta, p.Coleccion);
                    d.GuardarHuevoCompleto(huevo, p.Coleccion, puesta.ID);
                }
                var negocio = new NegocioPuestas();
                // Como lo abre formAltaIndividuo (btnIrHuevo).
                var f = new formHuevo((Huevo)negocio.ObtenerHuevoCompleto(huevo.ID), 3, p.Barra);
                p.Dialogos.Responder(d =>
                {
                    ComboBox resultado = Pantalla.Control<ComboBox>(d, "cmbResultado");
                    resultado.SelectedIndex = resultado.FindStringExact("Eclosionado");
                    Pantalla.Control<DateTimePicker>(d, "dtNacimiento").Checked = true;
                    Pantalla.Control<DateTimePicker>(d, "dtNacimiento").Value = new DateTime(2021, 3, 15);
                    Pantalla.Escribir(d, "txbObservaciones", "Eclosión sin ayuda");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                Assert.Equal(new[] { "Huevo" }, p.Dialogos.Titulos);
                HuevoCompleto leido = negocio.ObtenerHuevoCompleto(huevo.ID);
                Assert.Equal("Eclosionado", leido.Resultado.Texto);
                Assert.Equal(new DateTime(2021, 3, 15), leido.FechaNacimiento);
                Assert.Equal("Eclosión sin ayuda", leido.Observaciones);
                // Editing keeps the egg's number.
                Assert.Equal(1, leido.Numero);

                // La cría del huevo de origen externo propone el país de ese origen.
                var cria = new formAltaIndividuo((Huevo)leido, p.Barra) { MdiParent = p.Principal };
                cria.Show();
                Assert.Equal("Francia", Pantalla.Control<ComboBox>(cria, "cmbOrigPais").Text);
            }
        }

        [Fact]
        public void ElPadreQueNoEstaEnLaListaSeConservaOSeEligeConLaBusqueda()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                Individuo otro = Alta.Individuo(p.Coleccion, especie, recinto, "M2", Individuo.ETipoSexo.Macho);
                Individuo tercero = Alta.Individuo(p.Coleccion, especie, recinto, "M3", Individuo.ETipoSexo.Macho);
                // The clutch's father M2 is not the mother's partner.
                var puesta = new Puesta { IDPadre = otro.ID, IDMadre = madre.ID, DatosEspecie = especie, DatosRecinto = recinto, DatosSubespecie = null };
                using (var d = new DatosPuestas()) d.Guardar(puesta, p.Coleccion);
                var negocio = new NegocioPuestas();
                // M2 no es pareja de la madre: se muestra como texto y se guarda igual.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                p.Abrir("Modificar puesta");
                p.Pulsar("toolGuardar");
                Assert.Equal(otro.ID, negocio.Obtener(puesta.ID).IDPadre);
                // El padre elegido con la búsqueda es el que se guarda.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"), d =>
                {
                    var grid = Pantalla.Control<DataGridView>(d, "gridIndividuos");
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().Single(r => ((Individuo)r.DataBoundItem).ID == tercero.ID).Selected = true;
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Form f = p.Abrir("Modificar puesta");
                Pantalla.Pulsar(f, "btnBuscaPadre");
                Assert.Equal("M3", Pantalla.Control<TextBox>(f, "txbPadre").Text);
                p.Pulsar("toolGuardar");
                Assert.Equal(tercero.ID, negocio.Obtener(puesta.ID).IDPadre);
            }
        }

        [Fact]
        public void UnaPuestaGuardadaSeReabreYSuHuevoEclosionadoDaDeAltaLaCria()
        {
            using (var p = new Pantalla())
            {
                Pareja(p.Coleccion);
                // Two eggs from 1 April 2024, saved as a new clutch.
                Generar(p, Abrir(p), 2, new DateTime(2024, 4, 1));
                p.Pulsar("toolGuardar");
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                Form f = p.Abrir("Modificar puesta");
                var grid = Pantalla.Control<DataGridView>(f, "gridHuevos");
                // Sin eclosionar no hay cría: solo un aviso.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.OK);
                Pantalla.Pulsar(f, "btnCria");
                p.Dialogos.Responder(d =>
                {
                    ComboBox resultado = Pantalla.Control<ComboBox>(d, "cmbResultado");
                    resultado.SelectedIndex = resultado.FindStringExact("Eclosionado");
                    Pantalla.Control<DateTimePicker>(d, "dtNacimiento").Checked = true;
                    Pantalla.Control<DateTimePicker>(d, "dtNacimiento").Value = new DateTime(2024, 4, 20);
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                // El segundo huevo se marca eclosionado con doble clic y se guarda; su cría se da de alta con anilla.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Pantalla.DobleClic(grid, 1);
                Pantalla.Pulsar(f, "btnCria");
                // The chick form opens as the active MDI child, which is where it is found.
                Form cria = p.Principal.ActiveMdiChild;
                Pantalla.Escribir(cria, "txbAnilla", "C-1");
                // Save acts on the active child: first the chick form, which closes, then the
                // clutch form.
                p.Pulsar("toolGuardar");
                Assert.True(cria.IsDisposed);
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);

                var negocio = new NegocioPuestas();
                // Index 1 is the second egg, the one that hatched.
                Huevo huevo = negocio.Obtener(negocio.Listar(null, p.Coleccion).Single().ID).ListaHuevos[1];
                Assert.Equal(new DateTime(2024, 4, 20), negocio.ObtenerHuevoCompleto(huevo.ID).FechaNacimiento);
                var filtro = new FiltroIndividuos();
                filtro.BuscarAnillaExacta("C-1");
                var individuos = new NegocioIndividuos();
                IndividuoCompleto leido = individuos.Obtener(individuos.Listar(filtro, p.Coleccion).Single().ID);
                Assert.Equal(especie.ID, leido.DatosEspecie.ID);
                Assert.Equal(madre.ID, leido.IDMadreInterno);
                Assert.Equal(new DateTime(2024, 4, 20), leido.FechaNacimiento);
                // The chick carries the egg's ID as well as its species, mother and birth date.
                Assert.Equal(huevo.ID, leido.IDHuevo);
                // "Ver huevo" de la ficha abre ese huevo.
                var ficha = new formAltaIndividuo(leido, AMIndividuo.MODO_MODIFICACIÓN, p.Barra) { MdiParent = p.Principal };
                ficha.Show();
                string numero = null;
                // Reads the number shown in the egg dialog opened by Ver huevo, then closes the
                // dialog.
                p.Dialogos.Responder(d => { numero = Pantalla.Control<TextBox>(d, "txbNumero").Text; d.Close(); });
                Pantalla.Pulsar(ficha, "btnIrHuevo");
                Assert.Equal("2", numero);
                // Six dialogs: enclosure, configuration, clutch selection, warning, and the egg
                // dialog twice.
                Assert.Equal(new[] { "Recintos", "Configuración de la puesta", "Puestas", "Sin eclosionar", "Huevo", "Huevo" }, p.Dialogos.Titulos);
            }
        }
    }
}

/*
 * Drives the individual's record form (formAltaIndividuo) end to end through the Pantalla harness,
 * which opens forms as children of the main window. The harness answers each modal dialog with a
 * handler queued beforehand by Dialogos.Responder and records the dialog titles in order in
 * Dialogos.Titulos. Each test seeds a species and an enclosure with Datos, then either opens the
 * form from the menu or opens a bird saved by Ave with Abrir. It edits controls, presses the
 * toolbar Save and reads the result back through NegocioIndividuos, so the checks hit stored data
 * rather than the form. Belonging to the "BD" collection keeps these tests from running in
 * parallel with others of that collection, and their data is scoped by p.Coleccion.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;
using Selrilia.Presentacion.Coleccion.Individuos;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// La ficha del individuo (J5): el alta desde el menú y un individuo guardado abierto en un
    /// modo, como hijo de la ventana principal; se guarda con el botón Guardar de la barra.
    /// </summary>
    [Collection("BD")]
    public class IndividuoFormTests
    {
        /// <summary>
        /// Filled by Datos and passed by Ave to every bird it creates, so Datos must run before
        /// Ave.
        /// </summary>
        private Especie especie;
        private Recinto recinto;
        /// <summary>
        /// Used both to create the saved birds in Ave and to read back what the form persisted.
        /// </summary>
        private readonly NegocioIndividuos negocio = new NegocioIndividuos();

        /// <summary>
        /// Creates the species named canaria and one enclosure in the test's own collection; the
        /// Recintos dialogs later accept their default entry without choosing a row.
        /// </summary>
        private void Datos(Pantalla p)
        {
            especie = Alta.Especie(p.Coleccion, "canaria");
            recinto = Alta.Recinto(p.Coleccion);
        }

        /// <summary>
        /// Un individuo guardado de origen externo (sin nombre de origen la ficha no lo guarda),
        /// con microchip desde el 5/1/2020.
        /// </summary>
        private IndividuoCompleto Ave(Pantalla p, string anilla, Individuo.ETipoSexo sexo, DateTime? anillado = null)
        {
            // The bird is built in memory first so its ringing date, microchip date and origin go
            // into the same NuevoCompleto call.
            var i = Alta.Individuo(especie, recinto, anilla, sexo, new DateTime(2020, 1, 1));
            // Null by default, leaving the ringing date unset; passing a date makes
            // dtFechaAnillado come up checked when the form is reopened.
            i.FechaAnillamiento = anillado;
            i.FechaMicrochip = new DateTime(2020, 1, 5);
            // Without a named origin the form would not save a reopened bird, so Ave always
            // supplies one.
            i.DatosOrigen = new Origen { Nombre = "Criadero", FechaEntrada = new DateTime(2020, 2, 1), DatosPais = new Item { ID = 1 } };
            // Persists the bird; tests use its ID afterwards to reopen it and to read it back.
            negocio.NuevoCompleto(i, p.Coleccion);
            return i;
        }

        private static formAltaIndividuo Abrir(Pantalla p, Individuo ind, AMIndividuo modo)
        {
            // MdiParent makes the form a child of the main window so the toolbar Save button in
            // p.Barra acts on it; Show is non-modal, so the test keeps driving it.
            var f = new formAltaIndividuo(ind, modo, p.Barra) { MdiParent = p.Principal };
            f.Show();
            return f;
        }

        private static void Pestana(Form f, int indice)
        {
            // Tabs used here: 0 holds sex and pairing, 1 the origin agenda button, 2 a removal's
            // destination, 3 notes and diseases, 4 documents.
            Pantalla.Control<TabControl>(f, "tabIndividuo").SelectedIndex = indice;
            // Processes the pending messages of the tab change so the page's controls are ready
            // before the next click or text.
            Application.DoEvents();
        }

        [Fact]
        public void AltaDesdeElMenuConAnillaEspecieRecintoPadresYOrigenDeLaAgenda()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                // Parents are saved before the form opens so the Individuos dialogs of btnPadre
                // and btnMadre can offer them.
                var padre = Alta.Individuo(p.Coleccion, especie, recinto, "P-1", Individuo.ETipoSexo.Macho);
                var madre = Alta.Individuo(p.Coleccion, especie, recinto, "M-1", Individuo.ETipoSexo.Hembra);
                // The contact's name carries the collection number so the agenda search finds just
                // this contact; its city later shows up in the saved origin.
                new NegocioContactos().Guardar(new Contacto { Nombre = "Criadero Sur " + p.Coleccion, Ciudad = "Sevilla", IDPais = 1 });
                var f = (formAltaIndividuo)p.Abrir("Individuos");
                // Adds the genus Serinus through the btnGenero dialog, which gives the Géneros
                // title.
                p.Anadir(f, "btnGenero", "txbNuevo", "Serinus");
                // Each answer is queued before its button is pressed because the dialog is modal;
                // accepting takes the default row, giving the titles Recintos, Individuos,
                // Individuos.
                foreach (string boton in new[] { "btnAviario", "btnPadre", "btnMadre" })
                {
                    p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                    Pantalla.Pulsar(f, boton);
                }
                Pantalla.Escribir(f, "txbAnilla", "A-100");
                // The handler searches the agenda by name on tab 1 and accepts the match, copying
                // the contact into the origin.
                Pestana(f, 1);
                p.Dialogos.Responder(d =>
                {
                    Pantalla.Escribir(d, "txbNombre", "Criadero Sur " + p.Coleccion);
                    Pantalla.Pulsar(d, "btnBuscar");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Pantalla.Pulsar(f, "btnAgendaOrigen");
                // Un individuo nuevo se empareja antes de guardarlo.
                Pestana(f, 0);
                // Pairing needs the sex set first; with male chosen, the Emparejamientos dialog
                // adds its default candidate, which the assertions show to be the mother.
                Pantalla.Control<RadioButton>(f, "rbMacho").Checked = true;
                p.Dialogos.Responder(d =>
                {
                    Pantalla.Pulsar(d, "btnAnadir");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Pantalla.Pulsar(f, "btnBuscarEmparejamiento");
                // Se da de alta otro con los mismos datos, sin la pareja del primero; después no se sigue.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.Yes);
                // Saving asks whether to add another bird with the same data; Yes saves A-100,
                // keeps the form open and clears the pairing, so the copy starts unpaired.
                p.Pulsar("toolGuardar");
                Assert.Equal(string.Empty, Pantalla.Control<TextBox>(f, "txbEmparejamiento").Text);
                // The copy needs its own ring; answering No after this second save closes the
                // form.
                Pantalla.Escribir(f, "txbAnilla", "A-101");
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.No);
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                // Eight dialogs in order: genus, enclosure, father, mother, agenda, pairing, then
                // one save question per save.
                Assert.Equal(new[] { "Géneros", "Recintos", "Individuos", "Individuos", "Agenda", "Emparejamientos", "Alta de individuos", "Alta de individuos" }, p.Dialogos.Titulos);

                var filtro = new FiltroIndividuos();
                // The exact ring search matches only the first bird, so Single both checks
                // uniqueness and yields its ID.
                filtro.BuscarAnillaExacta("A-100");
                var leido = negocio.Obtener(negocio.Listar(filtro, p.Coleccion).Single().ID);
                Assert.Equal(especie.ID, leido.DatosEspecie.ID);
                Assert.Equal(recinto.ID, leido.DatosRecinto.ID);
                Assert.Equal(padre.ID, leido.IDPadreInterno);
                Assert.Equal(madre.ID, leido.IDMadreInterno);
                // No marking date was checked, so the marking is not stored as communicated.
                Assert.False(leido.RemitidoAnillado);
                Assert.Equal("Sevilla", leido.DatosOrigen.Ciudad);
                Assert.Contains(leido.ListaSeguimientos, s => s.Datos == "Alta del individuo nacido en la cría");
                // The pairing made before the first save is stored on the mother's record too,
                // pointing at the new bird.
                Assert.Equal(leido.ID, negocio.Obtener(madre.ID).ListaEmparejamientos.Single().DatosPareja.ID);
                filtro.BuscarAnillaExacta("A-101");
                // The copy saved after the Yes answer carries no pairing.
                Assert.Empty(negocio.Obtener(negocio.Listar(filtro, p.Coleccion).Single().ID).ListaEmparejamientos);
            }
        }

        [Fact]
        public void ComunicadoDeMarcadoMarcadoEnUnIndividuoNuevoSeGuarda()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                var f = (formAltaIndividuo)p.Abrir("Individuos");
                p.Anadir(f, "btnGenero", "txbNuevo", "Serinus");
                // The enclosure dialog is accepted as is; the origin comes from a typed name and
                // the first country in the list instead of the agenda.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                Pantalla.Pulsar(f, "btnAviario");
                Pantalla.Escribir(f, "txbAnilla", "N-1");
                Pantalla.Escribir(f, "txbNombreOrigen", "Criadero");
                Pantalla.Control<ComboBox>(f, "cmbOrigPais").SelectedIndex = 0;
                var marcado = Pantalla.Control<DateTimePicker>(f, "dtFechaRemiteMacado");
                // Checking the marking date opens the Marcar Comunicación confirmation, so its Yes
                // is queued first; the value is set after the check and is the one saved.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.Yes);
                marcado.Checked = true;
                marcado.Value = new DateTime(2025, 6, 12);
                // No to the add-another question closes the form after saving.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.No);
                p.Pulsar("toolGuardar");
                Assert.Equal(new[] { "Géneros", "Recintos", "Marcar Comunicación", "Alta de individuos" }, p.Dialogos.Titulos);

                var filtro = new FiltroIndividuos();
                filtro.BuscarAnillaExacta("N-1");
                var leido = negocio.Obtener(negocio.Listar(filtro, p.Coleccion).Single().ID);
                Assert.True(leido.RemitidoAnillado);
                // Compared by Date, so any time part of the stored value is ignored.
                Assert.Equal(new DateTime(2025, 6, 12), leido.FechaRemitidoAnillado.Value.Date);
            }
        }

        [Fact]
        public void LaAnillaDeOtroIndividuoNoSeGuarda()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                // R-1 exists only so that its ring can be reused on the second bird.
                Ave(p, "R-1", Individuo.ETipoSexo.Macho);
                var otro = Ave(p, "R-2", Individuo.ETipoSexo.Macho);
                var f = Abrir(p, otro, AMIndividuo.MODO_MODIFICACIÓN);
                Pantalla.Escribir(f, "txbAnilla", "R-1");
                // The Anilla repetida warning is acknowledged with OK; the save is abandoned, so
                // the form stays open and the stored ring stays R-2.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.OK);
                p.Pulsar("toolGuardar");
                Assert.False(f.IsDisposed);
                Assert.Equal(new[] { "Anilla repetida" }, p.Dialogos.Titulos);
                Assert.Equal("R-2", negocio.Obtener(otro.ID).Anilla);
            }
        }

        [Fact]
        public void LaModificacionYUnaNotaQuedanEnElSeguimiento()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                // A ringing date is given so the reopened form must show dtFechaAnillado checked,
                // proving that saved dates load into the form.
                var ind = Ave(p, "E-1", Individuo.ETipoSexo.Macho, new DateTime(2020, 1, 10));
                // Opening Modificar individuo from the menu first shows a selection dialog;
                // accepting its default row picks E-1, the only bird in the collection.
                p.Dialogos.Responder(d => Pantalla.Pulsar(d, "btnAceptar"));
                var f = (formAltaIndividuo)p.Abrir("Modificar individuo");
                Assert.Equal("Modificar individuo", f.Text);
                Assert.True(Pantalla.Control<DateTimePicker>(f, "dtFechaAnillado").Checked);
                Pantalla.Escribir(f, "txbAnilla", "E-2");
                Pestana(f, 3);
                Pantalla.Escribir(f, "txtSeguimiento", "Revisión veterinaria");
                // The note goes into the follow-up list on tab 3 and is stored by the Save that
                // follows.
                Pantalla.Pulsar(f, "btAddSeguimiento");
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                var seguimiento = negocio.Obtener(ind.ID).ListaSeguimientos;
                Assert.Contains(seguimiento, s => s.Datos == "Revisión veterinaria");
                // Changing the ring from E-1 to E-2 adds its own follow-up entry automatically.
                Assert.Contains(seguimiento, s => s.Datos == "Cambio de anilla: E-1 por E-2");
                // Sin comunicación del alta externa, la fecha del microchip se conserva.
                Assert.Equal(new DateTime(2020, 1, 5), negocio.Obtener(ind.ID).FechaMicrochip);
            }
        }

        [Fact]
        public void EnfermedadYCuarentenaSeAnadenYSeQuitan()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                var ind = Ave(p, "S-1", Individuo.ETipoSexo.Macho);
                var f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                // Each call queues the disease dialog's answer, choosing the combo entry at the
                // given index, and then presses the add button; index 1 is Psitacosis in the
                // asserted data.
                Action<int> enfermedad = indice =>
                {
                    p.Dialogos.Responder(d =>
                    {
                        Pantalla.Control<ComboBox>(d, "cmbEnfermedad").SelectedIndex = indice;
                        Pantalla.Pulsar(d, "btnAceptar");
                    });
                    Pantalla.Pulsar(f, "btnAddEnf");
                };
                // Adds a quarantine with its observation through the Cuarentenas dialog.
                p.Anadir(f, "btnCuarentena", "txbObservaciones", "Recién llegado");
                Pestana(f, 3);
                enfermedad(1);
                p.Pulsar("toolGuardar");
                var leido = negocio.Obtener(ind.ID);
                Assert.Equal("Psitacosis", leido.ListaEnfermedades.Single().NombreEnfermedad);
                Assert.Equal("Recién llegado", leido.ListaCuarentenas.Single().Observaciones);
                // With a disease and a quarantine the stored state ID is 3; after both are removed
                // it returns to 1.
                Assert.Equal(3, leido.DatosEstado.ID);

                f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                // The reopened form shows the saved quarantine's observation.
                Assert.Equal("Recién llegado", Pantalla.Control<TextBox>(f, "txbCuarentena").Text);
                p.Dialogos.Responder(d =>
                {
                    Pantalla.Pulsar(d, "btnQuitar");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                // Quitar in the quarantine dialog removes it; btnDelEnf then removes the current
                // disease row without any dialog, as the three titles show.
                Pantalla.Pulsar(f, "btnCuarentena");
                Pestana(f, 3);
                Pantalla.Pulsar(f, "btnDelEnf");
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                Assert.Equal(new[] { "Cuarentenas", "Enfermedad", "Cuarentenas" }, p.Dialogos.Titulos);
                leido = negocio.Obtener(ind.ID);
                Assert.Empty(leido.ListaEnfermedades);
                Assert.Empty(leido.ListaCuarentenas);
                Assert.Equal(1, leido.DatosEstado.ID);

                // Dos enfermedades elegidas a la vez se quitan las dos.
                f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                Pestana(f, 3);
                // Two diseases added in one session, at indexes 1 and 2, are both persisted.
                enfermedad(1);
                enfermedad(2);
                p.Pulsar("toolGuardar");
                Assert.Equal(2, negocio.Obtener(ind.ID).ListaEnfermedades.Count);
                f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                Pestana(f, 3);
                // With every row selected, btnDelEnf removes all the selected diseases, not only
                // the current one.
                foreach (DataGridViewRow fila in Pantalla.Control<DataGridView>(f, "gridEnfermedades").Rows)
                    fila.Selected = true;
                Pantalla.Pulsar(f, "btnDelEnf");
                p.Pulsar("toolGuardar");
                Assert.Empty(negocio.Obtener(ind.ID).ListaEnfermedades);
            }
        }

        [Fact]
        public void DocumentoSeAnadeConSuFicheroYSeQuita()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                var ind = Ave(p, "D-1", Individuo.ETipoSexo.Macho);
                // The source file is named with the collection number, and that name is reused for
                // the copy in the documents folder.
                string fichero = Path.Combine(Path.GetTempPath(), "cites-" + p.Coleccion + ".txt");
                File.WriteAllText(fichero, "CITES");
                var f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                Pestana(f, 4);
                p.Dialogos.Responder(d =>
                {
                    // The document dialog takes the source path and a caption.
                    Pantalla.Escribir(d, "txbArchivo", fichero);
                    Pantalla.Escribir(d, "txbTexto", "Certificado");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Pantalla.Pulsar(f, "btnAddDocumentacion");
                p.Pulsar("toolGuardar");
                Assert.Equal("Certificado", negocio.Obtener(ind.ID).ListaDocumentos.Single().Texto);
                Assert.Equal(new DateTime(2020, 1, 5), negocio.Obtener(ind.ID).FechaMicrochip);
                // Saving copies the file, under the same name, into the folder built from
                // RUTA_Documentos formatted with the startup path.
                string copia = string.Format(ConfigurationManager.AppSettings["RUTA_Documentos"], Application.StartupPath) + "\\" + Path.GetFileName(fichero);
                Assert.Equal("CITES", File.ReadAllText(copia));

                f = Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                Pestana(f, 4);
                // Deletion asks for confirmation under Borrar documento; Yes removes the record
                // and the copied file at once, with no Save pressed.
                p.Dialogos.Responder(d => d.DialogResult = DialogResult.Yes);
                Pantalla.Pulsar(f, "btnDelDocumentacion");
                Assert.Equal(new[] { "Documento", "Borrar documento" }, p.Dialogos.Titulos);
                Assert.Empty(negocio.Obtener(ind.ID).ListaDocumentos);
                Assert.False(File.Exists(copia));
                File.Delete(fichero);
            }
        }

        [Fact]
        public void EmparejamientoSeAnadeYSeQuitaEnLosDos()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                var macho = Ave(p, "X-1", Individuo.ETipoSexo.Macho);
                var hembra = Ave(p, "X-2", Individuo.ETipoSexo.Hembra);
                var f = Abrir(p, macho, AMIndividuo.MODO_MODIFICACIÓN);
                // Pairs the male through the Emparejamientos dialog with an observation; the only
                // other bird is the female, whose ring then appears in txbEmparejamiento.
                p.Anadir(f, "btnBuscarEmparejamiento", "txbObservaciones", "Pareja de prueba");
                Assert.Equal("X-2", Pantalla.Control<TextBox>(f, "txbEmparejamiento").Text);
                p.Pulsar("toolGuardar");
                // Saving the male writes the pairing on the female's record as well.
                Assert.Equal(macho.ID, negocio.Obtener(hembra.ID).ListaEmparejamientos.Single().DatosPareja.ID);

                // La nota sigue en el diálogo abierto de nuevo y tras Aceptar y Guardar.
                f = Abrir(p, hembra, AMIndividuo.MODO_MODIFICACIÓN);
                // Captures the observation shown when the pairing dialog is reopened from the
                // female's side.
                string nota = null;
                p.Dialogos.Responder(d =>
                {
                    nota = Pantalla.Control<TextBox>(d, "txbObservaciones").Text;
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Pantalla.Pulsar(f, "btnBuscarEmparejamiento");
                p.Pulsar("toolGuardar");
                Assert.Equal("Pareja de prueba", nota);
                Assert.Equal("Pareja de prueba", negocio.Obtener(hembra.ID).ListaEmparejamientos.Single().Observaciones);
                // Saving from the female keeps the observation on both records.
                Assert.Equal("Pareja de prueba", negocio.Obtener(macho.ID).ListaEmparejamientos.Single().Observaciones);

                f = Abrir(p, macho, AMIndividuo.MODO_MODIFICACIÓN);
                // Quitar removes the pairing from both birds and takes effect before any Save.
                p.Dialogos.Responder(d =>
                {
                    Pantalla.Pulsar(d, "btnQuitar");
                    Pantalla.Pulsar(d, "btnAceptar");
                });
                Pantalla.Pulsar(f, "btnBuscarEmparejamiento");
                Assert.Equal(new[] { "Emparejamientos", "Emparejamientos", "Emparejamientos" }, p.Dialogos.Titulos);
                Assert.Empty(negocio.Obtener(macho.ID).ListaEmparejamientos);
                Assert.Empty(negocio.Obtener(hembra.ID).ListaEmparejamientos);
            }
        }

        [Fact]
        public void BajaPorCesionConSuDestino()
        {
            using (var p = new Pantalla())
            {
                Datos(p);
                var ind = Ave(p, "B-1", Individuo.ETipoSexo.Hembra);
                // Removal mode locks the ring field.
                var f = Abrir(p, ind, AMIndividuo.MODO_BAJAS);
                Assert.False(Pantalla.Control<TextBox>(f, "txbAnilla").Enabled);
                // La causa 1 (cesión) lleva a la pestaña del destino.
                Pantalla.Control<CheckBox>(f, "chBaja").Checked = true;
                // Checking the removal box switches to the destination tab, index 2.
                Assert.Equal(2, Pantalla.Control<TabControl>(f, "tabIndividuo").SelectedIndex);
                Pantalla.Escribir(f, "txbNombreDest", "Zoo de Lisboa");
                // Checking the communication date marks the removal as communicated.
                Pantalla.Control<DateTimePicker>(f, "dtFechRemiteBaja").Checked = true;
                p.Pulsar("toolGuardar");
                Assert.True(f.IsDisposed);
                // Guardada de nuevo sin cambios, la baja sigue comunicada.
                Abrir(p, ind, AMIndividuo.MODO_MODIFICACIÓN);
                // Reopening in modification mode and saving with no changes must not reset
                // RemitidoBaja.
                p.Pulsar("toolGuardar");
                var leido = negocio.Obtener(ind.ID);
                // After the cession the stored state ID is 2 and the removal cause is 1, and the
                // follow-up entry is matched by its prefix.
                Assert.Equal(2, leido.DatosEstado.ID);
                Assert.Equal(1, leido.DatosBaja.ID);
                Assert.Equal("Zoo de Lisboa", leido.DatosDestino.Nombre);
                Assert.True(leido.RemitidoBaja);
                Assert.Contains(leido.ListaSeguimientos, s => s.Datos.StartsWith("Baja del individuo: Cesi"));
            }
        }
    }
}

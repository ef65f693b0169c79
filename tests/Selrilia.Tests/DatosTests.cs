/*
 * Tests the data layer against a real SQLite database that the updater builds from the
 * BDD/Selrilia.sql script. BDFixture rebuilds the file once for the "BD" collection, and every
 * class in that collection shares the database. For that reason, tests that list by collection
 * first create their own with Alta.Coleccion and can then expect single results. The Alta helpers
 * save records in the order their keys need, genus before species and partner before pairing. They
 * also set the catalogue IDs whose texts the tests read back, such as CITES appendix 3 as
 * "Apéndice II" and enclosure type 2 as "Voladera".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Clases.Util.Seguridad.Rijndael;
using Selrilia.Datos;
using Selrilia.Datos.Comun;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// Una Selrilia.db nueva junto a Selrilia.Datos.dll, creada por el programa DalvavioBDDActualizadorMDB con el script
    /// BDD/Selrilia.sql. Las clases que usan la capa de datos comparten la colección "BD".
    /// </summary>
    public class BDFixture
    {
        /// <summary>
        /// The folder of the Selrilia.Datos assembly, where the database file, the script and the
        /// updater are all expected to be.
        /// </summary>
        public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(DatosComun).Assembly.CodeBase).LocalPath);

        public BDFixture()
        {
            if (DatosComun.ConnBDD != null) DatosComun.ConnBDD.Desconectar();
            DatosComun.Version = null;
            // The file is deleted first so the script runs on an empty database, and tests start
            // from its seeded rows only.
            File.Delete(Path.Combine(Dir, "Selrilia.db"));
            var p = Process.Start(new ProcessStartInfo("mono", string.Format(
                "\"{0}/DalvavioBDDActualizadorMDB.exe\" \"Data Source={0}/Selrilia.db;Version=3\" \"{0}/BDD/Selrilia.sql\"", Dir)) { UseShellExecute = false });
            p.WaitForExit();
            // A non-zero exit makes the fixture fail, and with it each test in the collection.
            if (p.ExitCode != 0) throw new InvalidOperationException("DalvavioBDDActualizadorMDB terminó con " + p.ExitCode);
        }
    }

    /// <summary>
    /// xUnit creates one BDFixture for all classes marked [Collection("BD")] and runs those classes
    /// one after another, so their use of the shared file does not overlap.
    /// </summary>
    [CollectionDefinition("BD")]
    public class BDColeccion : ICollectionFixture<BDFixture> { }

    /// <summary>Altas de apoyo, cada una en la colección que se le pasa.</summary>
    internal static class Alta
    {
        internal static int Coleccion()
        {
            // The collection is saved for user 1, and the ID that the save sets on the object is
            // returned.
            var c = new Coleccion { Nombre = "Pruebas", AutoridadNombre = "A", AutoridadDireccion = "D", AutoridadPoblacion = "P",
                AutoridadProvincia = "P", AutoridadPais = "España", AutoridadCodigoPostal = "28001" };
            using (var d = new DatosUsuarios()) d.GuardarColeccion(c, 1);
            return c.ID;
        }

        internal static Especie Especie(int col, string nombre)
        {
            // Each call adds a new "Serinus" genus. ListarGeneros(col) returns just one only
            // because each test uses a new collection.
            var g = new Item { Texto = "Serinus", Orden = 1, Editable = true };
            var e = new Especie { Nombre = nombre, NombreCientifico = "Serinus " + nombre, TiempoIncubacion = 13, DiametroAnilla = 2.9f, Protegida = true };
            // Appendix 3 reads back as "Apéndice II" in EspecieConSuGeneroYSubespecie.
            e.DatosApendiceCites.ID = 3;
            // The genus is saved first, so its new ID can be put into e.IDGenero inside the call
            // that saves the species.
            using (var d = new DatosEspecies()) { d.GuardarGenero(g, col); d.Guardar(e, col, e.IDGenero = g.ID); }
            return e;
        }

        internal static Recinto Recinto(int col)
        {
            var r = new Recinto { Codigo = "R1", Nombre = "Aviario norte", FechaAlta = new DateTime(2020, 5, 13) };
            // Type 2 reads back as "Voladera" in RecintoSeBuscaYSeElimina.
            r.DatosTipo.ID = 2;
            using (var d = new DatosRecintos()) d.Guardar(r, col);
            return r;
        }

        internal static IndividuoCompleto Individuo(Especie e, Recinto r, string anilla, Individuo.ETipoSexo sexo, DateTime nacimiento)
        {
            // Origin and destination are left null. Tests that need them set them before saving.
            var i = new IndividuoCompleto { Anilla = anilla, Sexo = sexo, DatosEspecie = e, DatosRecinto = r, FechaNacimiento = nacimiento,
                DatosOrigen = null, DatosDestino = null };
            // Provenance 1 reads back as "Criado en cautividad" with code "C". Nothing is saved
            // here, so the caller can change the object first.
            i.DatosProcedencia1.ID = 1;
            i.DatosEstado.ID = 1;
            return i;
        }

        internal static IndividuoCompleto Individuo(int col, Especie e, Recinto r, string anilla, Individuo.ETipoSexo sexo)
        {
            var i = Individuo(e, r, anilla, sexo, new DateTime(2020, 1, 1));
            using (var d = new DatosIndividuos()) d.GuardarCompleto(i, col);
            return i;
        }

        internal static HuevoCompleto Huevo(Especie e, Recinto r, int numero, Individuo padre, Individuo madre)
        {
            // The laying and incubation dates are day numero of March 2021, so egg 2 is dated 2
            // March.
            var h = new HuevoCompleto { Numero = numero, FechaPuesta = new DateTime(2021, 3, numero), FechaIncubacion = new DateTime(2021, 3, numero),
                DatosEspecie = e, DatosSubespecie = null, DatosRecinto = r, DatosPadre = padre, DatosMadre = madre, DatosOrigen = null, DatosDestino = null };
            h.DatosTipo.ID = 1;
            // Incubation type 2 reads back as "Incubadora".
            h.TipoIncubacion.ID = 2;
            return h;
        }
    }

    [Collection("BD")]
    public class DatosTests
    {
        [Fact]
        public void EspecieConSuGeneroYSubespecie()
        {
            // Each test creates its own collection, so lists filtered by it hold only that test's
            // records.
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "canaria");
            using (var d = new DatosEspecies())
            {
                // The subspecies is linked to the species ID, while the genus list is kept per
                // collection.
                d.GuardarSubespecie(new Item { Texto = "parva", Orden = 1, Editable = true }, e.ID);
                var leida = d.Obtener(e.ID);
                Assert.Equal("Serinus", leida.NombreGenero);
                Assert.Equal("Apéndice II", leida.DatosApendiceCites.Texto);
                // Float equality here expects the stored diameter to come back without any
                // rounding.
                Assert.Equal(2.9f, leida.DiametroAnilla);
                Assert.Equal(13, leida.TiempoIncubacion);
                Assert.True(leida.Protegida);
                Assert.Equal("parva", d.ListarSubespecies(e.ID).Single().Texto);
                Assert.Equal("Serinus", d.ListarGeneros(col).Single().Texto);
            }
        }

        [Fact]
        public void EspecieSinNombreNoSeGuardaYLasOtrasSeLeen()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "canaria");
            using (var d = new DatosEspecies())
            {
                // A species with an empty name throws DatosExcepcion, and the collection still
                // holds only the valid species.
                Assert.Throws<Excepciones.DatosExcepcion>(() => d.Guardar(new Especie { Nombre = "" }, col, e.IDGenero));
                Assert.Equal("canaria", d.Listar(null, col).Single().Nombre);
            }
        }

        [Fact]
        public void RecintoSeBuscaYSeElimina()
        {
            int col = Alta.Coleccion();
            var r = Alta.Recinto(col);
            using (var d = new DatosRecintos())
            {
                var f = new FiltroRecinto();
                // "norte" matches part of "Aviario norte", so the name filter matches on
                // substrings.
                f.BuscarPorNombre("norte");
                var leido = d.Listar(f, col).Single();
                Assert.Equal(new DateTime(2020, 5, 13), leido.FechaAlta);
                Assert.Equal("Voladera", leido.DatosTipo.Texto);
                d.Eliminar(r.ID);
                // After deletion, Obtener returns null instead of throwing.
                Assert.Null(d.Obtener(r.ID));
                Assert.Empty(d.Listar(null, col));
            }
        }

        [Fact]
        public void IndividuoCompletoSeGuardaLeeYElimina()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "serinus");
            var r = Alta.Recinto(col);
            // The partner is saved first because the pairing needs its ID.
            var pareja = Alta.Individuo(col, e, r, "P1", Individuo.ETipoSexo.MACHO);
            var i = Alta.Individuo(e, r, "H1", Individuo.ETipoSexo.HEMBRA, new DateTime(2020, 3, 1));
            i.DatosOrigen = new Origen { Nombre = "Criador", FechaEntrada = new DateTime(2020, 4, 1) };
            i.DatosOrigen.DatosPais.ID = 1;
            i.DatosDestino = new Destino { Nombre = "Zoo" };
            i.FechaSituacionCITES = new DateTime(2020, 5, 1);
            // The quarantine, disease, document and pairing lists are all stored by
            // GuardarCompleto together with the individual.
            i.ListaCuarentenas.Add(new Cuarentena { FechaInicio = new DateTime(2020, 4, 1) });
            var enf = new Enfermedad { FechaInicio = new DateTime(2020, 4, 2) };
            enf.DatosEnfermedad.ID = 1;
            i.ListaEnfermedades.Add(enf);
            i.ListaDocumentos.Add(new Documento { Nombre = "Certificado" });
            var emp = new Emparejamiento { FechaInicio = new DateTime(2021, 1, 1), Observaciones = "Pareja de cría 2027" };
            emp.DatosPareja.ID = pareja.ID;
            i.ListaEmparejamientos.Add(emp);
            using (var d = new DatosIndividuos())
            {
                d.GuardarCompleto(i, col);
                d.GuardarSeguimiento(i.ID, new Seguimiento(new DateTime(2021, 2, 1), "Muda"));
                var estado = new EstadoIndividuo { Fecha = new DateTime(2021, 3, 1), Texto = "Revisión" };
                estado.DatosEstado.ID = 3;
                // State 3 is saved on its own and reads back as "En cuarentena". It is the only
                // entry in ListaEstados.
                d.GuardarEstado(i.ID, estado);

                var c = d.ObtenerCompleto(i.ID);
                Assert.Equal("serinus", c.DatosEspecie.Nombre);
                Assert.Equal("Aviario norte", c.DatosRecinto.Nombre);
                Assert.Equal("Criado en cautividad", c.DatosProcedencia1.Texto);
                Assert.Equal("C", c.DatosProcedencia1.Codigo);
                Assert.Equal(new DateTime(2020, 3, 1), c.FechaNacimiento);
                Assert.Equal(new DateTime(2020, 5, 1), c.FechaSituacionCITES);
                Assert.Equal("España", c.DatosOrigen.DatosPais.Texto);
                Assert.Equal("Zoo", c.DatosDestino.Nombre);
                Assert.Equal(new DateTime(2020, 4, 1), c.ListaCuarentenas.Single().FechaInicio);
                Assert.Equal("Aspergilosis", c.ListaEnfermedades.Single().DatosEnfermedad.Texto);
                Assert.Equal("Certificado", c.ListaDocumentos.Single().Nombre);
                Assert.Equal("Muda", c.ListaSeguimientos.Single().Datos);
                Assert.Equal("En cuarentena", c.ListaEstados.Single().DatosEstado.Texto);
                Assert.Equal("P1", c.ListaEmparejamientos.Single().DatosPareja.Texto);
                Assert.Equal("Pareja de cría 2027", c.ListaEmparejamientos.Single().Observaciones);
                // The pairing is visible from both sides: the partner's record lists H1.
                Assert.Equal("H1", d.ObtenerCompleto(pareja.ID).ListaEmparejamientos.Single().DatosPareja.Texto);

                d.Eliminar(i.ID);
                Assert.Null(d.ObtenerCompleto(i.ID));
                // Deleting the individual also removes the pairing from the partner's list.
                Assert.Empty(d.ObtenerCompleto(pareja.ID).ListaEmparejamientos);
            }
        }

        [Fact]
        public void PuestaConSusHuevosYElSiguienteNumero()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "puesta");
            var r = Alta.Recinto(col);
            var padre = Alta.Individuo(col, e, r, "P2", Individuo.ETipoSexo.MACHO);
            var madre = Alta.Individuo(col, e, r, "M2", Individuo.ETipoSexo.HEMBRA);
            var p = new Puesta { IDPadre = padre.ID, IDMadre = madre.ID, DatosEspecie = e, DatosRecinto = r, DatosSubespecie = null };
            using (var d = new DatosPuestas())
            {
                d.Guardar(p, col);
                // Egg 2 is saved before egg 1, yet the eggs read back ordered by number.
                d.GuardarHuevoCompleto(Alta.Huevo(e, r, 2, padre, madre), col, p.ID);
                var h = Alta.Huevo(e, r, 1, padre, madre);
                h.DatosDestino = new Destino { Nombre = "Zoo" };
                d.GuardarHuevoCompleto(h, col, p.ID);

                var leida = d.Obtener(p.ID);
                Assert.Equal("P2", leida.Padre);
                Assert.Equal(new[] { 1, 2 }, leida.ListaHuevos.Select(x => x.Numero));
                // With the mother's eggs numbered 1 and 2, ObtenerNumeroHuevo returns 2.
                Assert.Equal(2, d.ObtenerNumeroHuevo(madre.ID));
                var hc = d.ObtenerHuevoCompleto(h.ID);
                Assert.Equal("Zoo", hc.DatosDestino.Nombre);
                // The mother is read back as an individual, with her ring.
                Assert.Equal("M2", hc.DatosMadre.Anilla);
                Assert.Equal("Incubadora", hc.TipoIncubacion.Texto);
            }
        }

        [Fact]
        public void ComunicadoDeLaColeccionConSusIndividuos()
        {
            int col = Alta.Coleccion();
            var i = Alta.Individuo(col, Alta.Especie(col, "aviso"), Alta.Recinto(col), "C1", Individuo.ETipoSexo.MACHO);
            var c = new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Nacimiento, fecha = new DateTime(2021, 5, 1), Individuos = new IndividuoLista { i } };
            using (var d = new DatosComunicado())
            {
                d.Guardar(c, col);
                var leido = d.Listar(null, col).Single();
                Assert.Equal(new DateTime(2021, 5, 1), leido.fecha);
                // Registros counts the linked individuals, which is 1 here.
                Assert.Equal(1, leido.Registros);
                Assert.Equal(i.ID, leido.Individuos.Single().ID);
                d.Eliminar(c.ID);
                Assert.Empty(d.Listar(null, col));
                // Deleting the notice also removes its links to individuals.
                Assert.Empty(d.ObtenerIndividuos(c.ID));
            }
        }

        [Fact]
        public void LoginDistingueMayusculasYDaLasColeccionesDelUsuario()
        {
            using (var d = new DatosUsuarios())
            {
                var f = new FiltroUsuarios();
                f.BuscarLogin("admin");
                // Passwords are compared in ciphered form, so the filter receives Rijndael.Cifrar
                // of the plain text with "USUARIOS".
                f.BuscarClave(Rijndael.Cifrar("admin", "USUARIOS"));
                var u = d.Listar(f).Single();
                Assert.True(u.EsAdministrador);
                Assert.Equal("Colección principal", u.ListaColecciones.First(x => x.ID == 1).Nombre);

                f = new FiltroUsuarios();
                f.BuscarLogin("ADMIN");
                // "ADMIN" finds no user, because the login match is case-sensitive.
                Assert.Empty(d.Listar(f));
                f = new FiltroUsuarios();
                f.BuscarLogin("admin");
                f.BuscarClave(Rijndael.Cifrar("otra", "USUARIOS"));
                Assert.Empty(d.Listar(f));
            }
        }

        [Fact]
        public void ContactoSeGuardaBuscaYElimina()
        {
            using (var d = new DatosAgenda())
            {
                // The DNI is stored with spaces around it, yet an exact search without the spaces
                // finds it.
                d.Guardar(new Contacto { Nombre = "Aviario Sur", DNI = " 12345678Z ", IDPais = 1 });
                var f = new FiltroAgenda();
                f.BuscarPorDNIExacto("12345678Z");
                var c = d.Listar(f).Single();
                Assert.Equal(1, c.IDPais);
                c.Nombre = "Aviario Norte";
                // Saving the same object again updates the row instead of adding one, as the
                // single ID found by name shows.
                d.Guardar(c);
                var g = new FiltroAgenda();
                g.BuscarPorNombre("Norte");
                Assert.Equal(c.ID, d.Listar(g).Single().ID);
                d.Eliminar(c);
                Assert.Empty(d.Listar(f));
            }
        }

        [Fact]
        public void TablaMaestraConLosIdsQueUsaLaInterfaz()
        {
            using (var d = new DatosMaestros())
            {
                // The test name treats these state IDs 1 to 4, and the situation IDs below, as the
                // ones the screens rely on.
                Assert.Equal(new[] { 1, 2, 3, 4 }, d.ListarTiposEstado().Select(x => x.ID));
                Assert.Equal("Cesión", d.ListarTiposBaja().First(x => x.ID == 1).Texto);
                // Except returns an empty result only when every listed ID is present, so other
                // situation IDs may also exist.
                Assert.Empty(new[] { 1, 2, 5, 6, 7 }.Except(d.ListarTiposSituacionActual().Select(x => x.ID)));
                var it = new Item { Texto = "Salmonelosis", Orden = 9, Editable = true };
                d.GuardarEnfermedad(it);
                // The new disease is listed last, after the seeded ones.
                Assert.Equal("Salmonelosis", d.ListarEnfermedades().Last().Texto);
                d.EliminarEnfermedad(it.ID);
                Assert.DoesNotContain(d.ListarEnfermedades(), x => x.ID == it.ID);
            }
        }

        [Fact]
        public void VersionYDiasDeCopiaDeSeguridad()
        {
            using (var d = new DatosCofiguracion())
            {
                // The fixture cleared DatosComun.Version, but by this point it holds 1.0.0.0.
                Assert.Equal("1.0.0.0", DatosComun.Version);

                // The seeded interval is 30 days, and the reminder stays due until
                // GuardarFechaCopia records a backup.
                Assert.Equal(30, d.CargarDiasCopiaSeguridad());
                Assert.True(d.MostarRecordatorio());
                d.GuardarFechaCopia();
                Assert.False(d.MostarRecordatorio());
                // A null interval is stored and read back as null.
                d.GuardarDias(null);
                Assert.Null(d.CargarDiasCopiaSeguridad());
            }
        }
    }
}

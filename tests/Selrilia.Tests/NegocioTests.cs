/*
 * Drives the business classes directly, without forms, against the shared test database. Most
 * tests create their own collection with Alta.Coleccion, so rows from other tests do not show up
 * in their lists. The contact, master-table, configuration and version tests work on shared data
 * instead. The configuration and version tests put the previous value back in a finally block.
 */
using System;
using System.Linq;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>Los trabajos de la capa de negocio (Selrilia.Negocio) sobre la base de datos de BDFixture.</summary>
    [Collection("BD")]
    public class NegocioTests
    {
        /// <summary>
        /// The follow-up texts of a bird, reloaded from the store each time, so they include
        /// entries added by the last call.
        /// </summary>
        private static string[] Seguimientos(NegocioIndividuos neg, int id)
        {
            return neg.Obtener(id).ListaSeguimientos.Select(s => s.Datos).ToArray();
        }

        [Fact]
        public void LoginConClaveBuenaYMala()
        {
            Usuario u;
            // The out parameter holds the user on success and is null on failure. The check is
            // case-sensitive, so "Admin" is rejected.
            Assert.True(new NegocioUsuarios().Autentificar("admin", "admin", out u));
            Assert.Equal("admin", u.Login);
            Assert.False(new NegocioUsuarios().Autentificar("admin", "Admin", out u));
            Assert.Null(u);
        }

        [Fact]
        public void EspecieConSuGeneroYSubespecie()
        {
            int col = Alta.Coleccion();
            var neg = new NegocioEspecies();
            var g = new Item { Texto = "Carduelis", Orden = 1, Editable = true };
            // NuevoGenero fills g.ID, and Nueva and the filter below rely on that value.
            Assert.Equal(EResultados.OK, neg.NuevoGenero(g, col));
            var e = new Especie { Nombre = "jilguero", NombreCientifico = "Carduelis carduelis" };
            Assert.Equal(EResultados.OK, neg.Nueva(e, col, g.ID));
            e.NombreComun = "Jilguero";
            Assert.Equal(EResultados.OK, neg.Editar(e, col, g.ID));
            // The subspecies is linked to the species through IDrelacionado and the species ID
            // passed alongside.
            Assert.Equal(EResultados.OK, neg.NuevaSubespecie(new ItemRelacionado { Texto = "parva", IDrelacionado = e.ID }, e.ID));

            var f = new FiltroEspecies();
            f.BuscarPorIDGenero(g.ID);
            var leida = neg.Listar(f, col).Single();
            Assert.Equal("Jilguero", leida.NombreComun);
            Assert.Equal("Carduelis", leida.NombreGenero);
            Assert.Equal("parva", neg.ListarSubespecies(e.ID).Single().Texto);
            Assert.Equal(g.ID, neg.ListarGeneros(col).Single().ID);
            // Without a collection argument, the genus list still includes the genus created here.
            Assert.Contains(neg.ListarGeneros(), x => x.ID == g.ID);
        }

        [Fact]
        public void RecintoSeCreaListaYElimina()
        {
            int col = Alta.Coleccion();
            var neg = new NegocioRecintos();
            var r = new Recinto { Codigo = "V7", Nombre = "Voladera sur", FechaAlta = new DateTime(2021, 2, 3) };
            // The test expects the enclosure type with ID 3 to be listed back with the text
            // "Aviario".
            r.DatosTipo.ID = 3;
            Assert.Equal(EResultados.OK, neg.Nuevo(r, col));
            var f = new FiltroRecinto();
            f.BuscarPorCodigo("V7");
            Assert.Equal("Aviario", neg.Listar(f, col).Single().DatosTipo.Texto);
            Assert.Equal(EResultados.Ok, neg.Eliminar(r.ID));
            Assert.Empty(neg.Listar(null, col));
        }

        [Fact]
        public void IndividuoAltaEdicionConSeguimientoEmparejamientoYBorrado()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "negocio");
            var r = Alta.Recinto(col);
            var neg = new NegocioIndividuos();
            var macho = Alta.Individuo(e, r, "A1", Individuo.ETipoSexo.MACHO, new DateTime(2020, 1, 1));
            var hembra = Alta.Individuo(e, r, null, Individuo.ETipoSexo.HEMBRA, new DateTime(2020, 2, 1));
            Assert.Equal(EResultados.OK, neg.NuevoCompleto(macho, col));
            Assert.Equal(EResultados.OK, neg.NuevoCompleto(hembra, col));
            // A new bird with no parents in the collection gets exactly one follow-up, the
            // external-origin entry.
            Assert.Equal(new[] { "Alta del individuo de origen externo" }, Seguimientos(neg, hembra.ID));

            var h = neg.Obtener(hembra.ID);
            h.Anilla = "B2";
            h.FechaAnillamiento = new DateTime(2021, 1, 10);
            Assert.Equal(EResultados.OK, neg.Editar(h, col));
            Assert.Contains("Anillado con la anilla B2", Seguimientos(neg, hembra.ID));

            var inicio = new DateTime(2021, 3, 1);
            // The pairing starts on 1 March 2021 with no end date and empty notes. Each bird's
            // follow-up names its partner by ring and the start date as 01/03/2021.
            Assert.Equal(EResultados.OK, neg.GuardarEmparejamiento(macho.ID, hembra.ID, inicio, null, "", col));
            Assert.Equal("B2", neg.Obtener(macho.ID).ListaEmparejamientos.Single().Pareja);
            Assert.Contains("Nuevo emparejamiento con B2 desde el 01/03/2021", Seguimientos(neg, macho.ID));
            Assert.Contains("Nuevo emparejamiento con A1 desde el 01/03/2021", Seguimientos(neg, hembra.ID));
            Assert.Equal(EResultados.OK, neg.EliminarEmparejamiento(macho.ID, hembra.ID, inicio, col));
            Assert.Empty(neg.Obtener(hembra.ID).ListaEmparejamientos);
            Assert.DoesNotContain(neg.Listar(null, col), x => x.Emparejado);
            // Only the prefix is compared, because the text continues after the start date with
            // the end of the range.
            Assert.Contains(Seguimientos(neg, macho.ID), s => s.StartsWith("Finalizado el emparejamiento con B2 (01/03/2021 - "));

            Assert.Equal(EResultados.OK, neg.Eliminar(hembra.ID));
            Assert.Null(neg.Obtener(hembra.ID));
            // Deleting the female leaves the male as the only bird in the collection.
            Assert.Equal(macho.ID, neg.Listar(null, col).Single().ID);
        }

        [Fact]
        public void PuestaConSusHuevos()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "puestas");
            var r = Alta.Recinto(col);
            var madre = Alta.Individuo(col, e, r, "M9", Individuo.ETipoSexo.HEMBRA);
            var neg = new NegocioPuestas();
            var p = new Puesta { IDMadre = madre.ID, DatosEspecie = e, DatosRecinto = r, DatosSubespecie = null };
            // Two eggs numbered 1 and 2. Nueva fills their IDs, and the test uses those IDs next.
            var huevos = new HuevoCompletoLista { Alta.Huevo(e, r, 1, null, madre), Alta.Huevo(e, r, 2, null, madre) };
            Assert.Equal(EResultados.OK, neg.Nueva(p, huevos, col));
            Assert.Equal(new[] { 1, 2 }, neg.Obtener(p.ID).ListaHuevos.Select(x => x.Numero));

            var huevo = neg.ObtenerHuevoCompleto(huevos[1].ID);
            huevo.Observaciones = "Roto al voltear";
            Assert.Equal(EResultados.OK, neg.EditarHuevoCompleto(huevo, col, p.ID));
            Assert.Equal("Roto al voltear", neg.ObtenerHuevoCompleto(huevo.ID).Observaciones);
            Assert.Equal(EResultados.OK, neg.EliminarHuevo(huevos[0].ID));
            // After egg 1 is deleted, egg 2 is the only one listed in the collection.
            Assert.Equal(huevo.ID, neg.ListarHuevos(null, col).Single().ID);
            Assert.Equal(EResultados.OK, neg.Eliminar(p.ID));
            Assert.Empty(neg.Listar(null, col));
        }

        [Fact]
        public void ComunicadoSeCreaEditaYElimina()
        {
            int col = Alta.Coleccion();
            var i = Alta.Individuo(col, Alta.Especie(col, "avisos"), Alta.Recinto(col), "N1", Individuo.ETipoSexo.MACHO);
            var neg = new NegocioComunicados();
            var c = new Comunicado { Tipo = (int)Comunicado.ETipoRemitir.Nacimiento, fecha = new DateTime(2021, 6, 1), Individuos = new IndividuoLista { i } };
            Assert.Equal(EResultados.OK, neg.Nueva(c, col));
            c.Observaciones = "Enviado por correo";
            Assert.Equal(EResultados.OK, neg.Editar(c, col));
            var leido = neg.Listar(null, col).Single();
            Assert.Equal("Enviado por correo", leido.Observaciones);
            Assert.Equal(i.ID, leido.Individuos.Single().ID);
            Assert.Equal(EResultados.OK, neg.Eliminar(c.ID));
            Assert.Empty(neg.Listar(null, col));
        }

        [Fact]
        public void ContactoRepetidoPorCitesOPorDni()
        {
            var neg = new NegocioContactos();
            // The contact is saved without a collection, so it stays in the shared data for later
            // runs.
            neg.Guardar(new Contacto { Nombre = "Criadero Este", Cites = "ES-C-77", DNI = "87654321X" });
            string campo;
            Assert.True(neg.EstaRepetido(new Contacto { Cites = "ES-C-77" }, out campo));
            // The field name comes back with a leading space. Cites is reported here because it is
            // the field that matches.
            Assert.Equal(" Cites", campo);
            // With a different Cites and the same DNI, the repeat is reported on " DNI".
            Assert.True(neg.EstaRepetido(new Contacto { Cites = "ES-C-78", DNI = "87654321X" }, out campo));
            Assert.Equal(" DNI", campo);
            // Matching only the name does not count as a repeat, and the field is then null.
            Assert.False(neg.EstaRepetido(new Contacto { Nombre = "Criadero Este" }, out campo));
            Assert.Null(campo);
        }

        [Fact]
        public void MaestrosSinRepetidosYSinBorrarLoNoEditable()
        {
            var neg = new NegocioMaestros();
            // "Psitacosis" is expected to exist already, so saving it again is refused as
            // DatoExistente.
            Assert.Equal(EResultados.DatoExistente, neg.GuardarEnfermedad(new Item { Texto = "Psitacosis" }));
            Assert.Equal(EResultados.NoEditable, neg.EliminarAnexosUE(1));
            Assert.Equal(EResultados.DatoNoLocalizado, neg.EliminarTipoBaja(999));
            // A new, editable enclosure type can be created, and because it is editable it can
            // also be deleted.
            Assert.Equal(EResultados.Correcto, neg.GuardarTipoRecintos(new Item { Texto = "Jaula exterior", Orden = 9, Editable = true }));
            int id = neg.ListarTiposRecintos().Single(x => x.Texto == "Jaula exterior").ID;
            Assert.Equal(EResultados.Correcto, neg.EliminarTipoRecintos(id));
            Assert.DoesNotContain(neg.ListarTiposRecintos(), x => x.ID == id);
        }

        [Fact]
        public void RecordatorioDeCopiaSegunLosDias()
        {
            var neg = new NegocioConfiguracion();
            // The stored backup-day value is kept so that the finally block can restore it whether
            // or not the asserts pass.
            int? antes = neg.CargarDiasCopia();
            try
            {
                // With no day count saved, no backup reminder is shown.
                Assert.Equal(EResultados.OK, neg.Guardar(null));
                Assert.False(neg.MostarRecordatorio());
                Assert.Equal(EResultados.OK, neg.Guardar(15));
                Assert.Equal(15, neg.CargarDiasCopia());
            }
            finally
            {
                neg.Guardar(antes);
            }
        }

        [Fact]
        public void VersionDeLaBaseDeDatos()
        {
            var neg = new NegocioComun();
            string version = neg.ObtenerVersionBDD();
            Assert.Equal("1.0.0.0", version);
            try
            {
                Assert.Equal(EResultados.OK, neg.GuardarVersionBDD("1.0.0.2"));
                Assert.Equal("1.0.0.2", neg.ObtenerVersionBDD());
                // The overload that takes a connection string reads the database file under
                // BDFixture.Dir directly, which shows that the new version was written to the
                // file.
                Assert.Equal("1.0.0.2", neg.ObtenerVersionBDD("Data Source=" + BDFixture.Dir + "/Selrilia.db;Version=3"));
            }
            finally
            {
                neg.GuardarVersionBDD(version);
            }
        }
    }
}

/*
 * Integration tests for the data classes against the shared database. Each test makes its own
 * collection with the Alta helpers, saves rows through DatosIndividuos, DatosPuestas,
 * DatosEspecies or DatosUsuarios, and reads them back through filters or by counting rows left in
 * linked tables. Each filter check builds one filter through a local function that joins the
 * listed IDs with commas, so one assertion checks both which rows come back and their order.
 * Cuenta counts rows through DatosComun.ConnBDD directly, without the data classes, so deletions
 * can be checked in the linked tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Clases.Util;
using Selrilia.Datos;
using Selrilia.Datos.Comun;
using AD.Clases;
using AD.Clases.Access;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, and all of these write to the same
    /// database.
    /// </summary>
    [Collection("BD")]
    public class DatosTestsReglas
    {
        [Fact]
        public void FiltroIndividuosSeQuedaEnLaColeccion()
        {
            // Only ajena is saved into the second collection, so if it showed up in any result,
            // rows would be leaking across collections.
            int col = Alta.Coleccion(), otra = Alta.Coleccion();
            var e1 = Alta.Especie(col, "uno");
            var e2 = Alta.Especie(col, "dos");
            var r = Alta.Recinto(col);
            var macho = Alta.Individuo(col, e1, r, "ES-100", Individuo.ETipoSexo.MACHO);
            // hembra is created without a collection and only joins col when GuardarCompleto saves
            // it below; its second ring and its Baja entry let the ring and baja filters tell it
            // apart from macho.
            var hembra = Alta.Individuo(e2, r, null, Individuo.ETipoSexo.HEMBRA, new DateTime(2021, 1, 1));
            hembra.Anilla2 = "ES-200";
            hembra.DatosBaja = new Item { ID = 2 };
            var ajena = Alta.Individuo(e1, r, null, Individuo.ETipoSexo.HEMBRA, new DateTime(2021, 1, 1));
            ajena.Anilla2 = "ES-300";
            using (var d = new DatosIndividuos())
            {
                d.GuardarCompleto(hembra, col);
                d.GuardarCompleto(ajena, otra);
                // Builds a fresh filter, lets the caller add one condition and returns the IDs
                // listed for col joined by commas, for example "12,13"; ambos therefore also
                // requires Listar to return macho before hembra.
                Func<Action<FiltroIndividuos>, string> ids = buscar =>
                {
                    var f = new FiltroIndividuos();
                    buscar(f);
                    return string.Join(",", d.Listar(f, col).Select(x => x.ID));
                };
                string ambos = macho.ID + "," + hembra.ID;
                // The partial search on ES- matches ES-100 and ES-200; ajena's ES-300 would match
                // too if the collection were ignored.
                Assert.Equal(ambos, ids(f => f.BuscarAnilla("ES-")));
                Assert.Equal(hembra.ID.ToString(), ids(f => f.BuscarAnillaExacta("ES-200")));
                Assert.Equal(hembra.ID.ToString(), ids(f => f.BuscarSexo(Individuo.ETipoSexo.HEMBRA)));
                Assert.Equal(ambos, ids(f => f.BuscarEspecies(new List<int> { e1.ID, e2.ID })));
                Assert.Equal(macho.ID.ToString(), ids(f => f.BuscarPorEstadeBaja(false)));
                Assert.Equal(hembra.ID.ToString(), ids(f => f.BuscarPorEstadeBaja(true)));
                Assert.Equal(ambos, ids(f => f.BuscarRemitidoAnilladoAltaExterno(false)));
                // The test expects only macho's birth date to lie in 2019; hembra's date, 1
                // January 2021, is past that window but inside the open-ended window that starts
                // in June 2020.
                Assert.Equal(macho.ID.ToString(), ids(f => f.BuscarFechaNacimiento(new VentanaFechas { Inicio = new DateTime(2019, 1, 1), Fin = new DateTime(2020, 1, 1) })));
                Assert.Equal(hembra.ID.ToString(), ids(f => f.BuscarFechaNacimiento(new VentanaFechas { Inicio = new DateTime(2020, 6, 1) })));
            }
        }

        [Fact]
        public void FiltroHuevosPorFechaBajaYEspecies()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "huevo");
            var r = Alta.Recinto(col);
            var madre = Alta.Individuo(col, e, r, "M3", Individuo.ETipoSexo.HEMBRA);
            // Both eggs share the mother and the species and differ only in number, 1 and 3; the
            // checks below expect the first to be laid in February 2021 and the third on or after
            // 2 March 2021.
            var primero = Alta.Huevo(e, r, 1, null, madre);
            var tercero = Alta.Huevo(e, r, 3, null, madre);
            tercero.FechaBaja = new DateTime(2021, 3, 20);
            using (var d = new DatosPuestas())
            {
                d.GuardarHuevoCompleto(primero, col, -1);
                d.GuardarHuevoCompleto(tercero, col, -1);
                Func<Action<FiltroHuevos>, string> ids = buscar =>
                {
                    var f = new FiltroHuevos();
                    buscar(f);
                    return string.Join(",", d.ListarHuevos(f, col).Select(x => x.ID));
                };
                Assert.Equal(tercero.ID.ToString(), ids(f => f.BuscarFechaPuesta(new VentanaFechas { Inicio = new DateTime(2021, 3, 2) })));
                Assert.Equal(primero.ID.ToString(), ids(f => f.BuscarFechaPuesta(new VentanaFechas { Inicio = new DateTime(2021, 2, 1), Fin = new DateTime(2021, 3, 1) })));
                Assert.Equal(tercero.ID.ToString(), ids(f => f.BuscarPorTieneFechaBaja(true)));
                Assert.Equal(primero.ID.ToString(), ids(f => f.BuscarPorTieneFechaBaja(false)));
                // A species list matches any of its IDs, so the unknown 9999 next to e.ID changes
                // nothing, and on its own it yields an empty string.
                Assert.Equal(primero.ID + "," + tercero.ID, ids(f => f.BuscarEspecies(new List<int> { e.ID, 9999 })));
                Assert.Equal("", ids(f => f.BuscarEspecies(new List<int> { 9999 })));
            }
        }

        [Fact]
        public void FiltroEspeciesPorNombreApendiceYProteccion()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "canaria");
            using (var d = new DatosEspecies())
            {
                Func<Action<FiltroEspecies>, int> cuantas = buscar =>
                {
                    var f = new FiltroEspecies();
                    buscar(f);
                    return d.Listar(f, col).Count;
                };
                // The new species matches a partial name and appendix 3, but neither appendix 2
                // nor an unprotected search; a null filter lists it as the only species of the
                // fresh collection.
                Assert.Equal(1, cuantas(f => f.BuscarNombreCientifico("canar")));
                Assert.Equal(0, cuantas(f => f.BuscarNombreCientifico("psittacus")));
                Assert.Equal(1, cuantas(f => f.BuscarApendiceCites(3)));
                Assert.Equal(0, cuantas(f => f.BuscarApendiceCites(2)));
                Assert.Equal(0, cuantas(f => f.BuscarProtegida(false)));
                Assert.Equal(e.ID, d.Listar(null, col).Single().ID);
            }
        }

        [Fact]
        public void ElIdNuevoSeLeeTrasCadaAlta()
        {
            int col = Alta.Coleccion();
            var a = new Item { Texto = "Carduelis", Orden = 1, Editable = true };
            var b = new Item { Texto = "Fringilla", Orden = 2, Editable = true };
            using (var d = new DatosEspecies())
            {
                d.GuardarGenero(a, col);
                d.GuardarGenero(b, col);
                // GuardarGenero writes the new ID back into each item; b's ID being greater shows
                // that the second save read its own new ID.
                Assert.True(b.ID > a.ID);
                Assert.Equal("Carduelis", d.ObtenerGenero(a.ID).Texto);
                Assert.Equal("Fringilla", d.ObtenerGenero(b.ID).Texto);
            }
        }

        // Filas de la tabla con ese valor en la columna, leídas por el enlace de la capa de datos.
        private static string Cuenta(string tabla, string columna, int valor)
        {
            // The count comes back as text, so callers compare it with "0"; the filter has no
            // joining operator because it is the only condition.
            return DatosComun.ConnBDD.SelectCampo(tabla, Util.SerializarCampos(new[] { "COUNT(*)" }),
                new List<FiltroQueryBase> { new FiltroQuery(null, new ElementoQuery(columna, (int?)valor)) });
        }

        [Fact]
        public void LasBajasArrastranSusDatosRelacionados()
        {
            int col = Alta.Coleccion();
            var e = Alta.Especie(col, "baja");
            var r = Alta.Recinto(col);
            var i = Alta.Individuo(e, r, "B1", Individuo.ETipoSexo.MACHO, new DateTime(2020, 1, 1));
            i.DatosOrigen = new Origen { Nombre = "Criador" };
            i.DatosDestino = new Destino { Nombre = "Zoo" };
            var h = Alta.Huevo(e, r, 1, i, null);
            h.DatosOrigen = new Origen { Nombre = "Criador" };
            using (var d = new DatosIndividuos())
            using (var p = new DatosPuestas())
            {
                // Quitar el origen borra el origen y deja el destino.
                d.GuardarCompleto(i, col);
                i.DatosOrigen = null;
                d.GuardarCompleto(i, col);
                // The count is taken directly in IndividuosOrigen, so a leftover row would be
                // caught even if ObtenerCompleto did not show it.
                Assert.Equal("0", Cuenta("IndividuosOrigen", "IDIndividuo", i.ID));
                Assert.Equal("Zoo", d.ObtenerCompleto(i.ID).DatosDestino.Nombre);

                p.GuardarHuevoCompleto(h, col, -1);
                // Deleting the egg must clear both its origin row and its link to the collection.
                p.EliminarHuevo(h.ID);
                Assert.Equal("0", Cuenta("HuevosOrigen", "IDHuevo", h.ID));
                Assert.Equal("0", Cuenta("ColeccionesHuevos", "IDHuevo", h.ID));
            }
            using (var d = new DatosEspecies())
            {
                d.EliminarGenero(e.IDGenero);
                Assert.Equal("0", Cuenta("Especies", "IDGenero", e.IDGenero));
                Assert.Equal("0", Cuenta("ColeccionesEspecies", "IDEspecie", e.ID));
            }
            using (var d = new DatosUsuarios())
            {
                // The apostrophe in the login sends a quote character through saving, reading and
                // deleting the user.
                var u = new Usuario { Login = "o'neil", Clave = "x", Nombre = "N", Apellido1 = "A", Identificacion = "I", Direccion = "D",
                    Poblacion = "P", Provincia = "P", CodigoPostal = "1", Pais = "España" };
                d.Guardar(u);
                d.GuardarColeccion(new Coleccion { Nombre = "Suya", AutoridadNombre = "A", AutoridadDireccion = "D", AutoridadPoblacion = "P",
                    AutoridadProvincia = "P", AutoridadPais = "España", AutoridadCodigoPostal = "1" }, u.ID);
                Assert.Equal("Suya", d.Obtener(u.ID).ListaColecciones.Single().Nombre);
                // Deleting the user must also remove its collection links; they are counted
                // directly because Obtener on a deleted user returns null and cannot show them.
                d.Eliminar(u.ID);
                Assert.Null(d.Obtener(u.ID));
                Assert.Equal("0", Cuenta("UsuariosColecciones", "IDUsuario", u.ID));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AD;
using AD.Clases;
using AD.Clases.Access;
using Excepciones;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// Each test opens its own new SQLite file from Cadena, so rows written by one test never reach
    /// another.
    /// </summary>
    public class EnlaceBDDTests
    {
        private static string Cadena()
        {
            // A GUID file name in the temp folder gives every call a new, empty database.
            // Version=3 is the SQLite connection string key.
            return "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db") + ";Version=3";
        }

        // Conecta y crea la tabla P con tres filas: (a, 10/01/2020, 1), (b, 01/06/2020, 2), (null, 01/01/2021, 3).
        private static EnlaceBDD Abrir(EnlaceBDD e)
        {
            e.Conectar();
            // ID is AUTOINCREMENT, so the three rows get IDs 1, 2 and 3 in insertion order. The
            // expected ID lists below rely on that.
            e.Ejecutar("CREATE TABLE P (ID INTEGER PRIMARY KEY AUTOINCREMENT, Nombre VARCHAR(20), Fecha DATETIME, N INT)");
            Alta(e, "a", new DateTime(2020, 1, 10), 1);
            Alta(e, "b", new DateTime(2020, 6, 1), 2);
            Alta(e, null, new DateTime(2021, 1, 1), 3);
            return e;
        }

        private static void Alta(EnlaceBDD e, string nombre, DateTime fecha, int n)
        {
            // The casts to DateTime? and int? choose the nullable ElementoQuery overloads by
            // argument type.
            e.Insert("P", new List<ElementoQueryBase> { new ElementoQuery("Nombre", nombre),
                new ElementoQuery("Fecha", (DateTime?)fecha), new ElementoQuery("N", (int?)n) });
        }

        private static string Ids(EnlaceBDD e, List<OrdenQueryBase> orden, params FiltroQueryBase[] filtros)
        {
            var dr = e.Select("P", Util.SerializarCampos(new[] { "ID" }), new List<FiltroQueryBase>(filtros), orden);
            var ids = new List<string>();
            while (dr.Read()) ids.Add(dr["ID"].ToString());
            dr.Close();
            return string.Join(",", ids);
        }

        private static string Cuenta(EnlaceBDD e)
        {
            // SelectCampo returns the value as a string, so counts are compared as "3" and "4".
            return e.SelectCampo("P", Util.SerializarCampos(new[] { "COUNT(*)" }));
        }

        [Fact]
        public void FiltrosNuloInNotInBetweenParentesisNombreRepetidoYOrden()
        {
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS));
            // A filter with a null value must match only the row stored with a null name, ID 3.
            Assert.Equal("3", Ids(e, null, new FiltroQuery(null, new ElementoQuery("Nombre", (string)null))));
            // With the array, false selects the listed values ("3,1") and true excludes them
            // ("2"). OrdenQuery("N", false) sorts descending, so the rows come as 3,1.
            Assert.Equal("3,1", Ids(e, new List<OrdenQueryBase> { new OrdenQuery("N", false) },
                new FiltroQuery(null, new ElementoQuery("N", false, new int?[] { 1, 3 }))));
            Assert.Equal("2", Ids(e, null, new FiltroQuery(null, new ElementoQuery("N", true, new int?[] { 1, 3 }))));
            // Fecha en 2020 AND (N = 1 OR N = 3): N se usa dos veces.
            Assert.Equal("1", Ids(e, null,
                new FiltroQuery(null, new ElementoQuery("Fecha", new DateTime(2020, 1, 1), new DateTime(2020, 12, 31))),
                new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)),
                new FiltroQuery(null, new ElementoQuery("N", (int?)1)),
                new FiltroQuery("OR", new ElementoQuery("N", (int?)3)),
                new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR))));
            // Con una cultura que lee el mes antes que el día, la fecha se guarda y se filtra igual.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // en-US reads the month before the day, as the comment above says.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                // The 13th of January cannot be read as month 13. A date written or parsed with
                // the culture's day/month order would not come back as this row.
                Alta(e, "d", new DateTime(2020, 1, 13), 4);
                Assert.Equal("4", Ids(e, null, new FiltroQuery(null, new ElementoQuery("Fecha", (DateTime?)new DateTime(2020, 1, 13)))));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
            e.Desconectar();
        }

        [Fact]
        public void TransaccionCanceladaSeDeshaceYConfirmadaPermanece()
        {
            // Abrir leaves 3 rows, which is the baseline for both counts.
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS));
            e.ComenzarTransaccion();
            Alta(e, "c", DateTime.Today, 4);
            e.CancelarTransaccion();
            // The cancelled insert is rolled back, so the count is still 3.
            Assert.Equal("3", Cuenta(e));

            e.ComenzarTransaccion();
            Alta(e, "c", DateTime.Today, 4);
            e.ConfirmarTransaccion();
            e.Desconectar();
            // Reconnecting shows that the committed row reached the file, not only the open
            // connection.
            e.Conectar();
            Assert.Equal("4", Cuenta(e));
            e.Desconectar();
        }

        [Fact]
        public void RegistroLOPDEnFicheroGuardaSentenciasYErrores()
        {
            // A new directory per run, so Directory.GetFiles finds only this test's log.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS, dir));
            // The failing statement must throw BDExcepcion and still be logged, with ERROR.
            Assert.Throws<BDExcepcion>(() => e.Ejecutar("DELETE FROM NoExiste"));
            e.Desconectar();

            // The log is read as UTF-16 (Encoding.Unicode). It must match the encoding the log is
            // written in.
            string log = File.ReadAllText(Directory.GetFiles(dir)[0], Encoding.Unicode);
            // The statement is logged with ? placeholders, followed by its parameter values
            // (Nombre=a;).
            Assert.Contains("|INSERT|P|1|ExecuteNonQuery(OK)|INSERT INTO P (Nombre,Fecha,N) VALUES(?,?,?)|Nombre=a;", log);
            // A statement on a table that does not exist is logged under DESCONOCIDO with 0.
            Assert.Contains("|DELETE|DESCONOCIDO|0|ExecuteNonQuery(ERROR)|DELETE FROM NoExiste|", log);
        }
    }
}

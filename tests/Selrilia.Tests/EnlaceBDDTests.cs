/*
 * Tests EnlaceBDD directly on throwaway SQLite files, and each test opens its own file so that no
 * test shares state with another. Abrir connects and seeds table P, Alta inserts through Insert,
 * Ids reads back the ID column under the given filters and order, and Cuenta counts the rows. The
 * tests cover null, list, negated list and range filters, brackets, a column used twice and
 * ordering. They also check transactions and the LOPD audit record written to a second database or
 * to a file.
 */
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
    public class EnlaceBDDTests
    {
        private static string Cadena()
        {
            // A new GUID file name in the temp folder gives each call an empty database.
            return "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db") + ";Version=3";
        }

        // Conecta y crea la tabla P con tres filas: (a, 10/01/2020, 1), (b, 01/06/2020, 2), (null, 01/01/2021, 3).
        private static EnlaceBDD Abrir(EnlaceBDD e)
        {
            e.Conectar();
            e.Ejecutar("CREATE TABLE P (ID INTEGER PRIMARY KEY AUTOINCREMENT, Nombre VARCHAR(20), Fecha DATETIME, N INT)");
            Alta(e, "a", new DateTime(2020, 1, 10), 1);
            Alta(e, "b", new DateTime(2020, 6, 1), 2);
            Alta(e, null, new DateTime(2021, 1, 1), 3);
            return e;
        }

        private static void Alta(EnlaceBDD e, string nombre, DateTime fecha, int n)
        {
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
            return e.SelectCampo("P", Util.SerializarCampos(new[] { "COUNT(*)" }));
        }

        [Fact]
        public void FiltrosNuloInNotInBetweenParentesisNombreRepetidoYOrden()
        {
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS));
            // A filter on a null value is expected to match only row 3, the one whose Nombre is
            // null.
            Assert.Equal("3", Ids(e, null, new FiltroQuery(null, new ElementoQuery("Nombre", (string)null))));
            // The list 1, 3 ordered by N descending gives row 3 before row 1; the same list
            // negated leaves only row 2.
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
            // 13 January is used because 13 cannot be a month, so a date written or read
            // month-first under en-US would not find row 4.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                Alta(e, "d", new DateTime(2020, 1, 13), 4);
                Assert.Equal("4", Ids(e, null, new FiltroQuery(null, new ElementoQuery("Fecha", (DateTime?)new DateTime(2020, 1, 13)))));
            }
            finally
            {
                // The previous culture is restored even if an assertion fails, because the thread
                // may go on to run other tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
            e.Desconectar();
        }

        [Fact]
        public void TransaccionCanceladaSeDeshaceYConfirmadaPermanece()
        {
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS));
            e.ComenzarTransaccion();
            Alta(e, "c", DateTime.Today, 4);
            // After the cancel, only the three seeded rows remain; the count is taken on the same
            // open connection.
            e.CancelarTransaccion();
            Assert.Equal("3", Cuenta(e));

            e.ComenzarTransaccion();
            Alta(e, "c", DateTime.Today, 4);
            e.ConfirmarTransaccion();
            e.Desconectar();
            // Otro enlace, de otro proveedor, no cambia el proveedor con el que este se conecta.
            new EnlaceBDD("System.Data.SqlClient", "Data Source=localhost", EnlaceBDD.TipoBD.SQLSERVER);
            // Reconnecting after Desconectar shows that the confirmed fourth row reached the file.
            e.Conectar();
            Assert.Equal("4", Cuenta(e));
            e.Desconectar();
        }

        [Fact]
        public void RegistroLOPDEnBDDQueFallaNoDejaAbiertaSuConexion()
        {
            string lopd = Cadena();
            // This constructor takes a second connection string for the LOPD audit database; lopd
            // names a fresh file that has no tables yet.
            var e = new EnlaceBDD("Mono.Data.Sqlite", Cadena(), lopd, EnlaceBDD.TipoBD.SQLSERVER);
            e.Conectar();
            // Sin la tabla LOPD el registro falla; con ella, la sentencia siguiente se registra.
            Assert.Throws<BDExcepcion>(() => e.Ejecutar("CREATE TABLE P (N INT)"));
            var l = new EnlaceBDD("Mono.Data.Sqlite", lopd, EnlaceBDD.TipoBD.ACCESS);
            l.Conectar();
            // The columns are declared without types, which SQLite accepts; the names match the
            // fields of the audit record.
            l.Ejecutar("CREATE TABLE LOPD (Aplicacion, Version, Servidor, BDD, Cliente, IPCliente, IdTransaccion, FechaInicio, FechaFin, " +
                "TipoSentencia, Entidad, Registros, Resultado, Consulta, CodigoError, MensajeError)");
            e.Ejecutar("INSERT INTO P VALUES (1)");
            e.Desconectar();
            // SelectCampo reads a single value, and the INSERT is the only statement expected in
            // LOPD, so that value is its text.
            Assert.Equal("INSERT INTO P VALUES (1)", l.SelectCampo("LOPD", Util.SerializarCampos(new[] { "Consulta" })));
            l.Desconectar();
        }

        [Fact]
        public void RegistroLOPDEnFicheroGuardaSentenciasYErrores()
        {
            // The trailing separator makes dir a folder path, and the log file is then looked for
            // inside that folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            var e = Abrir(new EnlaceBDD("Mono.Data.Sqlite", Cadena(), EnlaceBDD.TipoBD.ACCESS, dir));
            Assert.Throws<BDExcepcion>(() => e.Ejecutar("DELETE FROM NoExiste"));
            e.ComenzarTransaccion();
            Alta(e, "t", DateTime.Today, 4);
            e.ConfirmarTransaccion();
            Alta(e, "f", DateTime.Today, 5);
            e.Desconectar();

            // The log is read as UTF-16, and the first file in the folder is taken, so the folder
            // must hold only this test's log.
            string log = File.ReadAllText(Directory.GetFiles(dir)[0], Encoding.Unicode);
            // El campo 8 es IdTransaccion: la sentencia de después de confirmar no lleva la transacción.
            Func<string, string> transaccion = nombre => Array.Find(log.Split('\n'), l => l.Contains("|Nombre=" + nombre + ";")).Split('|')[7];
            Assert.NotEqual("0", transaccion("t"));
            Assert.Equal("0", transaccion("f"));
            // Fields are split by '|': statement type, table, rows affected, result, the SQL with
            // ? placeholders, then the parameter values as Name=value; pairs.
            Assert.Contains("|INSERT|P|1|ExecuteNonQuery(OK)|INSERT INTO P (Nombre,Fecha,N) VALUES(?,?,?)|Nombre=a;", log);
            // A failing statement on an unknown table is still recorded, with DESCONOCIDO as its
            // table, 0 rows and ERROR.
            Assert.Contains("|DELETE|DESCONOCIDO|0|ExecuteNonQuery(ERROR)|DELETE FROM NoExiste|", log);
        }
    }
}

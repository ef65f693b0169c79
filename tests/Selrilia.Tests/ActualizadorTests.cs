/*
 * Runs the DalvavioBDDActualizadorMDB.exe program under mono against a new SQLite file, then
 * checks both its exit code and the rows it leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using AD;
using AD.Clases.Access;
using Xunit;

namespace Selrilia.Tests
{
    public class ActualizadorTests
    {
        // Ejecuta DalvavioBDDActualizadorMDB.exe con mono y devuelve su código de salida.
        private static int Actualizar(string cadena, string script)
        {
            // The script is written to a temporary file in Latin-1, so the 'año' value read back
            // at the end shows how the updater handles that encoding.
            string fichero = Path.GetTempFileName();
            File.WriteAllText(fichero, script, Encoding.GetEncoding("latin1"));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalvavioBDDActualizadorMDB.exe");
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + cadena + "\" \"" + fichero + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, because a redirected stream
            // that nobody reads can fill its buffer and leave the child process blocked.
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // When the status is reported as an unsigned byte from 0 to 255, the cast to sbyte
            // turns 252 into the -4 that the test expects.
            return (sbyte)p.ExitCode;
        }

        [Fact]
        public void ScriptCreaYRellenaTablaYSentenciaErroneaTerminaEnMenos4()
        {
            string cadena = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db") + ";Version=3";
            Assert.Equal(0, Actualizar(cadena, "CREATE TABLE T (ID INTEGER PRIMARY KEY AUTOINCREMENT, Texto VARCHAR(20))|\r\n" +
                "INSERT INTO T (Texto) VALUES ('año')|\r\nINSERT INTO T (Texto) VALUES ('b')|\r\n"));
            // Statements are split on '|'. 'c' is inserted, the insert into the missing table
            // fails with -4, and 'd' is never run, as the final list shows.
            Assert.Equal(-4, Actualizar(cadena, "INSERT INTO T (Texto) VALUES ('c')|INSERT INTO NoExiste VALUES (1)|INSERT INTO T (Texto) VALUES ('d')"));

            var enlace = new EnlaceBDD("Mono.Data.Sqlite", cadena, EnlaceBDD.TipoBD.ACCESS);
            enlace.Conectar();
            var dr = enlace.Select("T", Util.SerializarCampos(new[] { "Texto" }), null);
            var textos = new List<string>();
            while (dr.Read()) textos.Add(dr.GetString(0));
            dr.Close();
            enlace.Desconectar();
            Assert.Equal(new[] { "año", "b", "c" }, textos);
        }
    }
}

using System;
using System.IO;
using System.Text;
using Excepciones;
using Dalvavio.BDD.ActualizadorMDB.Seguridad;
using System.Configuration;

namespace Dalvavio.BDD.ActualizadorMDB
{
	/// <summary>
	/// Exit codes: 0 success, -1 wrong argument count, -2 password or connection failure, -3 script
	/// read failure, -4 statement failure.
	/// </summary>
	public sealed class Program
	{
        private static int Main(string[] args)
        {
            Program objProgram = new Program();

            // Exactly two arguments: a connection string format and the script path.
            if (args.Length != 2)
            {
                return -1;
            }

            //tomamos la configuración inicial
            string strCatalogoBD = args[0];
            // The first argument is used as a composite format, so "{0}" in it is replaced by the
            // decrypted password; literal braces must be doubled.
            string strRutaScript = args[1];

            string strPasswordBD;
            try
            {
                //desciframos la clave de la BD
                strPasswordBD = Rijndael.Descifrar(ConfigurationManager.AppSettings["CLAVE_BD"].ToString(), "BDD");

                //creamos el enlace con la base de datos
                objProgram.linkAD = new LinkAD(string.Format(strCatalogoBD, strPasswordBD));
            }
            catch (Exception ex)
            {
                //mostramos los datos de la excepción por consola
                Console.WriteLine(string.Format("Excepción conectando con la base de datos: {0}", ex.Message));
                // Any failure here, including a missing CLAVE_BD key or a bad Base64 value, ends
                // with this code.
                return -2;
            }

            try
            {
                //leemos el script de SQL
                StreamReader sr = new StreamReader(new FileStream(strRutaScript, FileMode.Open), Encoding.GetEncoding("latin1"));
                // Assigning the script also splits it into statements through the property setter,
                // so this must run before the loop below.
                objProgram.ScriptSQL = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                //mostramos los datos de la excepción por consola
                Console.WriteLine(string.Format("Excepción leyendo el script de la base de datos: {0}", ex.Message));
                return -3;
            }

            try
            {
                //Ejecutamos cada sentencia del script en la base de datos
                foreach (string strSentencia in objProgram.ArraySentencias)
                {
                    // Whitespace-only pieces (such as the one after a trailing pipe) hold no
                    // statement and are skipped.
                    if (string.IsNullOrWhiteSpace(strSentencia)) continue;

                    // Statements run one by one with no transaction; a failure leaves earlier ones
                    // applied and stops the rest.
                    objProgram.linkAD.ConnBDD.Ejecutar(strSentencia);
                }

                //Indicamos que todo se ejecutó correctamente
                Console.WriteLine("Script ejecutado correctamente.\n");

                //Desconectamos y liberamos la base de datos.
                objProgram.linkAD.Dispose();

                // On the -4 path Dispose is not reached.
                return 0;
            }
            catch (Exception ex)
            {
                //mostramos los datos de la excepción por consola
                Console.WriteLine(string.Format("Excepción ejecutando el script de base de datos: {0}", ex.Message));
                return -4;
            }
        }

        private LinkAD linkAD;
        private string scriptSQL;
        private string[] ArraySentencias { get; set; }

        /// <summary>
        /// Guarda el script SQL a utilizar.
        /// </summary>
        private string ScriptSQL
        {
            get
            {
                return this.scriptSQL;
            }
            // Splitting on '|' keeps empty and whitespace-only pieces, such as the one after a
            // trailing pipe (Main skips them), and a pipe inside a string literal also splits.
            set
            {
                //Guarda el script
                this.scriptSQL = value;

                //Guardamos las sentencias SQL en un array.
                this.ArraySentencias = this.scriptSQL.Split('|');
            }
        }
	}
}

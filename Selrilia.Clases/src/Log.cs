using System;
using System.IO;

namespace Selrilia.Clases
{
   /// <summary>
   /// Static and unsynchronised, so concurrent calls share Escritor and info.
   /// </summary>
   public static class Log
    {
        private static string RutaCarpetaLOGS = string.Empty;
        private static string NombreFicheroLOG = "LOG_SelriliaCE_{id}.log";
        /// <summary>
        /// 5120 * 1024 = 5,242,880 bytes; the file rotates once it grows beyond this.
        /// </summary>
        private static long lngTamañoMaximoFicheroLog = 5120 * 1024; // 5120 K.bytes.
        private static FileInfo info;
        private static StreamWriter Escritor = null;

        /// <summary>
        /// Ruta de la app.
        /// </summary>
        public static string strRutaAPP
        { get; set; }

        /// <summary>
        /// Permite registrar una línea en el LOG.
        /// </summary>
        /// <param name="strLineaLog"></param>
        public static void RegistraLog(string strLineaLog)
        {
            try
            {
                // If strRutaAPP was never set, this becomes the relative path "\LOGS\".
                RutaCarpetaLOGS = strRutaAPP + "\\LOGS\\";

                // En caso que no exista la carpeta la creamos.
                if (!Directory.Exists(RutaCarpetaLOGS))
                    Directory.CreateDirectory(RutaCarpetaLOGS);

                // Primeramente se comprueba el tamaño el tamaño del archivo, para determinar si hay que renombrarlo o crear uno nuevo.
                info = new FileInfo(RutaCarpetaLOGS + NombreFicheroLOG.Replace("{id}", ""));
                // The size is checked before writing, so a file can exceed the limit by one line.
                if (info.Exists && info.Length > lngTamañoMaximoFicheroLog)
                {
                    // Archived under a second-resolution timestamp; two rotations in the same
                    // second collide, and the catch below then drops the line.
                    File.Move(info.FullName, RutaCarpetaLOGS + NombreFicheroLOG.Replace("{id}", DateTime.Now.ToString("_yyyy_MM_dd_HH_mm_ss")));

                    // Starts a fresh file with a header before the entry is appended.
                    Escritor = new StreamWriter(info.FullName, true);
                    Escritor.WriteLine("LOG ANDON_MK");
                    Escritor.WriteLine("------------");
                    Escritor.Close();
                }

                // The file is opened and closed on every call, so nothing stays locked between
                // writes.
                Escritor = new StreamWriter(info.FullName, true);
                Escritor.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss -> ") + strLineaLog);
                Escritor.Close();
            }
            catch (Exception)
            {
                // DO NOTHING
            }
        }

        /// <summary>
        /// Permite registrar una línea en el LOG.
        /// </summary>
        /// <param name="strLineaLog"></param>
        public static void RegistraLog(string strCategoria, string strInfo, string strLineaLog)
        {
            try
            {
                // Pads the category to 10 characters and the info to 15 so the columns line up; a
                // null category or info throws here.
                RegistraLog(strCategoria.PadRight(10, ' ') + " : " + strInfo.PadRight(15, ' ') + " - " + strLineaLog);
            }
            catch (Exception ex)
            {
                // On failure it logs the error through this same overload; since the message and
                // stack trace are non-null, this does not recurse.
                RegistraLog("Error", ex.Message, ex.StackTrace);
            }
        }
    }
}

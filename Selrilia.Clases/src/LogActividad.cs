using System;
using System.IO;

namespace Selrilia.Clases
{
    /// <summary>
    /// Same rotation scheme as Log, but writes to a separate folder and file name.
    /// </summary>
    public static class LogActividad
    {
        private static string RutaCarpetaLOGS = string.Empty;
        private static string NombreFicheroLOG = "LOG_ACTIVIDAD_MAITINES_{id}.log";
        /// <summary>
        /// 5,242,880 bytes, the size at which the file is rotated.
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
                // Relative path when strRutaAPP is unset.
                RutaCarpetaLOGS = strRutaAPP + "\\LogActividad\\";

                // En caso que no exista la carpeta la creamos.
                if (!Directory.Exists(RutaCarpetaLOGS))
                    Directory.CreateDirectory(RutaCarpetaLOGS);

                // Primeramente se comprueba el tamaño el tamaño del archivo, para determinar si hay que renombrarlo o crear uno nuevo.
                info = new FileInfo(RutaCarpetaLOGS + NombreFicheroLOG.Replace("{id}", ""));
                // Rotation is checked before the append, so the file can run one line past the
                // limit.
                if (info.Exists && info.Length > lngTamañoMaximoFicheroLog)
                {
                    // A second-resolution timestamp means two rotations in the same second fail,
                    // and that entry is lost.
                    File.Move(info.FullName, RutaCarpetaLOGS + NombreFicheroLOG.Replace("{id}", DateTime.Now.ToString("_yyyy_MM_dd_HH_mm_ss")));

                    // The new file begins with a header.
                    Escritor = new StreamWriter(info.FullName, true);
                    Escritor.WriteLine("LOG_Actividad");
                    Escritor.WriteLine("------------");
                    Escritor.Close();
                }

                // The file is opened and closed per line.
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
                // Padding to 10 and 15 characters keeps the columns aligned; null arguments throw.
                RegistraLog(strCategoria.PadRight(10, ' ') + " : " + strInfo.PadRight(15, ' ') + " - " + strLineaLog);
            }
            catch (Exception ex)
            {
                // The error path reuses this overload with non-null text, so it ends after one
                // retry.
                RegistraLog("Error", ex.Message, ex.StackTrace);
            }
        }
    }
}

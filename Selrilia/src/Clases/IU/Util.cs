using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Selrilia.Clases.IU
{
    /// <summary>
    /// Ficheros de la colección: documentos y fotos de los individuos y logotipos de las
    /// colecciones. Todos van a la carpeta del ajuste RUTA_Documentos, cuyo {0} es la carpeta del
    /// programa, y cada ruta se forma como en formAltaIndividuo: carpeta + "\" + nombre.
    /// </summary>
    public static class Util
    {
        private static string Ruta(string nombre)
        {
            string carpeta = String.Format(ConfigurationManager.AppSettings["RUTA_Documentos"], Application.StartupPath);
            Directory.CreateDirectory(carpeta);
            return carpeta + "\\" + nombre;
        }

        /// <summary>
        /// Copia un documento con el nombre con el que se guarda; el individuo no forma parte de
        /// la ruta, porque el formulario abre y borra los documentos solo por su nombre.
        /// </summary>
        public static void GuardarArchivo(string rutaOrigen, int idIndividuo, string nombre)
        {
            File.Copy(rutaOrigen, Ruta(nombre), true);
        }

        /// <summary>
        /// Guarda la foto de un individuo, sustituyendo la anterior.
        /// </summary>
        public static void GuardarFoto(string rutaOrigen, int idIndividuo)
        {
            File.Copy(rutaOrigen, Ruta("Foto_" + idIndividuo), true);
        }

        /// <summary>
        /// Ruta de la foto del individuo, o null si no tiene. Image.FromFile la abre fuera de
        /// MONO_IOMAP: con él, el fichero está en la ruta con separadores de este sistema.
        /// </summary>
        public static string BuscarFoto(int idIndividuo)
        {
            string ruta = Ruta("Foto_" + idIndividuo), real = ruta.Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(real) ? real : File.Exists(ruta) ? ruta : null;
        }

        public static void eliminarFoto(int idIndividuo)
        {
            File.Delete(Ruta("Foto_" + idIndividuo));
        }

        /// <summary>
        /// Ruta del logotipo de la colección (fichero Logo_ID), o vacía si no lo hay.
        /// </summary>
        public static string BuscarLogoColeccion(int idColeccion)
        {
            string ruta = Ruta("Logo_" + idColeccion);
            return File.Exists(ruta) ? ruta : String.Empty;
        }
    }
}

using System;
using System.Resources;
using System.Windows.Forms;
using Selrilia.Clases.Comunicacion;
using Selrilia.Negocio;
using Selrilia.Presentacion;

namespace Selrilia
{
    /// <summary>
    /// Arranque de Selrilia: licencia, usuario y ventana principal.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Versión de la aplicación que se envía al servidor de licencias.
        /// </summary>
        public static string VersionApp
        {
            get { return typeof(Program).Assembly.GetName().Version.ToString(); }
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                formPrincipal principal = Arrancar(f => f.ShowDialog(), m => MessageBox.Show(m, "Selrilia"));
                if (principal != null)
                {
                    Application.Run(principal);
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }

        /// <summary>
        /// Comprueba la licencia y, si no está activa, la pide con formLicencia; una licencia
        /// rechazada termina el arranque con su mensaje. Después, el usuario entra con Entrar.
        /// </summary>
        /// <param name="mostrar">Muestra un formulario modal y devuelve su resultado</param>
        /// <param name="avisar">Muestra un mensaje al usuario</param>
        /// <returns>La ventana principal, o null si el arranque termina</returns>
        public static formPrincipal Arrancar(Func<Form, DialogResult> mostrar, Action<string> avisar)
        {
            string versionBdd;
            using (NegocioComun comun = new NegocioComun())
            {
                versionBdd = comun.ObtenerVersionBDD();
            }
            using (NegocioLicencias licencias = new NegocioLicencias())
            {
                EResultados resultado = licencias.HayLicenciaActiva(VersionApp, versionBdd);
                if (resultado != EResultados.OK)
                {
                    formLicencia licencia = new formLicencia(licencias, versionBdd, resultado);
                    if (mostrar(licencia) != DialogResult.OK)
                    {
                        avisar(Mensaje(licencia.Resultado));
                        return null;
                    }
                }
            }
            return Entrar(mostrar, avisar);
        }

        /// <summary>
        /// Entrada del usuario con formLogin, que deja activos el usuario y su colección, y el
        /// recordatorio de la copia de seguridad cuando toca.
        /// </summary>
        /// <returns>La ventana principal, o null si el usuario no entra</returns>
        public static formPrincipal Entrar(Func<Form, DialogResult> mostrar, Action<string> avisar)
        {
            if (mostrar(new formLogin()) != DialogResult.OK)
            {
                return null;
            }
            using (NegocioConfiguracion configuracion = new NegocioConfiguracion())
            {
                if (configuracion.MostarRecordatorio())
                {
                    avisar("Recuerde hacer una copia de seguridad de la base de datos.");
                }
            }
            return new formPrincipal();
        }

        /// <summary>
        /// Texto de un resultado de negocio, de MensajesResultados.
        /// </summary>
        public static string Mensaje(EResultados resultado)
        {
            return new ResourceManager("Selrilia.Clases.IU.Recursos.MensajesResultados", typeof(Program).Assembly).GetString(resultado.ToString());
        }
    }
}

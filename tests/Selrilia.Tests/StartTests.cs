using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Selrilia.Clases;
using Selrilia.Negocio;
using Selrilia.Presentacion;
using Xunit;

namespace Selrilia.Tests
{
    /// <summary>
    /// Después de las colecciones paralelas: usa el registro de licencias, el ajuste del servicio
    /// y el usuario activo, que son de todo el proceso.
    /// </summary>
    [CollectionDefinition("Arranque", DisableParallelization = true)]
    public class ArranqueColeccion : ICollectionFixture<BDFixture> { }

    /// <summary>
    /// El arranque de Program con los formularios contestados por código: ningún diálogo modal.
    /// </summary>
    [Collection("Arranque")]
    public class StartTests
    {
        [Fact]
        public void ElArranqueTerminaEnElRechazoDeLaLicenciaSinVentanaPrincipal()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/LicenciaSW/licencia_sw.py");
            Process sw = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            // Mono: el primer proxy SOAP cambia el sistema de configuración del proceso y, en el
            // proceso de pruebas, appSettings deja de leerse; al final se repone el anterior.
            FieldInfo sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object anterior = sistema.GetValue(null);
            try
            {
                var ajustes = (SettingsBase)typeof(NegocioLicencias).Assembly
                    .GetType("Selrilia.Negocio.Properties.Settings").GetProperty("Default").GetValue(null);
                ajustes["Selrilia_Negocio_SWSelrilia_SWSelrilia"] = sw.StandardOutput.ReadLine();
                List<Form> mostrados = new List<Form>();
                List<string> avisos = new List<string>();

                formPrincipal principal = Program.Arrancar(f =>
                {
                    mostrados.Add(f);
                    ((formLicencia)f).Validar(7, "S-7", 1, 2, 3, 4, 5);
                    return f.DialogResult;
                }, avisos.Add);

                Assert.Null(principal);
                Assert.Single(mostrados);
                Assert.Equal(new[] { "La licencia no es válida." }, avisos);
                Assert.Empty(Application.OpenForms.OfType<formPrincipal>());
            }
            finally
            {
                sistema.SetValue(null, anterior);
                sw.Kill();
                // Mono: borrar la clave con una abierta (Licencia.Cargar no la cierra) deja el
                // registro del proceso inservible; se borra solo el valor.
                using (RegistryKey clave = Registry.CurrentUser.OpenSubKey(@"Software\Dalvavio Informatica\Selrilia\", true))
                {
                    clave.DeleteValue("Licencia", false);
                }
            }
        }

        [Fact]
        public void ElUsuarioEntraYSeAbreLaVentanaPrincipalConSuMenuYSuBarra()
        {
            List<string> avisos = new List<string>();
            formPrincipal principal = Program.Entrar(f => ((formLogin)f).Entrar("admin", "admin") ? DialogResult.OK : DialogResult.Cancel, avisos.Add);
            try
            {
                Assert.Equal(1, UsuarioActivo.IDColeccionActiva);
                Assert.Equal("admin", UsuarioActivo.ClaveDescifrada);
                // configCopiaSeguridad sin copia hecha: toca el recordatorio.
                Assert.Equal(new[] { "Recuerde hacer una copia de seguridad de la base de datos." }, avisos);
                principal.Show();
                Assert.True(principal.IsMdiContainer);
                Assert.Equal(new[] { "&Colección", "Co&municados", "&Estadísticas", "&Utilidades", "&Informes" },
                    principal.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                ToolStrip barra = principal.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip));
                Assert.Equal(new[] { "toolNuevo", "toolEditar", "toolBorrar", "toolGuardar", "toolImprimir" },
                    barra.Items.Cast<ToolStripItem>().Select(i => i.Name));
            }
            finally
            {
                principal.Close();
            }
        }

        [Fact]
        public void UnaClaveIncorrectaSeRechaza()
        {
            Assert.Null(Program.Entrar(f => ((formLogin)f).Entrar("admin", "otra") ? DialogResult.OK : DialogResult.Cancel, m => { }));
        }
    }
}

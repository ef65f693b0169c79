using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Selrilia.Clases.Comunicacion;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    [Collection("Arranque")]
    public class NegocioTestsLicencia
    {
        // Solo el valor: en Mono, borrar la clave que Licencia.Cargar deja abierta estropea el registro del proceso.
        private static void BorrarLicencia()
        {
            using (RegistryKey clave = Registry.CurrentUser.OpenSubKey(@"Software\Dalvavio Informatica\Selrilia\", true))
                if (clave != null) clave.DeleteValue("Licencia", false);
        }

        [Fact]
        public void SinLicenciaLocalYLicenciaGuardadaRechazadaPorElServidor()
        {
            BorrarLicencia();
            // En Mono el primer cliente SOAP pone la configuración de System.Web, que en el AppDomain
            // de xunit deja sin appSettings a las demás pruebas: al final se repone la de antes.
            FieldInfo campo = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object config = campo.GetValue(null);
            // El sustituto del servicio (stubs/LicenciaSW) en un puerto libre; escribe su URL.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/LicenciaSW/licencia_sw.py");
            Process sw = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                var ajustes = (SettingsBase)typeof(NegocioLicencias).Assembly
                    .GetType("Selrilia.Negocio.Properties.Settings").GetProperty("Default").GetValue(null);
                ajustes["Selrilia_Negocio_SWSelrilia_SWSelrilia"] = sw.StandardOutput.ReadLine();

                Assert.Equal(EResultados.NoLicenciaLocal, new NegocioLicencias().HayLicenciaActiva("1.0", "1.0"));
                Assert.Equal(EResultados.NoLicenciaLocal, new NegocioLicencias().ValidarLicencia("1.0", "1.0"));

                Assert.Equal(EResultados.OK, new NegocioLicencias().GuardarDatosLicencia(7, "S-7", 1, 2, 3, 4, 5));
                var licencias = new NegocioLicencias();
                Assert.Equal("00001-00002-00003-00004-00005", licencias.DatosLicencia.CodigoLicencia);
                // El servidor contesta con su rechazo (no un fallo de comunicación: eso daría Error).
                Assert.Equal(EResultados.LicenciaNoValida, licencias.ValidarLicencia("1.0", "1.0"));
                Assert.Equal(EResultados.LicenciaCaducada, licencias.HayLicenciaActiva("1.0", "1.0"));
            }
            finally
            {
                campo.SetValue(null, config);
                sw.Kill();
                BorrarLicencia();
            }
        }
    }
}

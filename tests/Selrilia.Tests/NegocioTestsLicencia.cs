using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Selrilia.Clases.Comunicacion;
using Selrilia.Negocio;
using Xunit;

namespace Selrilia.Tests
{
    public class NegocioTestsLicencia
    {
        private const string Clave = @"Software\Dalvavio Informatica\Selrilia";

        [Fact]
        public void SinLicenciaLocalYLicenciaGuardadaRechazadaPorElServidor()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Clave, false);
            // El sustituto del servicio (stubs/LicenciaSW) en un puerto libre; escribe su URL.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/LicenciaSW/licencia_sw.py");
            Process sw = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                var ajustes = (System.Configuration.SettingsBase)typeof(NegocioLicencias).Assembly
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
                sw.Kill();
                Registry.CurrentUser.DeleteSubKeyTree(Clave, false);
            }
        }
    }
}

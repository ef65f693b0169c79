/*
 * Tests the shared libraries: the Spanish ID checks and the EAN conversion in Codigos, parameter
 * encoding and signing in CriptografiaAPI, loading of email templates, and delivery of two mails
 * to a small SMTP listener on the loopback address. Each test stands alone. Only the SMTP test
 * opens a port, and it takes that port from App.config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Configuration;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Comunicacion.Emails;
using Selrilia.Clases.Seguridad;
using Utiles;
using Xunit;

namespace Selrilia.Tests
{
    // Utiles, CriptografiaAPI, PlantillasEmail y el correo (Email de Utiles y tml Email).
    public class BibliotecasTests
    {
        [Fact]
        public void NifCifYNussValidosEInvalidos()
        {
            // In each valid and invalid pair only the final check character differs, so these
            // asserts test the control digit alone.
            Assert.True(Codigos.validaNIF("12345678Z"));
            Assert.False(Codigos.validaNIF("12345678A"));
            Assert.True(Codigos.validaCIF("B12345674"));
            Assert.False(Codigos.validaCIF("B12345675"));
            Assert.True(Codigos.validaNUSS("281234567840"));
            Assert.False(Codigos.validaNUSS("281234567841"));
        }

        [Fact]
        public void Cn2eanAnhadePrefijoYDigitoDeControl()
        {
            // The expected code is 847000, then the six digits, then an EAN-13 check digit.
            // Weighting 8,4,7,0,0,0,1,2,3,4,5,6 by 1 and 3 in turn gives 72, and 10 minus 2 gives
            // 8. A five-digit input comes back unchanged.
            Assert.Equal("8470001234568", Codigos.cn2ean("123456"));
            Assert.Equal("12345", Codigos.cn2ean("12345"));
        }

        [Fact]
        public void CriptografiaAPIFirmaYDecodificaParametros()
        {
            var api = new CriptografiaAPI("0001");
            api.GuardarParametro("IMPORTE", "145");
            api.GuardarParametro("PEDIDO", "0001");
            Assert.Equal("eyJJTVBPUlRFIjoiMTQ1IiwiUEVESURPIjoiMDAwMSJ9", api.SerializarParametrosBase64());
            // Firma calculada aparte (3DES-CBC del ID con la clave y el IV de Criptografia, y HMAC-SHA256).
            Assert.Equal("cK0Zs4omhr/Cf0g4iPlEc8uh8ZEXz1iPqsykM7XRP/E=", api.CrearFirmaParametros("sq7HjrUOBfKmC576ILgskD5srU870gJ7"));
            // The notification signature is the plain one with each '/' changed to '_'.
            Assert.Equal("cK0Zs4omhr_Cf0g4iPlEc8uh8ZEXz1iPqsykM7XRP_E=", api.CrearFirmaParametrosNotificacion(
                "sq7HjrUOBfKmC576ILgskD5srU870gJ7", "eyJJTVBPUlRFIjoiMTQ1IiwiUEVESURPIjoiMDAwMSJ9"));
            // The input uses the '-' of the URL-safe Base64 alphabet, and the expected text holds
            // an accented letter and '~' characters.
            Assert.Equal("{\"n\":\"José ~~?\"}", api.DecodificarParametros("eyJuIjoiSm9zJUMzJUE5IH5-PyJ9"));
        }

        [Fact]
        public void PlantillasEmailCargaYObtienePorIdEIdioma()
        {
            string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(ruta, "<PlantillasEmail><Plantilla id=\"1\" lang=\"es\">Hola</Plantilla>" +
                "<Plantilla id=\"1\" lang=\"en\">Hello</Plantilla></PlantillasEmail>");
            var plantillas = new PlantillasEmail();
            Assert.True(plantillas.Cargar(ruta));
            Assert.Equal("Hello", plantillas.Obtener(1, EIdiomas.en).Cuerpo);
            // An id with no template gives null, and a missing file makes Cargar return false
            // instead of throwing.
            Assert.Null(plantillas.Obtener(2, EIdiomas.es));
            Assert.False(new PlantillasEmail().Cargar(ruta + ".no"));
        }

        [Fact]
        public async Task EmailsDeUtilesYTmlLleganAlServidorSMTP()
        {
            // Servidor y puerto de App.config (system.net/mailSettings), que Email de Utiles toma de SmtpClient.
            var smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            // The listener must be started before either client sends. Recibir runs on another
            // task because AcceptTcpClient blocks until each client connects.
            var servidor = new TcpListener(IPAddress.Loopback, smtp.Network.Port);
            servidor.Start();
            Task<List<string>> recibidos = Task.Run(() => Recibir(servidor, 2));

            Assert.True(Email.EnviarEmail("a@localhost", "b@localhost", "Asunto Utiles", "Cuerpo Utiles", false, smtp.Network.Host, "u", "p"));
            new tml.Clases.Comunicacion.Emails.Email(smtp.Network.Host, smtp.Network.Port)
                .Enviar("c@localhost", "d@localhost", "Asunto tml", "Cuerpo tml");

            // The messages arrive in the order they were sent, so r[0] is the Utiles mail and r[1]
            // the tml one. For tml, the sender is the second argument.
            List<string> r = await recibidos;
            Assert.Contains("RCPT TO:<a@localhost>", r[0]);
            Assert.Contains("Subject: Asunto Utiles", r[0]);
            Assert.Contains("Cuerpo Utiles", r[0]);
            Assert.Contains("MAIL FROM:<d@localhost>", r[1]);
            Assert.Contains("Cuerpo tml", r[1]);
        }

        // SMTP mínimo: acepta n conexiones y devuelve lo que cada cliente escribió.
        private static List<string> Recibir(TcpListener servidor, int n)
        {
            var mensajes = new List<string>();
            for (int i = 0; i < n; i++)
                using (TcpClient cliente = servidor.AcceptTcpClient())
                {
                    var lector = new StreamReader(cliente.GetStream());
                    var escritor = new StreamWriter(cliente.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    var texto = new StringBuilder();
                    bool datos = false;
                    // The greeting goes first, because an SMTP client waits for it before it sends
                    // any command.
                    escritor.WriteLine("220 prueba");
                    // Each line is appended after its reply, DATA lines included. QUIT leaves the
                    // loop before the append, so it is not recorded.
                    for (string linea; (linea = lector.ReadLine()) != null; texto.AppendLine(linea))
                        if (datos) { if (linea == ".") { datos = false; escritor.WriteLine("250 OK"); } }
                        else if (linea.StartsWith("DATA")) { datos = true; escritor.WriteLine("354 Fin con ."); }
                        else if (linea.StartsWith("QUIT")) { escritor.WriteLine("221 Adios"); break; }
                        else escritor.WriteLine("250 OK");
                    mensajes.Add(texto.ToString());
                }
            // The listener is stopped after n clients, so the port is released.
            servidor.Stop();
            return mensajes;
        }
    }
}

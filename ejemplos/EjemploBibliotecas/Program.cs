using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Text;
using AD;
using AD.Clases;
using AD.Clases.Access;
using Selrilia.Clases.Seguridad;
using Sistema;

namespace EjemploBibliotecas
{
    /// <summary>
    /// Llama una vez a cada trabajo de las bibliotecas que el programa no usa y escribe el resultado.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // 008 Codigos
            Console.WriteLine("NIF 12345678Z: " + Utiles.Codigos.validaNIF("12345678Z"));
            Console.WriteLine("CIF B12345674: " + Utiles.Codigos.validaCIF("B12345674"));
            Console.WriteLine("NUSS 281234567840: " + Utiles.Codigos.validaNUSS("281234567840"));
            Console.WriteLine("cn2ean 123456: " + Utiles.Codigos.cn2ean("123456"));

            // 008 Email y tml Email, al servidor SMTP de App.config (system.net/mailSettings)
            SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            Console.WriteLine("Email (008) a " + smtp.Network.Host + ":" + smtp.Network.Port + ": " + Utiles.Email.EnviarEmail(
                "destino@localhost", smtp.From, "Ejemplo 008", "Correo de Utiles.Email", false, smtp.Network.Host, "", ""));
            try
            {
                new tml.Clases.Comunicacion.Emails.Email(smtp.Network.Host, smtp.Network.Port)
                    .Enviar("destino@localhost", smtp.From, "Ejemplo tml", "Correo de tml Email");
                Console.WriteLine("Email (tml): enviado");
            }
            catch (Exception ex) { Console.WriteLine("Email (tml): " + ex.Message); }

            // 008 Sistema: las carpetas especiales salen del registro que emula Mono (vacías si no hay valor).
            // WMI (DiscosDuros, Procesadores...) y Servicios no existen en Mono: no se llaman.
            foreach (CarpetaEspecial c in Enum.GetValues(typeof(CarpetaEspecial)))
                Console.WriteLine("Carpeta " + c + ": " + CarpetasEspeciales.ObtenerRutaEspecial(c));
            Console.WriteLine("Sistema operativo: " + InfoSistema.SistemaOperativo() + " (" + InfoSistema.ServicePackInstalado() + ")");
            Console.WriteLine("Carpeta del sistema: " + InfoSistema.CarpetaSistemaOperativo());
            Console.WriteLine("Equipo: " + InfoSistema.NombreEquipo() + ", dominio: " + InfoSistema.NombreDominio() + ", usuario: " + InfoSistema.UsuarioActual());
            try { Console.WriteLine("IP local: " + InfoSistema.IPLocal()); }
            catch (Exception ex) { Console.WriteLine("IP local: " + ex.Message); }
            try { Console.WriteLine("Pantalla: " + InfoSistema.ResolucionPantalla.ResolucionPantallaX() + "x" + InfoSistema.ResolucionPantalla.ResolucionPantallaY()); }
            catch (Exception ex) { Console.WriteLine("Pantalla (sin pantalla gráfica): " + ex.Message); }

            // AD: sentencia auditada en un fichero LOPD, sobre SQLite
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LOPD") + Path.DirectorySeparatorChar;
            EnlaceBDD bd = new EnlaceBDD("Mono.Data.Sqlite", "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ejemplo.db") + ";Version=3",
                EnlaceBDD.TipoBD.ACCESS, dir);
            bd.Conectar();
            bd.Ejecutar("CREATE TABLE IF NOT EXISTS Contactos (ID INTEGER PRIMARY KEY AUTOINCREMENT, Nombre VARCHAR(50))");
            bd.Insert("Contactos", new List<ElementoQueryBase> { new ElementoQuery("Nombre", "Ana") });
            bd.Desconectar();
            foreach (string f in Directory.GetFiles(dir))
                Console.WriteLine("LOPD " + f + ":" + Environment.NewLine + File.ReadAllText(f, Encoding.Unicode));

            // 003 CriptografiaAPI: parámetros en Base64 y su firma HMAC-SHA256 con la clave (Base64, 24 bytes)
            CriptografiaAPI api = new CriptografiaAPI("0001");
            api.GuardarParametro("IMPORTE", "145");
            api.GuardarParametro("PEDIDO", "0001");
            Console.WriteLine("Parámetros: " + api.SerializarParametrosBase64());
            Console.WriteLine("Firma: " + api.CrearFirmaParametros("sq7HjrUOBfKmC576ILgskD5srU870gJ7"));
        }
    }
}

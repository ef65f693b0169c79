/*
 * Runs a fixed console walk-through of helper, data-access and business-layer calls, writing each
 * result to standard output as it goes. The sections run in source order and share state. The LOPD
 * audit folder and the SQLite file come from the executable's base directory. The Selrilia
 * database is deleted and rebuilt before any Negocio call, so every later section starts from an
 * empty schema. From then on, each step feeds the IDs of objects created by earlier steps into the
 * next ones: genus, species, enclosure, parents, egg and chick. Collection 1 is passed as the
 * collection argument throughout.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Configuration;
using System.Text;
using AD;
using AD.Clases;
using AD.Clases.Access;
using Selrilia.Clases;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Seguridad;
using Selrilia.Negocio;
using Sistema;

namespace EjemploBibliotecas
{
    /// <summary>
    /// Llama una vez a cada trabajo de las bibliotecas que el programa no usa y escribe el resultado.
    /// </summary>
    class Program
    {
        /// <summary>
        /// There is no outer try/catch, so an exception from any unguarded call ends the run at
        /// that point. Only the tml mail send, the local IP lookup and the screen size lookup catch
        /// their own exceptions.
        /// </summary>
        static void Main()
        {
            // Codigos de Utiles
            Console.WriteLine("NIF 12345678Z: " + Utiles.Codigos.validaNIF("12345678Z"));
            // Each validator's return value is concatenated straight into the line, so the output
            // shows whatever the method returns for the sample code.
            Console.WriteLine("CIF B12345674: " + Utiles.Codigos.validaCIF("B12345674"));
            Console.WriteLine("NUSS 281234567840: " + Utiles.Codigos.validaNUSS("281234567840"));
            Console.WriteLine("cn2ean 123456: " + Utiles.Codigos.cn2ean("123456"));

            // Email de Utiles y tml Email, al servidor SMTP de App.config (system.net/mailSettings)
            SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            // Host and port come from the smtp section read just above. The two empty strings fill
            // the last two parameters of EnviarEmail. This call sits outside any try block, unlike
            // the tml send below.
            Console.WriteLine("Email (Utiles) a " + smtp.Network.Host + ":" + smtp.Network.Port + ": " + Utiles.Email.EnviarEmail(
                "destino@localhost", smtp.From, "Ejemplo Utiles", "Correo de Utiles.Email", false, smtp.Network.Host, "", ""));
            try
            {
                // The tml client is built from the same host and port, so both mail paths target
                // the same configured server. Any failure is printed as the exception message
                // instead of stopping the run.
                new tml.Clases.Comunicacion.Emails.Email(smtp.Network.Host, smtp.Network.Port)
                    .Enviar("destino@localhost", smtp.From, "Ejemplo tml", "Correo de tml Email");
                Console.WriteLine("Email (tml): enviado");
            }
            catch (Exception ex) { Console.WriteLine("Email (tml): " + ex.Message); }

            // Sistema de Utiles: las carpetas especiales salen del registro que emula Mono (vacías si no hay valor).
            // WMI (DiscosDuros, Procesadores...) y Servicios no existen en Mono: no se llaman.
            foreach (CarpetaEspecial c in Enum.GetValues(typeof(CarpetaEspecial)))
                Console.WriteLine("Carpeta " + c + ": " + CarpetasEspeciales.ObtenerRutaEspecial(c));
            // These InfoSistema calls are unguarded and print whatever each method returns.
            Console.WriteLine("Sistema operativo: " + InfoSistema.SistemaOperativo() + " (" + InfoSistema.ServicePackInstalado() + ")");
            Console.WriteLine("Carpeta del sistema: " + InfoSistema.CarpetaSistemaOperativo());
            Console.WriteLine("Equipo: " + InfoSistema.NombreEquipo() + ", dominio: " + InfoSistema.NombreDominio() + ", usuario: " + InfoSistema.UsuarioActual());
            // The IP lookup is wrapped so that a failure prints its message and the run continues
            // to the screen check.
            try { Console.WriteLine("IP local: " + InfoSistema.IPLocal()); }
            catch (Exception ex) { Console.WriteLine("IP local: " + ex.Message); }
            try { Console.WriteLine("Pantalla: " + InfoSistema.ResolucionPantalla.ResolucionPantallaX() + "x" + InfoSistema.ResolucionPantalla.ResolucionPantallaY()); }
            catch (Exception ex) { Console.WriteLine("Pantalla (sin pantalla gráfica): " + ex.Message); }

            // AD: sentencia auditada en un fichero LOPD, sobre SQLite
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LOPD") + Path.DirectorySeparatorChar;
            // The audit directory path ends with a separator character, so the folder is passed in
            // the form of a directory prefix.
            EnlaceBDD bd = new EnlaceBDD("Mono.Data.Sqlite", "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ejemplo.db") + ";Version=3",
                EnlaceBDD.TipoBD.ACCESS, dir);
            // The order here is connect, create the table if missing, insert one row, then
            // disconnect. The LOPD folder is listed only after the connection closes.
            bd.Conectar();
            bd.Ejecutar("CREATE TABLE IF NOT EXISTS Contactos (ID INTEGER PRIMARY KEY AUTOINCREMENT, Nombre VARCHAR(50))");
            bd.Insert("Contactos", new List<ElementoQueryBase> { new ElementoQuery("Nombre", "Ana") });
            bd.Desconectar();
            // Every file found in the audit folder is printed in full. The text is read as UTF-16
            // (Encoding.Unicode).
            foreach (string f in Directory.GetFiles(dir))
                Console.WriteLine("LOPD " + f + ":" + Environment.NewLine + File.ReadAllText(f, Encoding.Unicode));

            // CriptografiaAPI de Selrilia.Clases: parámetros en Base64 y su firma HMAC-SHA256 con la clave (Base64, 24 bytes)
            CriptografiaAPI api = new CriptografiaAPI("0001");
            api.GuardarParametro("IMPORTE", "145");
            api.GuardarParametro("PEDIDO", "0001");
            Console.WriteLine("Parámetros: " + api.SerializarParametrosBase64());
            Console.WriteLine("Firma: " + api.CrearFirmaParametros("sq7HjrUOBfKmC576ILgskD5srU870gJ7"));

            // Selrilia.Negocio sobre una Selrilia.db nueva junto al .exe, creada por DalvavioBDDActualizadorMDB desde BDD/Selrilia.sql (como selrilia.sh)
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // File.Delete does nothing when the file is absent, so this works on the first run and
            // on repeat runs. The updater then builds the database from scratch.
            File.Delete(Path.Combine(bin, "Selrilia.db"));
            // ExecuteAssembly runs the updater's entry point in this process and returns its exit
            // code, which is printed. The first argument is the connection string and the second
            // is the SQL script path.
            Console.WriteLine("DalvavioBDDActualizadorMDB Selrilia.db: " + AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(bin, "DalvavioBDDActualizadorMDB.exe"),
                new[] { "Data Source=" + Path.Combine(bin, "Selrilia.db") + ";Version=3", Path.Combine(bin, "BDD", "Selrilia.sql") }));

            // NegocioMaestros: en cada tabla maestra se guarda un dato, se lee con su Listar… y se elimina
            NegocioMaestros maestros = new NegocioMaestros();
            // Each tuple holds the table label, then its save, list and delete delegates, used as
            // Item1 to Item4 below. There are eight master tables.
            var tablas = new (string, Func<Item, EResultados>, Func<ItemsLista>, Func<int, EResultados>)[] {
                ("ApendiceCites", maestros.GuardarApendiceCites, maestros.ListarApendiceCites, maestros.EliminarApendiceCites),
                ("AnexosUE", maestros.GuardarAnexosUE, maestros.ListarAnexosUE, maestros.EliminarAnexosUE),
                ("TipoBaja", maestros.GuardarTipoBaja, maestros.ListarTiposBaja, maestros.EliminarTipoBaja),
                ("TipoEstado", maestros.GuardarTipoEstado, maestros.ListarTiposEstado, maestros.EliminarTipoEstado),
                ("TipoIncubacion", maestros.GuardarTipoIncubacion, maestros.ListarTiposIncubacion, maestros.EliminarTipoIncubacion),
                ("TipoRecintos", maestros.GuardarTipoRecintos, maestros.ListarTiposRecintos, maestros.EliminarTipoRecintos),
                ("TipoResultado", maestros.GuardarTipoResultado, maestros.ListarTiposResultado, maestros.EliminarTipoResultado),
                ("Enfermedad", maestros.GuardarEnfermedad, maestros.ListarEnfermedades, maestros.EliminarEnfermedad) };
            foreach (var t in tablas)
            {
                // Every table receives the same sample item, text "Ejemplo" with order 9, so the
                // lookup by text on the next lines finds it.
                EResultados guardado = t.Item2(new Item { Texto = "Ejemplo", Orden = 9, Editable = true });
                ItemsLista lista = t.Item3();
                // BuscarTexto's result is used as the index into the freshly read list.
                Item leido = lista[lista.BuscarTexto("Ejemplo")];
                // String concatenation evaluates left to right. Because of that, Item4 deletes the
                // row before the second Item3 call re-lists the table. The trailing count
                // therefore shows how many "Ejemplo" rows remain after the delete.
                Console.WriteLine("Maestro " + t.Item1 + ": Guardar " + guardado + ", leído ID " + leido.ID + " '" + leido.Texto + "', Eliminar " + t.Item4(leido.ID)
                    + ", quedan " + t.Item3().Count(x => x.Texto == "Ejemplo"));
            }

            // NegocioUsuarios: una colección del usuario admin se crea, se edita, se lee y se elimina
            NegocioUsuarios usuarios = new NegocioUsuarios();
            Usuario admin;
            // The admin user filled in here supplies admin.ID, which is the owner argument for the
            // collection calls below.
            usuarios.Autentificar("admin", "admin", out admin);
            Coleccion coleccion = new Coleccion { Nombre = "Ejemplo", AutoridadNombre = "Autoridad CITES", AutoridadDireccion = "Calle Mayor 1",
                AutoridadPoblacion = "Madrid", AutoridadProvincia = "Madrid", AutoridadPais = "España", AutoridadCodigoPostal = "28001" };
            // NuevaColeccion is evaluated before coleccion.ID is read in the same expression, so
            // the printed ID is the value the object holds after that call.
            Console.WriteLine("NuevaColeccion: " + usuarios.NuevaColeccion(coleccion, admin.ID) + ", ID " + coleccion.ID);
            coleccion.Nombre = "Ejemplo editada";
            Console.WriteLine("EditarColeccion: " + usuarios.EditarColeccion(coleccion, admin.ID) + ", ObtenerColeccion: " + usuarios.ObtenerColeccion(coleccion.ID).Nombre);
            // The delete runs before the second ObtenerColeccion. A null result prints "ninguna".
            Console.WriteLine("EliminarColeccion: " + usuarios.EliminarColeccion(coleccion.ID) + ", ObtenerColeccion: " + (usuarios.ObtenerColeccion(coleccion.ID) == null ? "ninguna" : "sigue"));

            // NegocioConfiguracion y NegocioComun: recordatorio de la copia de seguridad y versión de la base de datos
            NegocioConfiguracion configuracion = new NegocioConfiguracion();
            // The backup settings are read first, then 7 is saved and read back, then the backup
            // date is saved and the reminder is checked again. This lets the output compare the
            // reminder value before and after.
            Console.WriteLine("Copia: CargarDiasCopia " + configuracion.CargarDiasCopia() + ", recordatorio " + configuracion.MostarRecordatorio());
            Console.WriteLine("Guardar(7): " + configuracion.Guardar(7) + ", CargarDiasCopia " + configuracion.CargarDiasCopia());
            Console.WriteLine("GuardarFechaCopia: " + configuracion.GuardarFechaCopia() + ", recordatorio " + configuracion.MostarRecordatorio());
            NegocioComun comun = new NegocioComun();
            Console.WriteLine("Versión " + comun.ObtenerVersionBDD() + ", GuardarVersionBDD(1.0.0.1): " + comun.GuardarVersionBDD("1.0.0.1") + ", versión " + comun.ObtenerVersionBDD());

            // NegocioIndividuos y NegocioPuestas, en la colección 1, sobre una pareja, un huevo suelto y su pollo creados aquí
            Item genero = new Item { Texto = "Serinus", Orden = 1, Editable = true };
            new NegocioEspecies().NuevoGenero(genero, 1);
            Especie especie = new Especie { Nombre = "canario", NombreCientifico = "Serinus canaria" };
            // genero.ID is read after NuevoGenero has run on the same object, and it links the new
            // species to that genus.
            new NegocioEspecies().Nueva(especie, 1, genero.ID);
            Recinto recinto = new Recinto { Codigo = "J1", Nombre = "Jaula 1", FechaAlta = new DateTime(2024, 1, 1) };
            recinto.DatosTipo.ID = 1;
            // The enclosure object passed here is the one later reused by the parents, the egg and
            // the chick.
            new NegocioRecintos().Nuevo(recinto, 1);
            NegocioIndividuos individuos = new NegocioIndividuos();
            IndividuoCompleto macho = Ave(especie, recinto, "M1", Individuo.ETipoSexo.MACHO, new DateTime(2023, 5, 1));
            IndividuoCompleto hembra = Ave(especie, recinto, "H1", Individuo.ETipoSexo.HEMBRA, new DateTime(2023, 6, 1));
            individuos.NuevoCompleto(macho, 1);
            individuos.NuevoCompleto(hembra, 1);
            // The database was recreated at the start of this run, so M1 has only this pairing.
            // Single() throws if the list holds anything other than exactly one entry.
            Console.WriteLine("GuardarEmparejamiento M1-H1: " + individuos.GuardarEmparejamiento(macho.ID, hembra.ID, new DateTime(2024, 3, 1), null, "", 1)
                + ", pareja de M1: " + individuos.Obtener(macho.ID).ListaEmparejamientos.Single().Pareja);
            NegocioPuestas puestas = new NegocioPuestas();
            HuevoCompleto huevo = new HuevoCompleto { Numero = 1, FechaPuesta = new DateTime(2024, 3, 10), FechaIncubacion = new DateTime(2024, 3, 11), DatosEspecie = especie,
                DatosSubespecie = null, DatosRecinto = recinto, DatosPadre = macho, DatosMadre = hembra, DatosOrigen = null, DatosDestino = null };
            huevo.DatosTipo.ID = 1;
            huevo.TipoIncubacion.ID = 1;
            // The egg is saved under collection 1 with null as the third argument. It is then read
            // back by the ID now in huevo.ID, and the mother's Identificacion is printed.
            Console.WriteLine("NuevoHuevoCompleto: " + puestas.NuevoHuevoCompleto(huevo, 1, null) + ", ID " + huevo.ID + ", madre " + puestas.ObtenerHuevoCompleto(huevo.ID).DatosMadre.Identificacion);
            IndividuoCompleto pollo = Ave(especie, recinto, "P1", Individuo.ETipoSexo.HEMBRA, new DateTime(2024, 3, 24));
            // The chick is tied to the egg through DatosHuevo.ID and to the mother through
            // IDMadreInterno. The next lookup then searches by the egg's ID.
            pollo.DatosHuevo.ID = huevo.ID;
            pollo.IDMadreInterno = hembra.ID;
            individuos.NuevoCompleto(pollo, 1);
            Console.WriteLine("ObtenerPorIdDelHuevo(" + huevo.ID + "): " + individuos.ObtenerPorIdDelHuevo(huevo.ID).Identificacion);
            // The parents' birth dates fall in the first window and the chick's in the second.
            // This makes the two listings run against different birth-year data.
            Console.WriteLine("ListarVolumen 2023: " + string.Join(", ", individuos.ListarVolumen(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), 1).Select(i => i.Identificacion))
                + "; 2024: " + string.Join(", ", individuos.ListarVolumen(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), 1).Select(i => i.Identificacion)));
            // The egg is deleted before it is looked up again. A null result prints "ninguno".
            Console.WriteLine("EliminarHuevo: " + puestas.EliminarHuevo(huevo.ID) + ", ObtenerHuevoCompleto: " + (puestas.ObtenerHuevoCompleto(huevo.ID) == null ? "ninguno" : "sigue"));
        }

        // Ave de la colección: procedencia 1, estado 1 (activo), sin origen ni destino
        static IndividuoCompleto Ave(Especie especie, Recinto recinto, string anilla, Individuo.ETipoSexo sexo, DateTime nacimiento)
        {
            // Origin and destination are set to null explicitly. Procedencia and estado are set
            // next, through the ID of their nested objects.
            IndividuoCompleto ave = new IndividuoCompleto { Anilla = anilla, Sexo = sexo, DatosEspecie = especie, DatosRecinto = recinto, FechaNacimiento = nacimiento,
                DatosOrigen = null, DatosDestino = null };
            ave.DatosProcedencia1.ID = 1;
            ave.DatosEstado.ID = 1;
            return ave;
        }
    }
}

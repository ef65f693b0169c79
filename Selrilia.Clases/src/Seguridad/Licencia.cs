using System;
using Excepciones;
using System.Xml.Serialization;
using Selrilia.Clases.Util.Seguridad.Rijndael;
using System.Security.AccessControl;
using System.Reflection;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Text;



namespace Selrilia.Clases.Seguridad
{
	/// <summary>
	/// Descripción breve de Licencia.
	/// </summary>
	[XmlRoot(ElementName="Licencia")]
	public class Licencia
    {
        /// <summary>
        /// Código de cliente.
        /// </summary>
        [XmlElement(ElementName = "CodigoUsuario", DataType = "int")]public int CodigoUsuario { get; set; }

        /// <summary>
        /// Número de socio.
        /// </summary>
        [XmlElement(ElementName = "NumeroSocio", DataType = "string")]public String NumeroSocio { get; set; }

        /// <summary>
        /// Código de licencia.
        /// </summary>
        [XmlElement(ElementName = "CodigoLicencia", DataType = "string")]public String CodigoLicencia { get; set; }

        /// <summary>
        /// Código de licencia.
        /// </summary>
        [XmlIgnore]
        public String[] ArrayLicencia
        {
            get
            {
                String[] arrayLicencia;
                // No check is made on how many groups there are. "AB-CD" yields two elements.
                if (!String.IsNullOrEmpty(CodigoLicencia))
                {
                    arrayLicencia = CodigoLicencia.Split('-');
                }
                else
                {
                    // With no code, five "00000" groups stand in, so callers indexing 0 to 4 do
                    // not fail.
                    arrayLicencia = new String[5] { "00000", "00000", "00000", "00000", "00000" };
                }
                return arrayLicencia;
            }
        }

        /// <summary>
        /// Identificador de la máquina.
        /// </summary>
        [XmlElement(ElementName = "IDMaquina", DataType = "string")] public string IDMaquina { get; set; }

        /// <summary>
        /// Sello de seguridad.
        /// </summary>
        [XmlElement(ElementName = "Sello", DataType = "string")]public String Sello { get; set; }

        /// <summary>
        /// Bandera de control.
        /// </summary>
        [XmlIgnore]
        public bool DatosCargados { get; private set; }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public Licencia()
		{
			// This becomes true only after Cargar reads a value or Guardar writes one.
			this.DatosCargados = false;
		}

		/// <summary>
		/// Lee los datos de la licencia del registro.
		/// </summary>
		/// <returns>TRUE si tiene éxito, FALSE en caso contrario.</returns>
		public bool Cargar()
        {
            // Reads the value under the current user's registry hive, so each Windows user has a
            // separate licence. A missing key or value returns false rather than throwing.
            XmlSerializer serializador = null;
            try
            {
                //Obtenemos la ruta
                RegistryKey claveFija = Registry.CurrentUser.OpenSubKey(@"Software\Dalvavio Informatica\Selrilia\", true);

                String cadenaEncriptada;

                //Comprobamos la clave previa
                if (claveFija != null)
                {
                    // A value stored as something other than a string makes this cast throw. The
                    // error surfaces as InterfazExcepcion.
                    cadenaEncriptada = (String)claveFija.GetValue("Licencia");
                }

                else
                {
                    cadenaEncriptada = null;
                }

                //Si existe la cadena continuamos operando
                if (!String.IsNullOrEmpty(cadenaEncriptada))
                {
                    // Desciframos la cadena
                    String cadenaXML = Selrilia.Clases.Util.Seguridad.Rijndael.Rijndael.Descifrar(cadenaEncriptada, Environment.MachineName);

                    // The string was decrypted with Environment.MachineName as the salt, matching
                    // Guardar. A value copied from another machine will not decrypt.
                    serializador = new XmlSerializer(typeof(Licencia));

                    XmlReader reader = XmlReader.Create(new StringReader(cadenaXML));

                    // Deserializamos la cadena y obtenemos la clase.
                    Licencia datos = (Licencia)serializador.Deserialize(reader);
                    // Fields are copied one by one. A new serialized property must be added here,
                    // or Cargar drops it.
                    this.CodigoUsuario = datos.CodigoUsuario;
                    this.NumeroSocio = datos.NumeroSocio;
                    this.CodigoLicencia = datos.CodigoLicencia;
                    this.IDMaquina = datos.IDMaquina;
                    this.Sello = datos.Sello;
                    this.DatosCargados = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (XmlException e)
            {
                // Both handlers wrap identically. Any failure, including decryption, reaches
                // callers as InterfazExcepcion prefixed with the method name.
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }

            catch (Exception e)
            {
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }

        }

		/// <summary>
		/// Guarda los datos de la licencia en el registro.
		/// </summary>
		/// <returns>TRUE si tiene éxito, FALSE en caso contrario.</returns>
		public bool Guardar()
        {
            XmlSerializer serializador;
            try
            {
                // Preparamos la cadena.
                StringWriter outStream = new StringWriter();
                XmlWriterSettings opText = new XmlWriterSettings();

                opText.Encoding = Encoding.UTF8;
                XmlWriter xmlSw = XmlWriter.Create(outStream, opText);

                // escribimos la cadena.
                serializador = new XmlSerializer(typeof(Licencia));

                // ArrayLicencia and DatosCargados are XmlIgnore, so only the five XmlElement
                // properties are written.
                serializador.Serialize(xmlSw, this);

                // The machine name is the salt, so only the same machine can read this value back
                // through Cargar.
                String cadenaEncriptada = Selrilia.Clases.Util.Seguridad.Rijndael.Rijndael.Cifrar(outStream.ToString(), Environment.MachineName);

                //Guardamos en el registro
                GuardarEnKey(cadenaEncriptada);
                // This is set only once the registry write has succeeded.
                this.DatosCargados = true;
                return true;
            }
            catch (Exception e)
            {
                // Failures throw NegocioExcepcion, so this method never returns false.
                throw new NegocioExcepcion("Error guardando el archivo de actualizador.xml", e);
            }
        }

        /// <summary>
        /// Método encargado de guardar la cadena encriptada en el fichero seleccionado.
        /// </summary>
        /// <param name="_cadenaXML">Cadena a guardar.</param>
        /// <param name="_rutaXML">Ruta completa del fichero.</param>
        private void GuardarEnFichero(String _cadenaXML, String _rutaXML)
        {
            //Instanciamos la variable donde se guardará la ruta
            String PathFichero;

            //Componemos la ruta a guardar
            PathFichero = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DalvavioInformatica", "SelriliaCE");
            try
            {
                //Si el directorio no existe lo creamos
                if (!Directory.Exists(PathFichero))
                {
                    DirectorySecurity ds = new DirectorySecurity(PathFichero, AccessControlSections.All);
                    Directory.CreateDirectory(PathFichero, ds);
                }

                //Si el fichero de la ruta no existe
                if (!File.Exists(_rutaXML))
                {
                    //Creamos el fichero
                    new FileStream(_rutaXML, FileMode.CreateNew).Close();
                }

                //Escribimos los datos en el fichero
                StreamWriter sw = new StreamWriter(_rutaXML, !File.Exists(_rutaXML));

                //Escribimos
                sw.Write(_cadenaXML);

                //Cerramos el fichero
                sw.Close();
            }
            catch (Exception e)
            {
                throw new NegocioExcepcion("Error guardando el archivo de licencia.", e);
            }
        }

        /// <summary>
        /// Método encargado de guardar la cadena encriptada en el registro.
        /// </summary>
        /// <param name="_cadenaXML">Cadena a guardar.</param>
        private void GuardarEnKey(String _cadenaXML)
        {
            // CreateSubKey opens the key or creates it, and SetValue overwrites any previous
            // licence. Cargar reads from this same path.
            try
            {
                //Definimos la clave donde lo vamos a guardar
                RegistryKey keyEndoc = Registry.CurrentUser.CreateSubKey(@"Software\Dalvavio Informatica\Selrilia\");

                //La guardamos
                keyEndoc.SetValue("Licencia", _cadenaXML);

                //Cerramos la clave
                keyEndoc.Close();
            }
            catch (Exception e)
            {
                throw new NegocioExcepcion("Error guardando el archivo de licencia.", e);
            }

        }
    }
}

/*
 * Keeps the result of an update check (whether one exists, when it was checked, its size as text
 * and in bytes, and a summary) and moves it to and from an XML file whose root element is
 * Actualizacion. Cargar reads a new instance from the file, copies its five serialized values onto
 * this one, and then sets DatosCargados. Guardar writes the current values to the file. Errors are
 * rethrown wrapped: as InterfazExcepcion when loading and as NegocioExcepcion when saving.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Excepciones;

namespace Selrilia.Clases.Comunicacion.Actualizador
{
    /// <summary>
    /// Maps the same Existe and FechaComprobacion elements as DatosActualizador, but only those
    /// two.
    /// </summary>
    public class Plantilla 
    {       
        [XmlElement(ElementName="Existe", DataType="boolean")]
        public bool HayActualizacion
        {
            get;
            set;
        }

        [XmlElement(ElementName="FechaComprobacion", DataType="dateTime")]
        public System.Nullable<DateTime> FechaComprobacion
        {
            get;
            set;
        }   
    }

    [XmlRoot(ElementName = "Actualizacion")]
    public class DatosActualizador
    {
        [XmlElement(ElementName="Existe", DataType="boolean")]
        public bool HayActualizacion
        {
            get;
            set;
        }

        [XmlElement(ElementName="FechaComprobacion", DataType="dateTime")]
        public System.Nullable<DateTime> FechaComprobacion
        {
            get;
            set;
        }

        
        [XmlElement(ElementName="Tamanho", DataType="string")]
        public string Tamanho
        {
            get;
            set;
        }

        [XmlElement(ElementName="TamanhoBytes", DataType="string")]
        public string TamanhoBytes
        {
            get;
            set;
        }

        [XmlElement(ElementName="Resumen", DataType="string")]
        public string Resumen
        {
            get;
            set;
        }

        /// <summary>
        /// Indica si la lista de datos ha sido cargada
        /// </summary>
        [XmlIgnore]
        public bool DatosCargados
        {
            // The setter is private, so only the constructor and a successful Cargar change this
            // flag.
            private set;
            get;
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public DatosActualizador()
        {
            DatosCargados = false;
        }


        /// <summary>
        /// Carga los datos de la comprobacin con las plantillas existentes y disponibles en el fichero XML
        /// </summary>
        /// <param name="_rutaXML">Ruta del fichero XML</param>
        /// <returns>True si la carga ha sido correcta</returns>
        public bool Cargar (string _rutaXML)
        {
            XmlSerializer serializador = null;
            try
            {
                // If the file is missing, the method returns false and leaves every property and
                // DatosCargados unchanged.
                if (File.Exists(_rutaXML))
                {
                    serializador = new XmlSerializer(typeof (DatosActualizador));
                    FileStream inputFileStreamt = File.Open(_rutaXML, FileMode.Open);
                    // XmlSerializer always builds a new object, so the file is read into temp and
                    // its values are copied onto this instance below.
                    DatosActualizador temp = (DatosActualizador)serializador.Deserialize(XmlReader.Create(inputFileStreamt));
                    inputFileStreamt.Close();

                    // Only the five XML-mapped properties are copied; the temp instance's
                    // DatosCargados is not used.
                    this.HayActualizacion = temp.HayActualizacion;
                    this.FechaComprobacion = temp.FechaComprobacion;
                    this.Tamanho = temp.Tamanho;
                    this.TamanhoBytes = temp.TamanhoBytes;
                    this.Resumen = temp.Resumen;

                    this.DatosCargados = true;
                    return true;
                }
                else
                    return false;
            }
            catch (XmlException e)
            {
                // The message becomes "Cargar:" followed by the original message, and the original
                // stays as the inner exception. Both catch blocks wrap the same way, so callers
                // see parse errors and I/O errors alike.
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
            catch (Exception e)
            {
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }

        /// <summary>
        /// Guarda los datos en un fichero XML en la ruta indicada
        /// </summary>
        /// <param name="_rutaXML">Ruta del xml</param>
        /// <returns>Si ha guardado correctamente o no</returns>
        public bool Guardar(string _rutaXML)
        {
            try
            {
                XmlSerializer serializador = new XmlSerializer(typeof(DatosActualizador));

                // FileMode.Create truncates an existing file or creates a new one; the folder must
                // already exist.
                FileStream outputFileStream = File.Open(_rutaXML, FileMode.Create);
                serializador.Serialize(XmlWriter.Create(outputFileStream), this);
                outputFileStream.Close();
                return true;
            }
            catch (Exception e)
            {
                // Every failure, including a bad path, arrives here with a fixed message, so the
                // method never returns false.
                throw new NegocioExcepcion("Error guardando el archivo de actualizador.xml", e);
            }
        }
    }
}

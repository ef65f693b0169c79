using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using Excepciones;

namespace Selrilia.Clases.Comunicacion.Emails
{
    /// <summary>
    /// This maps one Plantilla element. The id and lang attributes are required to look a template
    /// up, and the element text becomes the body.
    /// </summary>
    public class Plantilla
    {
        /*
         <Plantilla id="1" lang="es"></Plantilla>*/
        [XmlAttribute("id", DataType="short")]
        public short Id { get; set; }

        /// <summary>
        /// The text of lang must equal an EIdiomas member name, such as "es" or "gl"; any other
        /// value makes deserialization fail.
        /// </summary>
        [XmlAttribute("lang")]
        public EIdiomas Idioma { get; set; }

        [XmlText(DataType="string")]
        public string Cuerpo { get; set; }
    }

    /// <summary>
    /// Each repeated Plantilla element under the root goes into Lista.
    /// </summary>
    public class PlantillasEmail
    {
        [XmlElement(ElementName="Plantilla")]
        public List<Plantilla> Lista { get; set; }

        /// <summary>
        /// Indica si la lista de datos ha sido cargada
        /// </summary>
        [XmlIgnore]
        public bool DatosCargados
        {
            private set;
            get;
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public PlantillasEmail()
        {
            DatosCargados = false;
        }


        /// <summary>
        /// Carga la lista con las plantillas existentes y disponibles en el fichero XML
        /// </summary>
        /// <param name="_rutaXML">Ruta del fichero XML</param>
        /// <returns>True si la carga ha sido correcta</returns>
        public bool Cargar (string _rutaXML)
        {
            XmlSerializer serializador = null;
            try
            {
                // A missing file returns false and leaves Lista and DatosCargados as they were.
                if (File.Exists(_rutaXML))
                {
                    serializador = new XmlSerializer(typeof (PlantillasEmail));
                    FileStream inputFileStreamt = File.Open(_rutaXML, FileMode.Open);
                    PlantillasEmail temp = (PlantillasEmail)serializador.Deserialize(XmlReader.Create(inputFileStreamt));
                    inputFileStreamt.Close();

                    // Lista is replaced as a whole, never merged, so calling Cargar twice keeps
                    // only the second file's templates.
                    this.Lista = temp.Lista;

                    this.DatosCargados = true;
                    return true;
                }
                else
                    return false;
            }
            catch (XmlException e)
            {
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
            catch (Exception e)
            {
                // Every failure, XML or I/O, is rethrown as InterfazExcepcion with the method name
                // as a prefix, for example "Cargar:" followed by the original message.
                throw new InterfazExcepcion(MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
        }


        /// <summary>
        /// Obtiene la plantilla que mcorresponde con el ID y el Idioma dados
        /// </summary>
        /// <param name="_ID">ID de la plantilla</param>
        /// <param name="_idioma">Idioma de la plantilla</param>
        /// <returns>La plantilla</returns>
        public Plantilla Obtener (short _ID, EIdiomas _idioma)
        {
            Plantilla resultado = null;

            // Lista is null before a successful Cargar, and then this method returns null.
            if (Lista != null)
            {
                foreach (Plantilla plantilla in Lista)
                {
                    // The first entry matching both id and language wins, so later duplicates are
                    // never returned. If there is no match, the result is null and no other
                    // language is tried.
                    if (plantilla.Id == _ID && plantilla.Idioma == _idioma)
                    {
                        resultado = plantilla;
                        break;
                    }
                }
            }
            return resultado;
        }
    }
}

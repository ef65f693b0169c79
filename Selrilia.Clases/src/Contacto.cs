/*
 * Stores a contact's identity and address as text. The country is kept in a private Item that
 * IDPais and NombrePais read and write.
 */
namespace Selrilia.Clases
{
    public class Contacto
    {
        public long ID { get; set; }
        public string Nombre { get; set; }
        public string DNI { get; set; }
        public string Telefono { get; set; }
        public string Fax { get; set;  }
        public string Cites { get; set;  }
        public string Direccion { get; set;  }
        public string CP { get; set;  }
        public string Email { get; set;  }
        public string NucleoZoologico { get; set; }
        public string Ciudad { get; set;  }
        public string Provincia { get; set;  }
        private Item Pais { get; set; }
        public int IDPais {
            get 
            {
                // Without a country the ID reads as -1 and, below, the name as empty.
                int intResult = -1;

                if (Pais != null)
                    intResult = Pais.ID;

                return intResult;
            }
            set 
            {
                // Setting either country property creates the Item on demand, so IDPais and
                // NombrePais can be set in any order and both land on the same object.
                if (Pais == null)
                    Pais = new Item();
                Pais.ID = value;
            }
        }
        public string  NombrePais {
            get 
            {
                string strResult = string.Empty;

                if (Pais != null)
                    strResult = Pais.Texto;

                return strResult;
            }
            set 
            {
                if (Pais == null)
                    Pais = new Item();
                Pais.Texto = value;
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Contacto()
        {
            
        }

        /// <summary>
        /// Permite asignar el pais.
        /// </summary>
        /// <param name="_pais"></param>
        public void AsignarPais(Item _pais)
        {
            // Replaces the country object itself, so later IDPais and NombrePais writes change the
            // passed Item; a null argument makes both read back their defaults.
            Pais = (Item)_pais;
        }
    }
}

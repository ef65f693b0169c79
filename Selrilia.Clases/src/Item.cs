using System;

namespace Selrilia.Clases
{
    /// <summary>
    /// Clase para los items de una lista
    /// </summary>
    [Serializable]
    public class Item
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Item()
        {
            this.ID = -1;
        }

        /// <summary>
        /// Constructor de la clase (Parametrizado)
        /// </summary>
        /// <param name="_ID">Identificador</param>
        /// <param name="_texto">Texto</param>
        /// <param name="_orden">Orden</param>
        /// <param name="_editable">Editable</param>
        public Item(Int32 _ID, String _texto, Byte _orden, Boolean _editable)
        {
            this.ID = _ID;
            this.Texto = _texto;
            this.Orden = _orden;
            this.Editable = _editable;
        }

        /// <summary>
        /// Sobreescribimos el Método Equals.
        /// </summary>
        /// <param name="obj"> Objeto a con el que se compara.</param>
        /// <returns>Si son iguales o no.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.Equals(obj as Item);
        }

        /// <summary>
        /// En la comparación buscamos que sean del mismo tipo y de igual código.
        /// </summary>
        /// <param name="_objeto">Objeto con el que se compara.</param>
        /// <returns>Si son iguales o no.</returns>
        public bool Equals(Item _objeto)
        {
            return this.ID == _objeto.ID;
        }

        // Sobreescribimos el Método para obtener la clave hash del objeto
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        //Propiedad criterio
        public Int32 ID { get; set; }

        /// <summary>
        /// Propiedad texto
        /// </summary>
        public String Texto { get; set; }

        /// <summary>
        /// Propiedad orden
        /// </summary>
        public Byte Orden { get; set; }

        /// <summary>
        /// Propiedad editable
        /// </summary>
        public Boolean Editable { get; set; }
    }
}

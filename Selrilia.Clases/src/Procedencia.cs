using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class Procedencia
    {
        public int ID { get; set; }
        public string Texto { get; set; }
        public string Codigo { get; set; }
        public Byte Orden { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Procedencia()
        {
            // -1 means no ID has been assigned.
            ID = -1;
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Procedencia(int _ID, string _texto, string _codigo, byte _orden)
        {
            ID = _ID;
            Texto = _texto;
            Codigo = _codigo;
            Orden = _orden;
        }

        /// <summary>
        /// Compara dos objetos
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Types must match exactly.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj as Procedencia);
        }

        /// <summary>
        /// Comparación tipado
        /// </summary>
        /// <param name="_objeto"></param>
        /// <returns></returns>
        public bool Equals(Procedencia _objeto)
        {
            // Compares by ID only, and a null argument throws.
            return this.ID == _objeto.ID;
        }

        public override int GetHashCode()
        {
            // The hash is based on ID, in agreement with ID equality.
            return ID.GetHashCode();
        }
    }
}

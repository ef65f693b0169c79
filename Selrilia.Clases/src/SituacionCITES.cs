using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class SituacionCITES
    {
        public int ID { get; set; }
        public string Texto { get; set; }
        public string Codigo { get; set; }
        public Byte Orden { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public SituacionCITES()
        {
            // -1 means the entry has no ID yet.
            ID = -1;
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public SituacionCITES(int _ID, string _texto, string _codigo, byte _orden)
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

            // Subclass instances are never equal.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj as SituacionCITES);
        }

        /// <summary>
        /// Comparación tipado
        /// </summary>
        /// <param name="_objeto"></param>
        /// <returns></returns>
        public bool Equals(SituacionCITES _objeto)
        {
            // Only the ID matters; throws on a null argument.
            return this.ID == _objeto.ID;
        }

        public override int GetHashCode()
        {
            // The hash follows ID, so it agrees with Equals.
            return ID.GetHashCode();
        }
    }
}

using System;

namespace Selrilia.Clases
{
    [Serializable]
    public class PaisCITES
    {
        public int ID { get; set; }
        public string Texto { get; set; }
        public string Codigo { get; set; }
        public Byte Orden { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public PaisCITES()
        {
            // -1 marks an entry with no assigned ID.
            ID = -1;
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public PaisCITES(int _ID, string _texto, string _codigo, byte _orden)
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

            // Requires the exact same runtime type, so a subclass instance never compares equal.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj as PaisCITES);
        }

        /// <summary>
        /// Comparación tipado
        /// </summary>
        /// <param name="_objeto"></param>
        /// <returns></returns>
        public bool Equals(PaisCITES _objeto)
        {
            // Equality depends on ID only; passing null here throws NullReferenceException.
            return this.ID == _objeto.ID;
        }

        public override int GetHashCode()
        {
            // The hash is derived from ID, matching equality, so hash-based collections
            // treat equal IDs as the same key.
            return ID.GetHashCode();
        }
    }
}

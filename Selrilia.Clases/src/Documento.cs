/*
 * Holds a named document with its text and whether and when it was sent. A new one has ID -1, is
 * not sent and has no send date.
 */
using System;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class Documento
    {
        public Int32 ID
        {
            get;
            set;
        }
        public String Nombre
        {
            get;
            set;
        }
        public String Texto
        {
            get;
            set;
        }
        /// <summary>
        /// DocumentoLista.Remitidos is true only when every item has this set, so an empty list
        /// counts as sent.
        /// </summary>
        public Boolean Remitido
        {
            get;
            set;
        }
        public DateTime? FechaRemitido
        {
            get;
            set;
        }

        public Documento()
        {
            ID = -1;
            Remitido = false;
            FechaRemitido = null;
        }
    }
}

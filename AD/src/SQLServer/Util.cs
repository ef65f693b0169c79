using System.Collections.Generic;

namespace AD.Clases.SQLServer
{
    public static class Util
    {
        /// <summary>
        /// Convierte un array de cadenas en una lista de tipo SQLServer.ElementoQuery (ElementoQueryBase) válidas para las consultas.
        /// </summary>
        /// <param name="_arrayCampos">El array a convertir en lista.</param>
        /// <returns>Una lista con los campos serializados o nulo si el parámetro de entrada es nulo.</returns>
        public static List<ElementoQueryBase> SerializarCampos(string[] _arrayCampos)
        {
            // A null array gives null, not an empty list; an empty array gives an empty list.
            List<ElementoQueryBase> lista = null;

            if (_arrayCampos != null)
            {
                lista = new List<ElementoQueryBase>();

                // One ElementoQuery is created per string, in array order. Entries are not
                // checked, so null or repeated names reach the ElementoQuery constructor
                // unchanged.
                foreach (string item in _arrayCampos)
                    lista.Add(new SQLServer.ElementoQuery(item));
            }

            return lista;
        }
    }
}

using System.Collections.Generic;

namespace AD.Clases.Access
{
    public static class Util
    {
        /// <summary>
        /// Convierte un array de cadenas en una lista de tipo Access.ElementoQuery (ElementoQueryBase) válidas para las consultas.
        /// </summary>
        /// <param name="_arrayCampos">El array a convertir en lista.</param>
        /// <returns>Una lista con los campos serializados o nulo si el parámetro de entrada es nulo.</returns>
        public static List<ElementoQueryBase> SerializarCampos(string[] _arrayCampos)
        {
            List<ElementoQueryBase> lista = null;

            if (_arrayCampos != null)
            {
                lista = new List<ElementoQueryBase>();

                foreach (string item in _arrayCampos)
                    lista.Add(new Access.ElementoQuery(item));
            }

            return lista;
        }
    }
}

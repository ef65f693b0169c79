using System.Collections.Generic;
using AD.Clases;

namespace AD.Clases.Informix
{
    /// <summary>
    /// Util para el proyecto.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Serializar los nombres de los campos para la inserción en la base de datos.
        /// No obstante, también se puede utilizar sin necesidad de crear filtros.
        /// </summary>
        /// <param name="_arrayCampos">Array de campos para añadirlo como campos de la inserción.</param>
        /// <returns>Lista de filtros.</returns>
        public static List<ElementoQueryBase> SerializarCampos(string[] _arrayCampos)
        {
            List<ElementoQueryBase> listaFiltros = null;

            // A null array returns null rather than an empty list; an empty array returns an empty
            // list.
            if (_arrayCampos != null)
            {
                listaFiltros = new List<ElementoQueryBase>();

                foreach (string campo in _arrayCampos)
                {
                    // One element per name, in array order; duplicate names are kept as separate
                    // elements.
                    listaFiltros.Add(new ElementoQuery(campo));
                }
            }

            return listaFiltros;
        }
    }
}

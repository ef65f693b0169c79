using System;

namespace Selrilia.Clases.Filtros
{
    /// <summary>
    /// Each criterion is a pair: a Por flag that says whether it applies and a value that only
    /// matters while its flag is true.
    /// </summary>
    [Serializable]
    public class FiltroRecinto
    {
        /// <summary>
        /// Indica si el filtro debecncontemplar buscar por el nombre del recinto
        /// </summary>
        public bool PorNombre
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro debecncontemplar buscar por el tipo del recinto
        /// </summary>
        public bool PorTipo
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro debecncontemplar buscar por el codigo del recinto
        /// </summary>
        public bool PorCodigo
        {
            get;
            private set;
        }

        /// <summary>
        /// Filtro de nombre por el que buscar
        /// </summary>
        public string Nombre
        {
            get;
            private set;
        }

        /// <summary>
        /// Filtro de tipo por el que buscar
        /// </summary>
        public int Tipo
        {
            get;
            private set;
        }

        /// <summary>
        /// Filtro de codigo por el que buscar
        /// </summary>
        public string Codigo
        {
            get;
            private set;
        }

        public FiltroRecinto()
        {
            // A new filter has every flag false, so it applies no criterion until a Buscar method
            // is called; PorCodigo is also false here, as the bool default.
            PorTipo = PorNombre = false;
        }

        /// <summary>
        /// Busca por el nombre
        /// </summary>
        /// <param name="_filtro">Nombre por el que buscar</param>
        public void BuscarPorNombre(string _filtro)
        {
            // A second call replaces the earlier name. Once a criterion is set, nothing in this
            // class turns it off again.
            Nombre = _filtro;
            PorNombre = true;
        }

        /// <summary>
        /// Busca por el tipo
        /// </summary>
        /// <param name="_filtro">Tipo por el que buscar</param>
        public void BuscarPorTipo(int _filtro)
        {
            // Tipo keeps its default of 0 until this runs, so read it only when PorTipo is true.
            Tipo = _filtro;
            PorTipo = true;
        }

        /// <summary>
        /// Busca por el codigo
        /// </summary>
        /// <param name="_filtro">Codigo por el que buscar</param>
        public void BuscarPorCodigo(string _filtro)
        {
            // A null or empty code is stored as given and still switches the criterion on.
            Codigo = _filtro;
            PorCodigo = true;
        }

    }
}

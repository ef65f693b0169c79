using System;
using System.Collections.Generic;

namespace Selrilia.Clases.Filtros
{
    /// <summary>
    /// Filtro sobre el recipiente de datos <c>HuevoRc</c> que será empleado como condición en la lectura de datos.
    /// </summary>
    [Serializable]
    public class FiltroPuestas
    {
        #region variables miembro

        /// <summary>
        /// Clutch conditions, laid out like the egg filter. IDGenero and IDSubespecie read 0 until
        /// set, so check their flags.
        /// </summary>
        public Boolean PorGenero {get; private set;}
        public int IDGenero {get; private set;}
        public Boolean PorEspecie {get; private set;}
        public List<int> IDEspecie {get; private set;}
        public Boolean PorSubespecie {get; private set;}
        public int IDSubespecie {get; private set;}
        public Boolean PorRecinto {get; private set;}
        public int? IDRecinto {get; private set;}
        public Boolean PorIDPadre { get; private set; }
        public int? IDPadre { get; private set; }
        public Boolean PorIDMadre { get; private set; }
        public int? IDMadre { get; private set; }

        #endregion

        #region constructor

        /// <summary>
        /// Crea una instancia del filtro cuyos parámetros son todos desactivados.
        /// </summary>
        public FiltroPuestas()
        {
            // All flags start off, so an unused filter applies no condition.
            PorIDPadre = PorIDMadre = PorRecinto = PorSubespecie = PorEspecie = PorGenero = false;
        }

        #endregion
            #region metodos publicos

        /// <summary>
        /// Establece el género como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">género buscado</param>
        public void BuscarGenero(int _filtro)
        {
            PorGenero = true;
            IDGenero = _filtro;
        }

        /// <summary>
        /// Establece una especie como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">especie buscada</param>
        public void BuscarEspecie(int _filtro)
        {
            PorEspecie = true;
            if (IDEspecie == null) IDEspecie = new List<int>();
            IDEspecie.Add(_filtro);
        }

        /// <summary>
        /// Establece la subespecie como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">subespecie buscada</param>
        public void BuscarSubespecie(int _filtro)
        {
            PorSubespecie = true;
            IDSubespecie = _filtro;
        }

        /// <summary>
        /// Establece una o varias especies como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">especies buscadas</param>
        public void BuscarEspecies(List<int> _filtro)
        {
            PorEspecie = true;
            IDEspecie = _filtro;
        }

        /// <summary>
        /// Establece el recinto como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">recinto buscado</param>
        public void BuscarRecinto(int _filtro)
        {
            PorRecinto = true;
            IDRecinto = _filtro;
        }

        /// <summary>
        /// Father and mother are separate conditions, so setting both narrows the search to
        /// clutches from that pair.
        /// </summary>
        public void BuscarPadre(int _filtro)
        {
            PorIDPadre = true;
            IDPadre = _filtro;
        }

        public void BuscarMadre(int _filtro)
        {
            PorIDMadre = true;
            IDMadre = _filtro;
        }
        #endregion
    }
}

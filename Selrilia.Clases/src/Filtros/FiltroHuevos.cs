using System;
using System.Collections.Generic;
using Selrilia.Clases.Util;

namespace Selrilia.Clases.Filtros
{
    /// <summary>
    /// Filtro sobre el recipiente de datos <c>HuevoRc</c> que será empleado como condición en la lectura de datos.
    /// </summary>
    [Serializable]
    public class FiltroHuevos
    {
        #region variables miembro

        /// <summary>
        /// IDGenero and IDSubespecie are non-nullable ints that read 0 until set. Trust only their
        /// Por flags.
        /// </summary>
        public Boolean PorGenero { get; private set; }
        public int IDGenero { get; private set; }
        public Boolean PorEspecie { get; private set; }
        public List<int> IDEspecie { get; private set; }
        public Boolean PorSubespecie { get; private set; }
        public int IDSubespecie { get; private set; }
        public Boolean PorRecinto { get; private set; }
        public int? IDRecinto { get; private set; }
        public Boolean PorFechaPuesta { get; private set; }
        public VentanaFechas RangoFechasPuesta { get; private set; }
        public Boolean PorFechaIncubacion {get; private set;}
        public VentanaFechas RangoFechasIncubacion { get; private set; }
        public Boolean PorIDNodriza { get; private set; }
        public int? IDNodriza { get; private set; }
        public Boolean PorIDResultado { get; private set; }
        public int? IDResultado { get; private set; }
        public Boolean PorTipoIncubacion { get; private set; }
        public int? IDTipoIncubacion { get; private set; }
        public Boolean PorRemitidoBaja { get; private set; }
        public Boolean? RemitidoBaja { get; private set; }
        public Boolean PorRemitidoPuesta { get; private set; }
        /// <summary>
        /// PorTieneFechaBaja is not in the constructor's reset list. It still starts false because
        /// that is the default value.
        /// </summary>
        public Boolean? TieneFechaBaja { get; private set; }
        public Boolean PorTieneFechaBaja { get; private set; }
        public Boolean? RemitidoPuesta { get; private set; }
        public Boolean PorRemitePuesta { get; private set; }
        public Boolean? RemitePuesta { get; private set; }
        public Boolean PorUEProteccion_VIII { get; private set; }
        public Boolean? UEProteccion_VIII { get; private set; }

        #endregion

        #region constructor

        /// <summary>
        /// Crea una instancia del filtro cuyos parámetros son todos desactivados.
        /// </summary>
        public FiltroHuevos()
        {
            // All flags start off, so an unused filter applies no condition.
            PorRemitePuesta = PorUEProteccion_VIII = PorRemitidoPuesta = PorRemitidoBaja = PorTipoIncubacion = 
                PorIDResultado = PorIDNodriza = PorFechaIncubacion = PorFechaPuesta = PorRecinto = PorSubespecie = PorEspecie = PorGenero = false;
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
        /// Establece el rango de fechas en las que se han realizado la puesta como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Rango de fechas en la que ha realizado la puesta</param>
        public void BuscarFechaPuesta(VentanaFechas _filtro)
        {
            PorFechaPuesta = true;
            RangoFechasPuesta = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas en las que se han realizado la época de
        /// incubación como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha realizado la incubación</param>
        public void BuscarFechaIncubacion(VentanaFechas _filtro)
        {
            PorFechaIncubacion = true;
            RangoFechasIncubacion = _filtro;
        }

        /// <summary>
        /// Establece el identificador del nodriza como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Identificador del nodriza en el que se ha realizado la puesta</param>
        public void BuscarNodriza(int _filtro)
        {
            PorIDNodriza = true;
            IDNodriza = _filtro;
        }

        /// <summary>
        /// Establece el tipo de resultado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Tipo de resultado de la incubación</param>
        public void BuscarResultado(int? _filtro)
        {
            PorIDResultado = true;
            IDResultado = _filtro;
        }

        /// <summary>
        /// Establece el tipo de incubación como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Tipo de incubación empleada, natural o artificial</param>
        public void BuscarTipoIncubacion(int _filtro)
        {
            PorTipoIncubacion = true;
            IDTipoIncubacion = _filtro;
        }

        /// <summary>
        /// Establece la condición del huevo de ser remitido de baja como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido la baja</param>
        public void BuscarRemitidoBaja(Boolean _filtro)
        {
            PorRemitidoBaja = true;
            RemitidoBaja = _filtro;
        }

        /// <summary>
        /// Establece la condición del huevo de ser remitido la puesta como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido la puesta</param>
        public void BuscarRemitidoPuesta(Boolean _filtro)
        {
            PorRemitidoPuesta = true;
            RemitidoPuesta = _filtro;
        }

        /// <summary>
        /// Establece la condición del huevo de tener la fecha de baja 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_condicion">Condición de tener o no la fecha de baja</param>
        public void BuscarPorTieneFechaBaja(Boolean _condicion)
        {
            PorTieneFechaBaja = true;
            TieneFechaBaja = _condicion;
        }

        /// <summary>
        /// Establece la condición del huevo como perteneciente a un individuo
        /// que debe de ser remitido la puesta al MAGRAMA como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido la puesta</param>
        public void BuscarRemitePuesta(Boolean _filtro)
        {
            RemitePuesta = _filtro;
            PorRemitePuesta = true;
        }

        /// <summary>
        /// Establece la condición del huevo como perteneciente a un individuo
        /// con protección UE VIII como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de protección UE VIII</param>
        public void BuscarUEProteccion_VIII(Boolean _filtro)
        {
            PorUEProteccion_VIII = true;
            UEProteccion_VIII = _filtro;
        }

        #endregion
    }
}

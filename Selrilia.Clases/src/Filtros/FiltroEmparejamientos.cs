/*
 * Carries conditions for a pairing search: each Buscar method records one value and sets the Por
 * flag beside it, and the constructor starts all six flags false. Nullable values stay null until
 * their method runs.
 */
using System;
using Selrilia.Clases.Util;

namespace Selrilia.Clases.Filtros
{
    [Serializable]
    public class FiltroEmparejamientos
    {
        #region variables miembro

        public Boolean PorIndividuo {get; private set;}
        public int? IDIndividuo {get; private set;}
        public Boolean PorSexo {get; private set;}
        public Individuo.ETipoSexo? Sexo {get; private set;}
        public Boolean PorIdentificacion { get; private set; }
        public String Identificacion { get; private set; }
        public Boolean PorFechaInicio { get; private set; }
        /// <summary>
        /// Start and end dates are filtered by separate VentanaFechas ranges with their own flags,
        /// so either can be used alone.
        /// </summary>
        public VentanaFechas RangoFechaInicio { get; private set; }
        public Boolean PorFechaFin { get; private set; }
        public VentanaFechas RangoFechaFin { get; private set; }
        public Boolean PorEspecieProtegida { get; private set; }
        /// <summary>
        /// With PorEspecieProtegida true, a false here asks for unprotected species rather than
        /// meaning no condition.
        /// </summary>
        public Boolean? EspecieProtegida { get; private set; }

        #endregion

        #region constructores
        
        public FiltroEmparejamientos()
        {
            PorFechaInicio = PorFechaFin = PorIdentificacion = PorSexo = PorIndividuo = PorEspecieProtegida = false;
        }

        #endregion

        #region metodos publicos

        /// <summary>
        /// A second call replaces the individual; only one id is kept.
        /// </summary>
        public void BuscarIndividuo(int _filtro)
        {
            PorIndividuo = true;
            IDIndividuo = _filtro;
        }

        public void BuscarSexo(Individuo.ETipoSexo _filtro)
        {
            PorSexo = true;
            Sexo = _filtro;
        }

        public void BuscarIdentificacion(String _filtro)
        {
            PorIdentificacion = true;
            Identificacion = _filtro;
        }

        public void BuscarFechaInicio(VentanaFechas _filtro)
        {
            PorFechaInicio = true;
            RangoFechaInicio = _filtro;
        }

        public void BuscarFechaFin(VentanaFechas _filtro)
        {
            PorFechaFin = true;
            RangoFechaFin = _filtro;
        }
        public void BuscarEspecieProtegida(Boolean _filtro)
        {
            PorEspecieProtegida = true;
            EspecieProtegida = _filtro;
        }

        #endregion
    }
}

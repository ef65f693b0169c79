/*
 * Collects conditions for reading notices: a date window and a growing list of type codes, each
 * with a Por flag that says whether it applies.
 */
using System;
using System.Collections.Generic;

namespace Selrilia.Clases.Filtros
{
    [Serializable]
    public class FiltroComunicado
    {
        #region estructuras

        /// <summary>
        /// Either end of the window may be null; as a struct it is copied into Fecha by value.
        /// </summary>
        public struct VentanaFecha
        {
            public DateTime? Inicio;
            public DateTime? Fin;
        }

        #endregion

        #region variables miembro

        public Boolean PorFecha { get; private set; }
        public Boolean PorTipo { get; private set; }

        public VentanaFecha Fecha { get; private set; }
        public List<int> Tipo { get; private set; }

        #endregion

        #region constructores
        
        public FiltroComunicado()
        {
            PorFecha = PorTipo = false;
        }

        #endregion

        #region metodos publicos

        public void BuscarFecha(VentanaFecha _filtro)
        {
            PorFecha = true;
            Fecha = _filtro;
        }

        /// <summary>
        /// Each call appends, so repeated calls build a list of accepted types; Tipo stays null
        /// until the first call.
        /// </summary>
        public void BuscarTipo(int _filtro)
        {
            if (Tipo == null) Tipo = new List<int>();
            PorTipo = true;
            Tipo.Add(_filtro);
        }

        #endregion
    }
}

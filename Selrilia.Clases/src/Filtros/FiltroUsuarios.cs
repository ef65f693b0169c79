/*
 * Holds a login and a password condition for a user search, each stored with a flag that the
 * constructor clears and the matching Buscar method sets.
 */
using System;

namespace Selrilia.Clases.Filtros
{
    [Serializable]
    public class FiltroUsuarios
    {
        #region Variables miembro

        public Boolean PorLogin { get; private set; }
        public String Login { get; private set; }
        public Boolean PorClave { get; private set; }
        public String Clave { get; private set; }

        #endregion

        #region constructor

        public FiltroUsuarios()
        {
            PorLogin = PorClave = false;
        }

        #endregion

        #region metodos publicos

        public void BuscarLogin(String _filtro)
        {
            PorLogin = true;
            Login = _filtro;
        }

        /// <summary>
        /// A null argument still sets PorClave, leaving Clave null.
        /// </summary>
        public void BuscarClave(String _filtro)
        {
            PorClave = true;
            Clave = _filtro;
        }

        #endregion
    }
}

using System;

namespace Selrilia.Clases.Filtros
{
    /// <summary>
    /// Each criterion is a pair: a Por flag that turns it on and a value. A bool value such as
    /// Autoctona is read only when its flag is true, so false there means "search for species that
    /// are not autoctona", not "ignore this criterion".
    /// </summary>
    [Serializable]
    public class FiltroEspecies
    {
        #region Propiedades

        /// <summary>
        /// Indica si el filtro contemplar buscar por el nombre cientifico
        /// </summary>
        public bool PorNombreCientifico
        {
            // Set only by BuscarNombreCientifico, together with NombreCientifico.
            get;
            private set;
        }
        /// <summary>
        /// Nombre cientifico por el que buscar
        /// </summary>
        public string NombreCientifico
        {
            // This stays null until BuscarNombreCientifico is called. A null or empty argument is
            // stored as given and still enables the criterion.
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro contemplar buscar por el nombre comun
        /// </summary>
        public bool PorNombreComun
        {
            get;
            private set;
        }

        /// <summary>
        /// Nombre comun por el que buscar
        /// </summary>
        public string NombreComun
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro contemplar buscar por el valor autoctono
        /// </summary>
        public bool PorAutoctona
        {
            // PorAutoctona and Autoctona separate three states: no criterion (flag false), only
            // autoctonas (true, true) and only non-autoctonas (true, false).
            get;
            private set;
        }
        /// <summary>
        /// Valor autoctona por el que buscar
        /// </summary>
        public bool Autoctona
        {
            // Its default of false has no meaning unless PorAutoctona is true.
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro contemplar buscar por el valor gregario
        /// </summary>
        public bool PorGregaria
        {
            get;
            private set;
        }
        /// <summary>
        /// Valor gregaria por el que buscar
        /// </summary>
        public bool Gregaria
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro contemplar buscar por el valor poligama
        /// </summary>
        public bool PorPoligama
        {
            get;
            private set;
        }
        /// <summary>
        /// Valor poligama por el que buscar
        /// </summary>
        public bool Poligama
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro contemplar buscar por el valor protegida
        /// </summary>
        public bool PorProtegida
        {
            get;
            private set;
        }
        /// <summary>
        /// Valor protegida por el que buscar
        /// </summary>
        public bool Protegida
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro contemplar buscar por el ID del apendice de cites
        /// </summary>
        public bool PorApendiceCites
        {
            // IDApendiceCites defaults to 0 until BuscarApendiceCites runs, so it must be read
            // together with this flag.
            get;
            private set;
        }
        /// <summary>
        /// ID del apendice de cites
        /// </summary>
        public int IDApendiceCites
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro contemplar buscar por el ID del anexo de la union europea al que pertenece la especie
        /// </summary>
        public bool PorAnexoUE
        {
            // IDAnexoUE defaults to 0 until BuscarAnexoUE runs, so it must be read together with
            // this flag.
            get;
            private set;
        }
        /// <summary>
        /// ID del anexo de la union europea
        /// </summary>
        public int IDAnexoUE
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite puesta
        /// </summary>
        public bool PorRemitePuesta
        {
            // The Remite pairs below follow the same rule as the other bool criteria. The Por flag
            // enables the criterion, and the value chooses between species that have the remite
            // and species that lack it.
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite puesta
        /// </summary>
        public bool RemitePuesta
        {
            get;
            private set;
        }

        

        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite nacimiento
        /// </summary>
        public bool PorRemiteNacimiento
        {
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite nacimiento
        /// </summary>
        public bool RemiteNacimiento
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite anillado
        /// </summary>
        public bool PorRemiteAnillado
        {
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite anillado
        /// </summary>
        public bool RemiteAnillado
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite marcado
        /// </summary>
        public bool PorRemiteMarcado
        {
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite marcado
        /// </summary>
        public bool RemiteMarcado
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite chip
        /// </summary>
        public bool PorRemiteChip
        {
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite chip
        /// </summary>
        public bool RemiteChip
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite baja
        /// </summary>
        public bool PorRemiteBaja
        {
            get;
            private set;
        }
        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite baja
        /// </summary>
        public bool RemiteBaja
        {
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite alta externo
        /// </summary>
        public bool PorRemiteAltaExterno
        {
            // This flag is not named in the constructor's chained assignment. It still starts
            // false, as the bool default.
            get;
            private set;
        }


        /// <summary>
        /// Indica si el filtro debe buscar las que tienen remite alta externo
        /// </summary>
        public bool RemiteAltaExterno
        {
            get;
            private set;
        }

        /// <summary>
        /// Indica si el filtro debe buscar las de un género concreto
        /// </summary>
        public bool PorIdGenero { get; private set; }

        /// <summary>
        /// Indica si el filtro debe buscar las de un género concreto
        /// </summary>
        public int? IDGenero { get; private set; }
        #endregion

        public FiltroEspecies()
        {
            // Chained assignment gives every listed flag false. A new filter is therefore
            // unrestricted until the Buscar methods add criteria.
            PorRemiteBaja = PorRemiteChip = PorRemiteMarcado = PorRemiteAnillado = PorRemiteNacimiento = PorRemitePuesta = PorAnexoUE = PorApendiceCites = PorProtegida = PorPoligama = PorGregaria = PorAutoctona = PorNombreComun = PorNombreCientifico = PorIdGenero = false;
        }

        #region Métodos
        /// <summary>
        /// Indica que debe buscar por Nombre Cientifico
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarNombreCientifico (string _filtro)
        {
            // Every Buscar method sets its flag and value together, so a flag is never true
            // without its value having been assigned.
            PorNombreCientifico = true;
            NombreCientifico = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por Nombre Comun
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarNombreComun(string _filtro)
        {
            PorNombreComun = true;
            NombreComun = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por autoctonas
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarAutoctona(bool _filtro)
        {
            PorAutoctona = true;
            // Passing false still enables the criterion; it selects species that are not
            // autoctonas.
            Autoctona = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por Gregarias
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarGregaria(bool _filtro)
        {
            PorGregaria = true;
            Gregaria = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por Poligamas
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarPoligama(bool _filtro)
        {
            PorPoligama = true;
            Poligama = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por Protegidas
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarProtegida(bool _filtro)
        {
            PorProtegida = true;
            Protegida = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por el apendice de CITES al que pertenece
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarApendiceCites(int _filtro)
        {
            PorApendiceCites = true;
            // The ID is stored without any range check; whatever reads the filter must decide what
            // an unknown ID matches.
            IDApendiceCites = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por el anexo de UE al que pertenece
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarAnexoUE(int _filtro)
        {
            PorAnexoUE = true;
            IDAnexoUE = _filtro;
        }


        /// <summary>
        /// Indica que debe buscar por las que tienen remite anillado
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteAnillado(bool _filtro)
        {
            PorRemiteAnillado = true;
            RemiteAnillado = _filtro;
        }


        /// <summary>
        /// Indica que debe buscar por las que tienen remite marcado
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteMarcado(bool _filtro)
        {
            PorRemiteMarcado = true;
            RemiteMarcado = _filtro;
        }


        /// <summary>
        /// Indica que debe buscar por las que tienen remite chip
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteChip(bool _filtro)
        {
            PorRemiteChip = true;
            RemiteChip = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por las que tienen remite baja
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteBaja(bool _filtro)
        {
            PorRemiteBaja = true;
            RemiteBaja = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por las que tienen remite puesta
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemitePuesta(bool _filtro)
        {
            PorRemitePuesta = true;
            RemitePuesta = _filtro;
        }


        /// <summary>
        /// Indica que debe buscar por las que tienen remite nacimiento
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteNacimiento(bool _filtro)
        {
            PorRemiteNacimiento = true;
            RemiteNacimiento = _filtro;
        }


        /// <summary>
        /// Indica que debe buscar por las que tienen remite alta externo
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarRemiteAltaExterno(bool _filtro)
        {
            PorRemiteAltaExterno = true;
            RemiteAltaExterno = _filtro;
        }

        /// <summary>
        /// Indica que debe buscar por las de un género concreto
        /// </summary>
        /// <param name="_filtro"></param>
        public void BuscarPorIDGenero(int _filtro)
        {
            PorIdGenero = true;
            // This stores a non-null value, so a later reader can use IDGenero.Value whenever
            // PorIdGenero is true.
            IDGenero = _filtro;
        }
        #endregion
    }
}

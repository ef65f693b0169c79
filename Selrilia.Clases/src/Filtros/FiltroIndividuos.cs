using System;
using System.Collections.Generic;
using Selrilia.Clases.Util;

namespace Selrilia.Clases.Filtros
{
    /// <summary>
    /// Filtro sobre el recipiente de datos <c>IndividuoRc</c> que será empleado como condición
    /// en la lectura de datos 
    /// </summary>
    [Serializable]
    public class FiltroIndividuos
    {
        #region variables miembro

        public Boolean PorGenero { get; private set; }
        public int IDGenero { get; private set; }
        public Boolean PorEspecie { get; private set; }
        public List<int> IDEspecie { get; private set; }
        public Boolean PorSubespecie { get; private set; }
        public int IDSubespecie { get; private set; }
        public Boolean PorNombreComun { get; private set; }
        public String NombreComun { get; private set; }
        public Boolean PorNombreCientifico { get; private set; }
        public String NombreCientifico { get; private set; }
        public Boolean PorApendiceCites { get; private set; }
        public int? IDApendiceCites { get; private set; }
        public Boolean PorAnexoUE { get; private set; }
        public int? IDAnexoUE { get; private set; }
        public Boolean PorUEProteccion_VIII { get; private set; }
        public Boolean? UEProteccion_VIII { get; private set; }
        public Boolean PorProtegida { get; private set; }
        public Boolean? Protegida { get; private set; }
        public Boolean PorRecinto { get; private set; }
        public int? IDRecinto { get; private set; }
        public Boolean PorProcedencia1 { get; private set; }
        public int? IDProcedencia1 { get; private set; }
        public Boolean PorProcedencia2 { get; private set; }
        public int? IDProcedencia2 { get; private set; }
        public Boolean PorFechaNacimiento { get; private set; }
        public VentanaFechas RangoFechasNacimiento { get; private set; }
        public Boolean PorSexo { get; private set; }
        public Individuo.ETipoSexo? Sexo { get; private set; }
        public Boolean PorAnilla { get; private set; }
        public String Anilla { get; private set; }
        public Boolean PorAnillaExacta { get; private set; }
        public String AnillaExacta { get; private set; }
        public Boolean PorMicrochip { get; private set; }
        public String Microchip { get; private set; }
        public Boolean PorMarca { get; private set; }
        public String Marca { get; private set; }
        public Boolean PorIdentificador { get; private set; }
        public String Identificador { get; private set; }
        public Boolean PorConIdentificador { get; private set; }
        public Boolean? ConIdentificador { get; private set; }
        public Boolean PorEstado { get; private set; }
        public int? IDEstado { get; private set; }
        public Boolean PorBaja { get; private set; }
        public int? IDBaja { get; private set; }
        public Boolean PorFechaBaja { get; private set; }
        public VentanaFechas RangoFechasBaja { get; private set; }
        public Boolean PorFechaAnillado { get; private set; }
        public VentanaFechas RangoFechasAnillado { get; private set; }
        public Boolean PorFechaMarcado { get; private set; }
        public VentanaFechas RangoFechasMarcado { get; private set; }
        public Boolean PorFechaChipeado { get; private set; }
        public VentanaFechas RangoFechasChipeado { get; private set; }
        public Boolean PorRemitidoNacimiento { get; private set; }
        /// <summary>
        /// The property name is spelled RemitidoNacimietno, and BuscarRemitoNacimiento writes to
        /// it. Use these names as they stand.
        /// </summary>
        public Boolean? RemitidoNacimietno { get; private set; }
        public Boolean PorRemitidoMarcado { get; private set; }
        public Boolean? RemitidoMarcado { get; private set; }
        public Boolean PorRemitidoAnillado { get; private set; }
        /// <summary>
        /// This flag, PorEsExterno and PorEstaDeBaja are not listed in the constructor. They still
        /// start false by default.
        /// </summary>
        public Boolean PorRemitidoAnilladoOAltaExterno { get; private set; }
        public Boolean? RemitidoAnilladoAltaExterno { get; private set; }
        public Boolean? RemitidoAnillado { get; private set; }
        public Boolean PorRemitidoChipeado { get; private set; }
        public Boolean? RemitidoChipeado { get; private set; }
        public Boolean PorRemitidoBaja { get; private set; }
        public Boolean? RemitidoBaja { get; private set; }
        public Boolean PorRemitidoCesion { get; private set; }
        public Boolean? RemitidoCesion { get; private set; }
        public Boolean PorRemitidoAltaOrigenExterno { get; private set; }
        /// <summary>
        /// Named RemitidoAltoOrigenExterno, but it is the value paired with
        /// PorRemitidoAltaOrigenExterno.
        /// </summary>
        public Boolean? RemitidoAltoOrigenExterno { get; private set; }
        public Boolean PorFechaAltaOrigenExterno { get; private set; }
        public VentanaFechas RangoFechasOrigenExterno { get; private set; }
        public Boolean PorRemiteNacimiento { get; private set; }
        public Boolean? RemiteNacimiento { get; private set; }
        public Boolean PorRemiteAnillado { get; private set; }
        public Boolean? RemiteAnillado { get; private set; }
        public Boolean PorRemiteMarcado { get; private set; }
        public Boolean? RemiteMarcado { get; private set; }
        public Boolean PorRemiteChip { get; private set; }
        public Boolean? RemiteChip { get; private set; }
        public Boolean PorRemiteBaja { get; private set; }
        public Boolean? RemiteBaja { get; private set; }
        public Boolean PorRemiteAltaExterno { get; private set; }
        public Boolean? RemiteAltaExterno { get; private set; }
        public Boolean PorRemiteCesion { get; private set; }
        public Boolean? RemiteCesion { get; private set; }
        public Boolean PorExentoRemision { get; private set; }
        public Boolean? ExentoRemision { get; private set; }
        /// <summary>
        /// PorSinAnillar is the one condition with no paired value. Switching it on is the whole
        /// condition.
        /// </summary>
        public Boolean PorSinAnillar { get; private set; }
        public Boolean PorNombreOrigen { get; private set; }
        public String NombreOrigen { get; private set; }
        public Boolean PorNombreDestino { get; private set; }
        public String NombreDestino { get; private set; }
        public Boolean PorSituacionCites { get; private set; }
        public int? SituacionCites { get; private set; }
        public Boolean? EstaDeBaja { get; private set; }
        public Boolean PorEstaDeBaja { get; private set; }
        public Boolean PorEsExterno { get; private set; }
        public Boolean? EsExterno { get; private set; }

        #endregion

        #region constructor
        /// <summary>
        /// Crea una instancia del filtro cuyos parámetros son todos desactivados.
        /// </summary>
        public FiltroIndividuos()
        {
            // Every listed flag starts off, so a fresh filter applies no condition.
            PorUEProteccion_VIII = PorSituacionCites = PorProcedencia2 = PorProcedencia1 = PorSinAnillar = PorSexo = PorRemitidoNacimiento = PorRemitidoMarcado = PorRemitidoChipeado =
                PorRemitidoCesion = PorRemitidoBaja = PorRemitidoAnillado = PorRemitidoAltaOrigenExterno = PorRemiteNacimiento = PorRemiteMarcado = PorRemiteChip = 
                PorRemiteCesion = PorRemiteBaja = PorRemiteAnillado = PorRemiteAltaExterno = PorRecinto = PorProtegida = PorNombreDestino = PorNombreOrigen = PorNombreComun = 
                PorNombreCientifico = PorMicrochip = PorMarca = PorIdentificador = PorFechaNacimiento = PorFechaMarcado = PorFechaChipeado = PorFechaBaja =
                PorFechaAnillado = PorFechaAltaOrigenExterno = PorExentoRemision = PorEstado = PorSubespecie = PorEspecie = PorGenero = 
                PorConIdentificador = PorBaja = PorApendiceCites = PorAnillaExacta = PorAnilla = PorAnexoUE = false;
        }

        #endregion

        #region Métodos públicos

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
        /// Establece la especie como filtro de la búsqueda de datos en el recipiente de datos.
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
        /// Establece la condición de buscar externos como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_externo">Indica si se buscan externos o privativos</param>
        public void BuscarPorEsExterno(Boolean _externo)
        {
            PorEsExterno = true;
            EsExterno = _externo;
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
        /// Establece la cadena del nombre común como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena que contiene el nombre común</param>
        public void BuscarNombreComun(String _filtro)
        {
            PorNombreComun = true;
            NombreComun = _filtro;
        }

        /// <summary>
        /// Establece la cadena del nombre científico como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena que contiene el nombre científico</param>
        public void BuscarNombreCientifico(String _filtro)
        {
            PorNombreCientifico = true;
            NombreCientifico = _filtro;
        }

        /// <summary>
        /// Establece el identificador del anexo de protección de la UE como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">identificador del anexo de protección</param>
        public void BuscarAnexoUE(int _filtro)
        {
            PorAnexoUE = true;
            IDAnexoUE = _filtro;
        }

        /// <summary>
        /// Establece el identificador del apéndice del CITES como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">identificador del apéndice</param>
        public void BuscarApendiceCites(int _filtro)
        {
            PorApendiceCites = true;
            IDApendiceCites = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo de ser o no enviado a la UE como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">estar o no protegido</param>
        public void BuscarUEProteccion_VIII(Boolean _filtro)
        {
            PorUEProteccion_VIII = true;
            UEProteccion_VIII = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo de ser o no protegido como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">condición de protección</param>
        public void BuscarProtegida(Boolean _filtro)
        {
            PorProtegida = true;
            Protegida = _filtro;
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
        /// Establece el recinto de procedencia 1 como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">identificador del recinto</param>
        public void BuscarProcedencia1(int _filtro)
        {
            PorProcedencia1 = true;
            IDProcedencia1 = _filtro;
        }

        /// <summary>
        /// Establece el recinto de procedencia 2 como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">identificador del recinto</param>
        public void BuscarProcedencia2(int _filtro)
        {
            PorProcedencia2 = true;
            IDProcedencia2 = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas entre el que se encuentra la fecha de nacimiento de individuo 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha producido la fecha de nacimiento</param>
        public void BuscarFechaNacimiento(VentanaFechas _filtro)
        {
            PorFechaNacimiento = true;
            RangoFechasNacimiento = _filtro;
        }

        /// <summary>
        /// Establece el sexo del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">sexo del individuo</param>
        public void BuscarSexo(Individuo.ETipoSexo _filtro)
        {
            PorSexo = true;
            Sexo = _filtro;
        }
        
        /// <summary>
        /// Establece la anilla como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena con el número de la anilla</param>
        public void BuscarAnilla(String _filtro)
        {
            PorAnilla = true;
            Anilla = _filtro;
        }

        /// <summary>
        /// Exact-match form of the ring search, held apart from Anilla so both can be set together.
        /// </summary>
        public void BuscarAnillaExacta(String _filtro)
        {
            PorAnillaExacta = true;
            AnillaExacta = _filtro;
        }

        /// <summary>
        /// Establece el microchip como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena con el número del microchip</param>
        public void BuscarMicrochip(String _filtro)
        {
            PorMicrochip = true;
            Microchip = _filtro;
        }

        /// <summary>
        /// Establece la marca como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena con el número de la marca</param>
        public void BuscarMarca(String _filtro)
        {
            PorMarca = true;
            Marca = _filtro;
        }

        /// <summary>
        /// Establece la pluma como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">cadena con el número de la pluma</param>
        public void BuscarIdentificador(String _filtro)
        {
            PorIdentificador = true;
            Identificador = _filtro;
        }

        /// <summary>
        /// Establece que el individuo deberá estar o no identificado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">condición del individuo de tener pluma</param>
        public void BuscarConIdentificador(Boolean _filtro)
        {
            PorConIdentificador = true;
            ConIdentificador = _filtro;
        }

        /// <summary>
        /// Establece el filtro de estado del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">estado del individuo</param>
        public void BuscarEstado(int _filtro)
        {
            PorEstado = true;
            IDEstado = _filtro;
        }

        /// <summary>
        /// Establece el tipo de baja del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">tipo de baja del individuo</param>
        public void BuscarBaja(int _filtro)
        {
            PorBaja = true;
            IDBaja = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas entre el que se encuentra la fecha de baja de individuo 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha producido la fecha de baja</param>
        public void BuscarFechaBaja(VentanaFechas _filtro)
        {
            PorFechaBaja = true;
            RangoFechasBaja = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas entre el que se encuentra la fecha de anillamiento de individuo 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha producido la fecha de anillamiento</param>
        public void BuscarFechaAnillado(VentanaFechas _filtro)
        {
            PorFechaAnillado = true;
            RangoFechasAnillado = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas entre el que se encuentra la fecha de marcado de individuo 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha producido la fecha de marcado</param>
        public void BuscarFechaMarcado(VentanaFechas _filtro)
        {
            PorFechaMarcado = true;
            RangoFechasMarcado = _filtro;
        }

        /// <summary>
        /// Establece el rango de fechas entre el que se encuentra la fecha de chipeado de individuo 
        /// como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">rango de fechas en cuyo entorno se ha producido la fecha de chipeado</param>
        public void BuscarFechaChipeado(VentanaFechas _filtro)
        {
            PorFechaChipeado = true;
            RangoFechasChipeado = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo de bebé de ser remitido a la Junta como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el bebé</param>
        public void BuscarRemitoNacimiento(Boolean _filtro)
        {
            PorRemitidoNacimiento = true;
            RemitidoNacimietno = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se marcado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el marcado</param>
        public void BuscarRemitidoMarcado(Boolean _filtro)
        {
            PorRemitidoMarcado = true;
            RemitidoMarcado = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se anillado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el anillado</param>
        public void BuscarRemitidoAnillado(Boolean _filtro)
        {
            PorRemitidoAnillado = true;
            RemitidoAnillado = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se anillado o alta externo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el anillado o altaexterno</param>
        public void BuscarRemitidoAnilladoAltaExterno(Boolean _filtro)
        {
            PorRemitidoAnilladoOAltaExterno = true;
            RemitidoAnilladoAltaExterno = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se chipeado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el chipeado</param>
        public void BuscarRemitidoChipeado(Boolean _filtro)
        {
            PorRemitidoChipeado = true;
            RemitidoChipeado = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se baja como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el baja</param>
        public void BuscarRemitidoBaja(Boolean _filtro)
        {
            PorRemitidoBaja = true;
            RemitidoBaja = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se cesion, nacimiento o marcado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido la cesion/nacimiento/marcado</param>
        public void BuscarRemitidoCesion(Boolean _filtro)
        {
            PorRemitidoCesion = true;
            RemitidoCesion = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se alta externo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el alta externo</param>
        public void BuscarRemitidoAltaExterno(Boolean _filtro)
        {
            PorRemitidoAltaOrigenExterno = true;
            RemitidoAltoOrigenExterno = _filtro;
        }

        /// <summary>
        /// Lower-case name, unlike the other setters. It pairs with PorFechaAltaOrigenExterno and
        /// RangoFechasOrigenExterno.
        /// </summary>
        public void buscarFechasOrigenExterno(VentanaFechas _filtro)
        {
            PorFechaAltaOrigenExterno = true;
            RangoFechasOrigenExterno = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se anillado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el anillado</param>
        public void BuscarRemiteAnillado(Boolean _filtro)
        {
            PorRemiteAnillado = true;
            RemiteAnillado = _filtro;
        }
        
        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se marcado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el marcado</param>
        public void BuscarRemiteMarcado(Boolean _filtro)
        {
            PorRemiteMarcado = true;
            RemiteMarcado = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se chipeado como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el chipeado</param>
        public void BuscarRemiteChip(Boolean _filtro)
        {
            PorRemiteChip = true;
            RemiteChip = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se baja como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el baja</param>
        public void BuscarRemiteBaja(Boolean _filtro)
        {
            PorRemiteBaja = true;
            RemiteBaja = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido el nacimiento como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el nacimiento</param>
        public void BuscarRemiteNacimiento(Boolean _filtro)
        {
            PorRemiteNacimiento = true;
            RemiteNacimiento = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se alta externo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido el alta externo</param>
        public void BuscarRemiteAltaExterno(Boolean _filtro)
        {
            PorRemiteAltaExterno = true;
            RemiteAltaExterno = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que debe de ser remitido la se cesión como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de ser remitido la cesión</param>
        public void BuscarRemiteCesion(Boolean _filtro)
        {
            PorRemiteCesion = true;
            RemiteCesion = _filtro;
        }

        /// <summary>
        /// Establece la condición del individuo como perteneciente a un individuo
        /// que está exento de ser remitido como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de estar exento de ser remitido</param>
        public void BuscarExentoRemision(Boolean _filtro)
        {
            PorExentoRemision = true;
            ExentoRemision = _filtro;
        }

        /// <summary>
        /// Se indica sobre el filtrado que estamos interesados en los que no tienen anilla
        /// </summary>
        public void BuscarSinAnillar()
        {
            PorSinAnillar = true;
        }

        /// <summary>
        /// Establece el nombre de destino del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Nombre de destino del individuo</param>
        public void BuscarNombreDestino(String _filtro)
        {
            PorNombreDestino = true;
            NombreDestino = _filtro;
        }

        /// <summary>
        /// Establece el nombre de origen del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Nombre de origen del individuo</param>
        public void BuscarNombreOrigen(String _filtro)
        {
            PorNombreOrigen = true;
            NombreOrigen = _filtro;
        }

        /// <summary>
        /// Establece la situación del individuo respecto al CITES como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Situacion del individuo respecto a CITES</param>
        public void BuscarSituacionCites(int _filtro)
        {
            PorSituacionCites = true;
            SituacionCites = _filtro;
        }

        /// <summary>
        /// Establece la condición de estar o no de baja del individuo como filtro de la búsqueda de datos en el recipiente de datos.
        /// </summary>
        /// <param name="_filtro">Condición de estar de baja del individuo</param>
        public void BuscarPorEstadeBaja(Boolean _filtro)
        {
            PorEstaDeBaja = true;
            EstaDeBaja = _filtro;
        }

        #endregion
    }
}

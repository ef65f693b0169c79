/*
 * Builds the search conditions for listing the individuals of one collection and runs them against
 * the V_Individuos view through Listar_Generico, sorted by FechaNacimiento. The first condition
 * always restricts to the given collection, and each further one is added only when its Por flag
 * on the FiltroIndividuos object is set. The first element of the list and the first element
 * inside each parenthesised group carry a null operator, and every later element carries AND or
 * OR, so the flags can be combined freely. A DatosExcepcion raised while building or running the
 * query is thrown again with the method name put before its message.
 */
using System.Collections.Generic;
using System;
using Selrilia.Clases;
using AD.Clases.Access;
using AD.Clases;
using Selrilia.Clases.Util;
using System.Runtime.CompilerServices;

namespace Selrilia.Datos
{
    public sealed partial class DatosIndividuos : Selrilia.Datos.Comun.DatosComun
    {

        /// <summary>
        /// Returns the individuals of collection _IDColeccion that match every enabled filter in
        /// _filtros. A null _filtros gives every individual of the collection. Flags are checked in
        /// a fixed order, and that order sets the order of the conditions in listaFiltros. Because
        /// every condition after the first is joined with AND, enabling two filters narrows the
        /// result further instead of widening it.
        /// </summary>
        public IndividuoLista Listar(Selrilia.Clases.Filtros.FiltroIndividuos _filtros, int _IDColeccion)
        {
            // Ordered list of conditions handed to Listar_Generico. Each entry pairs a connector
            // string with one element, and grouping is expressed by separate open and close
            // parenthesis elements rather than by nesting.
            var listaFiltros = new List<FiltroQueryBase>();
            try
            {
                // Null connector shared by every element that starts the list or follows an
                // opening parenthesis, and also used on closing parentheses, where no AND or OR
                // belongs.
                string operador = null;
                // The collection filter goes first and unconditionally, so every other condition
                // can safely start with AND and no result can come from another collection.
                listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("IDColeccion", _IDColeccion)));
                if (_filtros != null)
                {
                    // Partial ring search checks both ring columns inside one group, so the OR
                    // stays inside the parentheses. For Anilla "AB12" the pattern is "%AB12%",
                    // which matches AB123 or XAB12 in either Anilla or Anilla2.
                    if (_filtros.PorAnilla)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                        listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("Anilla", " LIKE ", "%" + _filtros.Anilla + "%")));
                        listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("Anilla2", " LIKE ", "%" + _filtros.Anilla + "%")));
                        listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                    }
                    // Exact ring search uses the same two-column OR group as the partial search,
                    // but with an equality element instead of LIKE. If both flags are set, both
                    // groups are added and joined with AND.
                    if (_filtros.PorAnillaExacta)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                        listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("Anilla", _filtros.AnillaExacta)));
                        listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("Anilla2", _filtros.AnillaExacta)));
                        listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                    }
                    // The single-value filters below each add one equality element joined with AND
                    // and take their value straight from the matching property of _filtros.
                    if (_filtros.PorBaja)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDBaja", _filtros.IDBaja)));
                    }
                    if (_filtros.PorGenero)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDGenero", _filtros.IDGenero)));
                    }
                    // Species filter accepts several species ids and ORs them inside one group.
                    // For IDEspecie {3, 7} the group holds IDEspecie 3 with a null connector, then
                    // OR IDEspecie 7. An empty IDEspecie collection adds an opening and a closing
                    // parenthesis with nothing between them.
                    if (_filtros.PorEspecie)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                        string operadorEspecie = null;
                        // operadorEspecie starts null and becomes OR after the first pass, so only
                        // the first id in the group has no connector.
                        foreach (var idEspecie in _filtros.IDEspecie)
                        {
                            listaFiltros.Add(new FiltroQuery(operadorEspecie, new ElementoQuery("IDEspecie", idEspecie)));
                            operadorEspecie = "OR";
                        }
                        listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                    }
                    if (_filtros.PorSubespecie)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDSubespecie", _filtros.IDSubespecie)));
                    }
                    // The four name filters below wrap the text in % on both sides, so any
                    // substring match is accepted. An empty text gives "%%", which matches any
                    // non-null value.
                    if (_filtros.PorNombreComun)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreComun", " LIKE ", "%" + _filtros.NombreComun + "%")));
                    }
                    if (_filtros.PorNombreCientifico)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreCientifico", " LIKE ", "%" + _filtros.NombreCientifico + "%")));
                    }
                    if (_filtros.PorNombreDestino)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreDestino", " LIKE ", "%" + _filtros.NombreDestino + "%")));
                    }
                    if (_filtros.PorNombreOrigen)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("NombreOrigen", " LIKE ", "%" + _filtros.NombreOrigen + "%")));
                    }
                    if (_filtros.PorAnexoUE)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDAnexoUE", _filtros.IDAnexoUE)));
                    }
                    if (_filtros.PorUEProteccion_VIII)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("UEProteccion_VIII", _filtros.UEProteccion_VIII)));
                    }
                    if (_filtros.PorProtegida)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Protegida", _filtros.Protegida)));
                    }
                    if (_filtros.PorApendiceCites)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDApendiceCites", _filtros.IDApendiceCites)));
                    }
                    if (_filtros.PorEstado)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDEstado", _filtros.IDEstado)));
                    }
                    //Fecha Baja
                    if (_filtros.PorFechaBaja)
                    {
                        // Date ranges use three shapes. When both ends are set, one element holds
                        // both values. When only Inicio is set, the element uses >=, and when only
                        // Fin is set, it uses <=. When neither end is set, nothing is added even
                        // though PorFechaBaja is on.
                        if (_filtros.RangoFechasBaja.Inicio != null && _filtros.RangoFechasBaja.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaBaja", _filtros.RangoFechasBaja.Inicio.Value, _filtros.RangoFechasBaja.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasBaja.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaBaja", ">=", _filtros.RangoFechasBaja.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasBaja.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaBaja", "<=", _filtros.RangoFechasBaja.Fin.Value)));
                        }
                    }
                    //Fechas Nacimiento
                    if (_filtros.PorFechaNacimiento)
                    {
                        // Same three-shape range logic as the removal date, applied to
                        // FechaNacimiento. For Inicio only, set to a given date, the element is
                        // FechaNacimiento >= that date.
                        if (_filtros.RangoFechasNacimiento.Inicio != null && _filtros.RangoFechasNacimiento.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaNacimiento", _filtros.RangoFechasNacimiento.Inicio.Value, _filtros.RangoFechasNacimiento.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasNacimiento.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaNacimiento", ">=", _filtros.RangoFechasNacimiento.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasNacimiento.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaNacimiento", "<=", _filtros.RangoFechasNacimiento.Fin.Value)));
                        }
                    }
                    // Mark, identifier and microchip searches below are substring matches that use
                    // the same %text% pattern as the ring search.
                    if (_filtros.PorMarca)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Marca", " LIKE ", "%" + _filtros.Marca + "%")));
                    }
                    if (_filtros.PorIdentificador)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Identificador", " LIKE ", "%" + _filtros.Identificador + "%")));
                    }
                    // ConIdentificador is read through Value, so this filter needs a non-null
                    // ConIdentificador whenever PorConIdentificador is set.
                    if (_filtros.PorConIdentificador)
                    {
                        if (_filtros.ConIdentificador.Value)
                        {
                            // True keeps individuals that have an identifier, by passing the " IS
                            // NOT " operator with a null string.
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Identificador", " IS NOT ", (string)null)));
                        }
                        else
                        {
                            // False uses the two-argument element with a null string, which
                            // selects rows whose Identificador is null, in the same way as the
                            // PorSinAnillar block.
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Identificador", (string)null)));
                        }
                    }
                    if (_filtros.PorMicrochip)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Microchip", " LIKE ", "%" + _filtros.Microchip + "%")));
                    }
                    if (_filtros.PorRecinto)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDRecinto", _filtros.IDRecinto)));
                    }
                    if (_filtros.PorSexo)
                    {
                        // Sexo is cast to Int16 before it is added, so the comparison value is a
                        // 16-bit number rather than the enum or property type of the filter.
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Sexo", (Int16)_filtros.Sexo)));
                    }
                    // Both origin filters map to the IDTipo and IDTipo2 columns, not to columns
                    // named after the origin.
                    if (_filtros.PorProcedencia1)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDTipo", _filtros.IDProcedencia1)));
                    }
                    if (_filtros.PorProcedencia2)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDTipo2", _filtros.IDProcedencia2)));
                    }
                    // Ringing date uses the same range logic against the FechaAnillamiento column.
                    if (_filtros.PorFechaAnillado)
                    {
                        if (_filtros.RangoFechasAnillado.Inicio != null && _filtros.RangoFechasAnillado.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaAnillamiento", _filtros.RangoFechasAnillado.Inicio.Value, _filtros.RangoFechasAnillado.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasAnillado.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaAnillamiento", ">=", _filtros.RangoFechasAnillado.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasAnillado.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaAnillamiento", "<=", _filtros.RangoFechasAnillado.Fin.Value)));
                        }
                    }
                    // Chipping date uses the same range logic against the FechaMicrochip column.
                    if (_filtros.PorFechaChipeado)
                    {
                        if (_filtros.RangoFechasChipeado.Inicio != null && _filtros.RangoFechasChipeado.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMicrochip", _filtros.RangoFechasChipeado.Inicio.Value, _filtros.RangoFechasChipeado.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasChipeado.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMicrochip", ">=", _filtros.RangoFechasChipeado.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasChipeado.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMicrochip", "<=", _filtros.RangoFechasChipeado.Fin.Value)));
                        }
                    }
                    // Marking date uses the same range logic against the FechaMarcado column.
                    if (_filtros.PorFechaMarcado)
                    {
                        if (_filtros.RangoFechasMarcado.Inicio != null && _filtros.RangoFechasMarcado.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMarcado", _filtros.RangoFechasMarcado.Inicio.Value, _filtros.RangoFechasMarcado.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasMarcado.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMarcado", ">=", _filtros.RangoFechasMarcado.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasMarcado.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMarcado", "<=", _filtros.RangoFechasMarcado.Fin.Value)));
                        }
                    }
                    // The birth flag is compared with RemitidoNacimiento using the
                    // RemitidoNacimietno property of the filter object, which is a separate
                    // property from the flag itself.
                    if (_filtros.PorRemitidoNacimiento)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoNacimiento", _filtros.RemitidoNacimietno)));
                    }
                    // Handles the three states of the nullable RemitidoAnillado: true, false and
                    // null.
                    if (_filtros.PorRemitidoAnillado)
                    {
                        if (_filtros.RemitidoAnillado != null)
                        {
                            // True counts an individual as sent when the flag is set or when it
                            // already has an Identificador. Both tests sit inside one
                            // parenthesised OR group, so the group still joins the outer
                            // conditions with AND.
                            if (_filtros.RemitidoAnillado.Value == true)
                            {
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                                listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnillado)));
                                listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("Identificador", " IS NOT ", (string)null)));
                                listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                            }
                            else
                            {
                                // False adds a plain equality on RemitidoAnillado. No
                                // Identificador test is included, so an unsent individual that has
                                // an identifier is still returned.
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnillado)));
                            }
                        }
                        else
                        {
                            // Null passes the null value straight into the equality element, and
                            // how that is handled is left to ElementoQuery.
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnillado)));
                        }
                    }
                    if (_filtros.PorRemitidoAnilladoOAltaExterno)
                    {
                        // A non-null RemitidoAnilladoAltaExterno decides between the widened group
                        // and the plain test. When it is null, the test falls back to the separate
                        // RemitidoAnillado property.
                        if (_filtros.RemitidoAnilladoAltaExterno != null)
                        {
                            // When the value is true, this widens the ringing test with
                            // RemitidoAltaEjemplarExterno inside the same parentheses. When it is
                            // false, only the plain RemitidoAnillado test is used.
                            if (_filtros.RemitidoAnilladoAltaExterno.Value == true)
                            {
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                                listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnilladoAltaExterno)));
                                listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("Identificador", " IS NOT ", (string)null)));
                                // This third alternative widens the group, so an individual also
                                // matches when its external entry was sent, even if its ringing
                                // was not.
                                listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("RemitidoAltaEjemplarExterno", _filtros.RemitidoAnilladoAltaExterno)));
                                listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                            }
                            else
                            {
                                // False compares RemitidoAnillado with the false value from
                                // RemitidoAnilladoAltaExterno.
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnilladoAltaExterno)));
                            }
                        }
                        else
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoAnillado", _filtros.RemitidoAnillado)));
                        }
                    }
                    // The sent-status filters below each add one equality. The chip flag maps to
                    // the RemitidoChip column.
                    if (_filtros.PorRemitidoMarcado)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoMarcado", _filtros.RemitidoMarcado)));
                    }
                    if (_filtros.PorRemitidoChipeado)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoChip", _filtros.RemitidoChipeado)));
                    }
                    if (_filtros.PorRemitidoBaja)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoBaja", _filtros.RemitidoBaja)));
                    }
                    if (_filtros.PorRemitidoCesion)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoCesion", _filtros.RemitidoCesion)));
                    }
                    // The external test depends on whether IDHuevo is present: true keeps rows
                    // without an egg id and false keeps rows with one. When EsExterno is null,
                    // nothing is added even though PorEsExterno is set.
                    if (_filtros.PorEsExterno)
                    {
                        if (_filtros.EsExterno != null)
                        {
                            if (_filtros.EsExterno.Value == true)
                            {
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDHuevo", " IS ", (int?)null)));
                            }
                            else
                            {
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDHuevo", " IS NOT ", (int?)null)));
                            }
                        }
                    }
                    // Compares RemitidoAltaEjemplarExterno with the RemitidoAltoOrigenExterno
                    // property of the filter.
                    if (_filtros.PorRemitidoAltaOrigenExterno)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoAltaEjemplarExterno", _filtros.RemitidoAltoOrigenExterno)));
                    }
                    if (_filtros.PorExentoRemision)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("ExentoRemision", _filtros.ExentoRemision)));
                    }
                    // External entry date uses the same range logic against the FechaEntrada
                    // column.
                    if (_filtros.PorFechaAltaOrigenExterno)
                    {
                        if (_filtros.RangoFechasOrigenExterno.Inicio != null && _filtros.RangoFechasOrigenExterno.Fin != null)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaEntrada", _filtros.RangoFechasOrigenExterno.Inicio.Value, _filtros.RangoFechasOrigenExterno.Fin.Value)));
                        }
                        else
                        {
                            if (_filtros.RangoFechasOrigenExterno.Inicio != null)
                                listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaEntrada", ">=", _filtros.RangoFechasOrigenExterno.Inicio.Value)));
                            else
                                if (_filtros.RangoFechasOrigenExterno.Fin != null)
                                    listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaEntrada", "<=", _filtros.RangoFechasOrigenExterno.Fin.Value)));
                        }
                    }
                    // The Remite filters pair the flag with a check that the related date exists,
                    // so only individuals for which that event really happened are returned.
                    if (_filtros.PorRemiteAnillado)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteAnillado", _filtros.RemiteAnillado)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaAnillamiento", " IS NOT ", (DateTime?)null)));
                    }
                    if (_filtros.PorRemiteBaja)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteBaja", _filtros.RemiteBaja)));
                    }
                    // EstaDeBaja is read through Value, so it must be non-null whenever
                    // PorEstaDeBaja is set.
                    if (_filtros.PorEstaDeBaja)
                    {
                        // An individual counts as not removed when IDBaja is null or less than 1.
                        // For example, IDBaja 0 passes this group, while IDBaja 2 does not.
                        if (_filtros.EstaDeBaja.Value == false)
                        {
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_ABRIR)));
                            listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery("IDBaja", (int?)null)));
                            listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("IDBaja", "<", (Int16)1)));
                            listaFiltros.Add(new FiltroQuery(operador, new ElementoQuery(ElementoQuery.ETipoElemento.PARENTESIS_CERRAR)));
                        }
                        else
                        {
                            // Removed is the reverse of the group above: IDBaja must be present
                            // and greater than 0. Two AND elements are enough here, so no
                            // parentheses are needed.
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDBaja", " IS NOT ", (int?)null)));
                            listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDBaja", " > ", (Int16)0)));
                        }
                    }
                    if (_filtros.PorRemiteChip)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteChip", _filtros.RemiteChip)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMicrochip", " IS NOT ", (DateTime?)null)));
                    }
                    // Marking adds a third condition, RemitidoMarcado equal to false, so only
                    // events not yet sent are returned.
                    if (_filtros.PorRemiteMarcado)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteMarcado", _filtros.RemiteMarcado)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaMarcado", " IS NOT ", (DateTime?)null)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoMarcado", false)));
                    }
                    // Birth needs a birth date and an egg id, which limits this filter to
                    // individuals that hatched from a recorded egg.
                    if (_filtros.PorRemiteNacimiento)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteNacimiento", _filtros.RemiteNacimiento)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaNacimiento", " IS NOT ", (DateTime?)null)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDHuevo", " IS NOT ", (int?)null)));
                    }
                    // External entry is the opposite case: it needs an entry date and no egg id.
                    // The column is spelled IDHUEVO here and matched with a null equality element.
                    if (_filtros.PorRemiteAltaExterno)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteAltaOrigenExterno", _filtros.RemiteAltaExterno)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaEntrada", " IS NOT ", (DateTime?)null)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("IDHUEVO", (int?)null)));
                    }
                    // Cession needs a removal date and RemitidoBaja equal to false.
                    if (_filtros.PorRemiteCesion)
                    {
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemiteCesion", _filtros.RemiteCesion)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("FechaBaja", " IS NOT ", (DateTime?)null)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("RemitidoBaja", false)));

                    }
                    // Unringed means that both the ring and the microchip are null, so an
                    // individual with only a chip is excluded.
                    if (_filtros.PorSinAnillar)
                    {
                        // Typed null string, so the same two-argument constructor is chosen as for
                        // the null Identificador test.
                        string isnull = null;
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Anilla", isnull)));
                        listaFiltros.Add(new FiltroQuery("AND", new ElementoQuery("Microchip", isnull)));
                    }
                }

                // One fixed sort on FechaNacimiento with true as the second argument. No filter
                // changes the order.
                List<OrdenQueryBase> listaOrden = new List<OrdenQueryBase>();
                listaOrden.Add(new OrdenQuery("FechaNacimiento", true));
                // Runs the built filter list and order against the V_Individuos view and returns
                // its IndividuoLista unchanged.
                return Listar_Generico("V_Individuos", listaFiltros, listaOrden);
            }
            catch (Excepciones.DatosExcepcion ex) { throw new Excepciones.DatosExcepcion(System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex); }
        }
    }
}

/*
 * Lists and saves individuals through the shared query-building helpers and the ConnBDD
 * connection. The two listing methods build filter and sort lists and pass them to Listar_Generico
 * over the V_Individuos view. Guardar writes an individual's columns to Individuos, inserting or
 * updating depending on its ID. On insert it then reads back the new ID and links the individual
 * to a collection. It finally rewrites the parent and mother link rows. Failures are rethrown as
 * DatosExcepcion with the method name put before the message.
 */
using System;
using AD.Clases.Access;
using AD.Clases;
using System.Collections.Generic;
using System.Reflection;
using Excepciones;
using Selrilia.Clases;
using Selrilia.Datos.Comun;

namespace Selrilia.Datos
{
    public sealed partial class DatosIndividuos : DatosComun
    {
        /// <summary>
        /// Lists the individuals of one collection that count toward a date range: those not
        /// removed before the start and already present by the end, sorted by FechaNacimiento.
        /// </summary>
        public Clases.IndividuoLista ListarVolumen(DateTime _fechaInicio, DateTime _fechaFin, int _IDColeccion)
        {
            // The filter list is a flat sequence whose parenthesis elements and AND/OR connectors
            // set the grouping, so its order matters.
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
              // The first element has no connector; each later element carries the connector that
              // joins it to what comes before.
              filtros.Add(new FiltroQuery(null, new ElementoQuery("IDColeccion", _IDColeccion)));

              // The outer group opened here is closed only at the last element, so the whole date
              // condition is ANDed with the collection match as one unit.
              filtros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
              // Removal part: FechaBaja is compared with null OR is on or after the start. An
              // individual removed before the start, such as one with FechaBaja 2019-06-30 for a
              // range starting 2020-01-01, fails this group.
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery("FechaBaja", (DateTime?)null)));
              filtros.Add(new FiltroQuery("OR", new ElementoQuery("FechaBaja", ">=", _fechaInicio)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));

              // Presence part, with two alternatives: with no FechaEntrada, FechaNacimiento must
              // be on or before the end; otherwise FechaEntrada itself must be on or before the
              // end.
              filtros.Add(new FiltroQuery("AND", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery("FechaEntrada", (DateTime?)null)));
              filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaNacimiento", "<=", _fechaFin)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));

              // Second alternative, joined by OR. An individual born in 2015 but entered
              // 2021-03-01 is excluded for a range ending 2020-12-31, because only its entry date
              // is checked here.
              filtros.Add(new FiltroQuery("OR", new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery("FechaEntrada", "<>", (DateTime?)null)));
              filtros.Add(new FiltroQuery("AND", new ElementoQuery("FechaEntrada", "<=", _fechaFin)));
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));
              // Closes the presence group opened before the FechaEntrada alternatives.
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));

              // Closes the outer group. Every opening element above has a matching close, and
              // removing one would unbalance the expression.
              filtros.Add(new FiltroQuery(null, new ElementoQuery(ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR)));

              List<OrdenQueryBase> orden = new List<OrdenQueryBase>();
              orden.Add(new OrdenQuery("FechaNacimiento", true));

              return Listar_Generico("V_Individuos", filtros, orden);
            }
            catch (DatosExcepcion error)
            {
                // Only DatosExcepcion is caught; it is wrapped again with this method's name
                // prefixed, so nested calls build a chain of method names in the message.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + error.Message, error);
            }
        }

        /// <summary>
        /// Lists individuals whose IDMadreInterno column equals the given ID, ordered by
        /// FechaNacimiento. It reads only that column, not the IndividuosMadres link rows written
        /// by Guardar.
        /// </summary>
        public Clases.IndividuoLista Listar(int _IDMadreInterna)
        {
            try
            {
                List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
                filtros.Add(new FiltroQuery(null, new ElementoQuery("IDMadreInterno", _IDMadreInterna)));

                List<OrdenQueryBase> orden = new List<OrdenQueryBase>();
                orden.Add(new OrdenQuery("FechaNacimiento", true));

                return Listar_Generico("V_Individuos", filtros, orden);
            }
            catch (DatosExcepcion error)
            {
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + error.Message, error);
            }
        }

        /// <summary>
        /// Saves one individual and its parent links. An ID of zero or less means a new row;
        /// otherwise the existing row with that ID is updated. _IDColeccion is used only when
        /// inserting.
        /// </summary>
        public void Guardar(Clases.Individuo _datos, int _IDColeccion)
        {
            List<ElementoQueryBase> elementos = new List<ElementoQueryBase>();
            List<FiltroQueryBase> filtros = new List<FiltroQueryBase>();
            try
            {
                elementos = new List<ElementoQueryBase>();
                elementos.Add(new ElementoQuery("IDHuevo", _datos.IDHuevo));
                // DatosEspecie, DatosRecinto, DatosProcedencia1 and DatosEstado are dereferenced
                // without a null check, so a null in any of them throws before anything is
                // written.
                elementos.Add(new ElementoQuery("IDEspecie", _datos.DatosEspecie.ID));
                // Optional references write their ID when present and a null int when absent. The
                // same column list then serves both insert and update.
                if (_datos.DatosSubespecie != null) elementos.Add(new ElementoQuery("IDSubespecie", _datos.DatosSubespecie.ID));
                else elementos.Add(new ElementoQuery("IDSubespecie", (int?)null));
                elementos.Add(new ElementoQuery("IDRecinto", _datos.DatosRecinto.ID));
                elementos.Add(new ElementoQuery("IDTipo", _datos.DatosProcedencia1.ID));
                if (_datos.DatosProcedencia2 != null) elementos.Add(new ElementoQuery("IDTipo2", _datos.DatosProcedencia2.ID));
                else elementos.Add(new ElementoQuery("IDTipo2", (int?)null));
                // Enum-like values are cast to short before being stored.
                elementos.Add(new ElementoQuery("TipoEspecimen", (short)_datos.TipoEspecimen));
                elementos.Add(new ElementoQuery("FechaNacimiento", _datos.FechaNacimiento));
                elementos.Add(new ElementoQuery("PadreExterno", _datos.PadreExterno));
                elementos.Add(new ElementoQuery("MadreExterno", _datos.MadreExterno));
                elementos.Add(new ElementoQuery("IDMadreInterno", _datos.IDMadreInterno));
                elementos.Add(new ElementoQuery("IDPadreInterno", _datos.IDPadreInterno));
                elementos.Add(new ElementoQuery("Sexo", (short)_datos.Sexo));
                elementos.Add(new ElementoQuery("Anilla", _datos.Anilla));
                elementos.Add(new ElementoQuery("Anilla2", _datos.Anilla2));
                elementos.Add(new ElementoQuery("FechaAnillamiento", _datos.FechaAnillamiento));
                elementos.Add(new ElementoQuery("FechaAnillamiento2", _datos.FechaAnillamiento2));
                elementos.Add(new ElementoQuery("Microchip", _datos.Microchip));
                elementos.Add(new ElementoQuery("FechaMicrochip", _datos.FechaMicrochip));
                elementos.Add(new ElementoQuery("Marca", _datos.Marca));
                elementos.Add(new ElementoQuery("FechaMarcado", _datos.FechaMarcado));
                elementos.Add(new ElementoQuery("Identificador", _datos.Identificador));
                elementos.Add(new ElementoQuery("Cites", _datos.Cites));
                if (_datos.DatosPaisCITES != null) elementos.Add(new ElementoQuery("IDPaisCITES", _datos.DatosPaisCITES.ID));
                else elementos.Add(new ElementoQuery("IDPaisCITES", (int?)null));
                elementos.Add(new ElementoQuery("MarcaVisible", _datos.MarcaVisible));
                elementos.Add(new ElementoQuery("IDEstado", _datos.DatosEstado.ID));
                if (_datos.DatosBaja != null) elementos.Add(new ElementoQuery("IDBaja", _datos.DatosBaja.ID));
                else elementos.Add(new ElementoQuery("IDBaja", (int?)null));
                elementos.Add(new ElementoQuery("FechaBaja", _datos.FechaBaja));
                elementos.Add(new ElementoQuery("MotivoBaja", _datos.MotivoBaja));
                elementos.Add(new ElementoQuery("RemitidoPuesta", _datos.RemitidoPuesta));
                elementos.Add(new ElementoQuery("FechaRemitidoPuesta", _datos.FechaRemitidoPuesta));
                elementos.Add(new ElementoQuery("RemitidoNacimiento", _datos.RemitidoNacimiento));
                elementos.Add(new ElementoQuery("FechaRemitidoNacimiento", _datos.FechaRemitidoNacimiento));
                elementos.Add(new ElementoQuery("RemitidoCesion", _datos.RemitidoCesion));
                elementos.Add(new ElementoQuery("FechaRemitidoCesion", _datos.FechaRemitidoCesion));
                elementos.Add(new ElementoQuery("RemitidoAnillado", _datos.RemitidoAnillado));
                elementos.Add(new ElementoQuery("FechaRemitidoAnillado", _datos.FechaRemitidoAnillado));
                elementos.Add(new ElementoQuery("RemitidoMarcado", _datos.RemitidoMarcado));
                elementos.Add(new ElementoQuery("FechaRemitidoMarcado", _datos.FechaRemitidoMarcado));
                elementos.Add(new ElementoQuery("RemitidoChip", _datos.RemitidoChip));
                elementos.Add(new ElementoQuery("FechaRemitidoChip", _datos.FechaRemitidoChip));
                elementos.Add(new ElementoQuery("RemitidoBaja", _datos.RemitidoBaja));
                elementos.Add(new ElementoQuery("FechaRemitidoBaja", _datos.FechaRemitidoBaja));
                // The column name differs from the property it takes its value from.
                elementos.Add(new ElementoQuery("RemitidoAltaEjemplarExterno", _datos.RemitidoAltaExterno));
                elementos.Add(new ElementoQuery("FechaRemitidoAltaExterno", _datos.FechaRemitidoAltaExterno));
                elementos.Add(new ElementoQuery("ExentoRemision", _datos.ExentoRemision));
                elementos.Add(new ElementoQuery("Emparejado", _datos.Emparejado));
                if (_datos.DatosSituacionCITES != null) elementos.Add(new ElementoQuery("IDSituacionCITES", _datos.DatosSituacionCITES.ID));
                else elementos.Add(new ElementoQuery("IDSituacionCITES", (int?)null));
                elementos.Add(new ElementoQuery("FechaSituacionCITES", _datos.FechaSituacionCITES));
                elementos.Add(new ElementoQuery("MotivoSituacionCITES", _datos.MotivoSituacionCITES));
                bool insert;
                // Zero or negative IDs take the insert branch. The ID is then replaced with the
                // value read back, so the caller's object carries the stored ID afterwards.
                if (_datos.ID <= 0)
                {
                    insert = true;
                    ConnBDD.Insert("Individuos", elementos);

                    elementos = new List<ElementoQueryBase>();
                    // Reads the largest ID in Individuos and takes it as the ID of the row just
                    // inserted.
                    elementos.Add(new ElementoQuery("MAX(ID)"));
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Individuos", elementos, null));
                }
                else
                {
                    insert = false;
                    filtros = new List<FiltroQueryBase>();
                    // The update is limited to the row whose ID matches, and it rewrites every
                    // column in the list.
                    filtros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
                    ConnBDD.Update("Individuos", elementos, filtros);
                }

                // Only a new individual is linked to the collection; an update never changes or
                // adds collection membership.
                if (insert)
                {
                    elementos = new List<ElementoQueryBase>();
                    elementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
                    elementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
                    ConnBDD.Insert("ColeccionesIndividuos", elementos);
                }

                // On update the existing mother and parent links are deleted first, so the lists
                // below replace them rather than adding to them. A new individual has no links to
                // delete.
                if (!insert)
                {
                    filtros = new List<FiltroQueryBase>();
                    filtros.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _datos.ID)));
                    // The same filter on IDIndividuo serves both deletes.
                    ConnBDD.Delete("IndividuosMadres", filtros);
                    ConnBDD.Delete("IndividuosPadres", filtros);
                }

                // A null list inserts nothing. On update this leaves the individual with no links
                // of that kind, since they were just deleted.
                if (_datos.ListaPadres != null)
                {
                    // One IndividuosPadres row is inserted for each item; a duplicate item gives a
                    // duplicate insert.
                    foreach (Item padre in _datos.ListaPadres)
                    {
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
                        elementos.Add(new ElementoQuery("IDPadre", padre.ID));
                        ConnBDD.Insert("IndividuosPadres", elementos);
                    }
                }
                if (_datos.ListaMadres != null)
                {
                    // Mothers are written after parents, and each item's ID becomes one
                    // IndividuosMadres row.
                    foreach (Item madre in _datos.ListaMadres)
                    {
                        elementos = new List<ElementoQueryBase>();
                        elementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
                        elementos.Add(new ElementoQuery("IDMadre", madre.ID));
                        ConnBDD.Insert("IndividuosMadres", elementos);
                    }
                }
            }
            catch (BDExcepcion error)
            {
                // Database errors are wrapped with the method name so callers handle a single
                // exception type.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + error.Message, error);
            }
            catch (ArgumentOutOfRangeException error)
            {
                // Range and cast errors raised while building or reading values are wrapped the
                // same way. Other exceptions, such as a null reference, pass out unwrapped.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + error.Message, error);
            }
            catch (InvalidCastException error)
            {
                // An InvalidCastException can come from converting the value read back for the new
                // ID; it is wrapped the same way.
                throw new DatosExcepcion(MethodInfo.GetCurrentMethod().Name + ":" + error.Message, error);
            }
        }

    }
}

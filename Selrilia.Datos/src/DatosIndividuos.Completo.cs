/*
 * Saves and loads one individual with all its related records, sending every read and write
 * through ConnBDD as lists of column/value elements and filters. GuardarCompleto first reads the
 * stored version through ObtenerCompleto. It then builds one element list from the
 * IndividuoCompleto, inserts or updates the Individuos row, and rebuilds the parent links.
 * Destination, origin, pairings, quarantines, diseases and documents are handed to helper methods.
 * ObtenerCompleto and ObtenerPorIdHuevo read the first matching row of V_Individuos, convert it
 * and attach the related lists. Pairing rows can hold an individual on either side, so both
 * deletions match both column orders.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Collections.Generic;
using Selrilia.Datos.Comun;
using Selrilia.Clases;
using Excepciones;
using AD.Clases.Access;
using AD.Clases;
using System.Data.OleDb;

namespace Selrilia.Datos
{
    public sealed partial class DatosIndividuos : DatosComun
    {
		#region Métodos públicos

		/// <summary>
		/// Guardar un individuo.
		/// </summary>
		/// <param name="_datos"></param>
		public void GuardarCompleto(IndividuoCompleto _datos, Int32 _IDColeccion)
		{
			// This list is replaced at the start of the try block and again before each later
			// statement, so no statement reuses another's columns.
			List<ElementoQueryBase> listaElementos = new List<ElementoQueryBase>();
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
			IndividuoCompleto datosOriginales;
            Boolean esNuevo;

			// An existing record (ID > 0) is read back before any write, so the destination and
			// origin branches further down can tell whether something the caller cleared was
			// stored before. A new record compares against a freshly built IndividuoCompleto
			// instead.
			if (_datos.ID > 0)
			{
				datosOriginales = ObtenerCompleto(_datos.ID); 
			}
			else
			{
				datosOriginales = new IndividuoCompleto();
			}

			try
			{
				listaElementos = new List<ElementoQueryBase>();

				// The linked egg object's ID wins; the scalar IDHuevo is used only when that
				// object has no positive ID. When DatosHuevo is null no egg column is sent at all,
				// so an update leaves the stored egg value as it was.
				if (_datos.DatosHuevo != null)
				{
					if (_datos.DatosHuevo.ID > 0)
					{
						listaElementos.Add(new ElementoQuery("IdHuevo", _datos.DatosHuevo.ID));
					}
					else
					{
						if (_datos.IDHuevo > 0)
						{
							listaElementos.Add(new ElementoQuery("IDHuevo", _datos.IDHuevo));
						}
					}
				}

				// DatosEspecie, DatosRecinto, DatosProcedencia1 and DatosEstado are read without
				// null checks and must be set. A null here raises NullReferenceException, which
				// none of the catch blocks below wraps.
				listaElementos.Add(new ElementoQuery("IDEspecie", _datos.DatosEspecie.ID));

				if (_datos.DatosSubespecie != null)
				{					
					listaElementos.Add(new ElementoQuery("IDSubespecie", _datos.DatosSubespecie.ID));
				}
				else
				{
					// A missing optional lookup is still written as a typed null, so an update
					// clears the column instead of keeping the old value. The cast gives the null
					// a type for the constructor.
					listaElementos.Add(new ElementoQuery("IDSubespecie", (Int32?)null));
				}
				
				listaElementos.Add(new ElementoQuery("IDRecinto", _datos.DatosRecinto.ID));
				listaElementos.Add(new ElementoQuery("IDTipo", _datos.DatosProcedencia1.ID));

				if (_datos.DatosProcedencia2 != null)
				{
					listaElementos.Add(new ElementoQuery("IDTipo2", _datos.DatosProcedencia2.ID));
				}
				else
				{
					listaElementos.Add(new ElementoQuery("IDTipo2", (Int32?)null));
				}

				// Enum values go through byte to Int16. For example, a value of 3 becomes byte 3
				// and then Int16 3.
				listaElementos.Add(new ElementoQuery("TipoEspecimen", (Int16)(byte)_datos.TipoEspecimen));
				listaElementos.Add(new ElementoQuery("FechaNacimiento", _datos.FechaNacimiento));
				listaElementos.Add(new ElementoQuery("PadreExterno", _datos.PadreExterno));
				listaElementos.Add(new ElementoQuery("MadreExterno", _datos.MadreExterno));
				listaElementos.Add(new ElementoQuery("IDMadreInterno", _datos.IDMadreInterno));
				listaElementos.Add(new ElementoQuery("IDPadreInterno", _datos.IDPadreInterno));
				listaElementos.Add(new ElementoQuery("Sexo", (Int16)(Byte)_datos.Sexo));
				listaElementos.Add(new ElementoQuery("Anilla", _datos.Anilla));
				listaElementos.Add(new ElementoQuery("Anilla2", _datos.Anilla2));
				listaElementos.Add(new ElementoQuery("FechaAnillamiento", _datos.FechaAnillamiento));
				listaElementos.Add(new ElementoQuery("FechaAnillamiento2", _datos.FechaAnillamiento2));
				listaElementos.Add(new ElementoQuery("Microchip", _datos.Microchip));
				listaElementos.Add(new ElementoQuery("FechaMicrochip", _datos.FechaMicrochip));
				listaElementos.Add(new ElementoQuery("Marca", _datos.Marca));
				listaElementos.Add(new ElementoQuery("FechaMarcado", _datos.FechaMarcado));
				listaElementos.Add(new ElementoQuery("Identificador", _datos.Identificador));
				listaElementos.Add(new ElementoQuery("Cites", _datos.Cites));

				if (_datos.DatosPaisCITES != null)
				{
					listaElementos.Add(new ElementoQuery("IDPaisCITES", _datos.DatosPaisCITES.ID));
				}
				else
				{
					listaElementos.Add(new ElementoQuery("IDPaisCITES", (Int32?)null));
				}

				listaElementos.Add(new ElementoQuery("MarcaVisible", _datos.MarcaVisible));
				listaElementos.Add(new ElementoQuery("IDEstado", _datos.DatosEstado.ID));

				if (_datos.DatosBaja != null)
				{
					listaElementos.Add(new ElementoQuery("IDBaja", _datos.DatosBaja.ID));
				}
				else
				{
					listaElementos.Add(new ElementoQuery("IDBaja", (Int32?)null));
				}

				listaElementos.Add(new ElementoQuery("FechaBaja", _datos.FechaBaja));
				listaElementos.Add(new ElementoQuery("MotivoBaja", _datos.MotivoBaja));
				
				//Datos para la remisión
				listaElementos.Add(new ElementoQuery("RemitidoPuesta", _datos.RemitidoPuesta));
				listaElementos.Add(new ElementoQuery("FechaRemitidoPuesta", _datos.FechaRemitidoPuesta));
				listaElementos.Add(new ElementoQuery("RemitidoNacimiento", _datos.RemitidoNacimiento));
				listaElementos.Add(new ElementoQuery("FechaRemitidoNacimiento", _datos.FechaRemitidoNacimiento));
				listaElementos.Add(new ElementoQuery("RemitidoCesion", _datos.RemitidoCesion));
				listaElementos.Add(new ElementoQuery("FechaRemitidoCesion", _datos.FechaRemitidoCesion));
				listaElementos.Add(new ElementoQuery("RemitidoAnillado", _datos.RemitidoAnillado));
				listaElementos.Add(new ElementoQuery("FechaRemitidoAnillado", _datos.FechaRemitidoAnillado));
				listaElementos.Add(new ElementoQuery("RemitidoMarcado", _datos.RemitidoMarcado));
				listaElementos.Add(new ElementoQuery("FechaRemitidoMarcado", _datos.FechaRemitidoMarcado));
				listaElementos.Add(new ElementoQuery("RemitidoChip", _datos.RemitidoChip));
				listaElementos.Add(new ElementoQuery("FechaRemitidoChip", _datos.FechaRemitidoChip));
				listaElementos.Add(new ElementoQuery("RemitidoBaja", _datos.RemitidoBaja));
				listaElementos.Add(new ElementoQuery("FechaRemitidoBaja", _datos.FechaRemitidoBaja));
				listaElementos.Add(new ElementoQuery("RemitidoAltaEjemplarExterno", _datos.RemitidoAltaExterno));
				listaElementos.Add(new ElementoQuery("FechaRemitidoAltaExterno", _datos.FechaRemitidoAltaExterno));
				listaElementos.Add(new ElementoQuery("ExentoRemision", _datos.ExentoRemision));


				listaElementos.Add(new ElementoQuery("Emparejado", _datos.Emparejado));
				
				if (_datos.DatosSituacionCITES != null)
				{
					listaElementos.Add(new ElementoQuery("IDSituacionCITES", _datos.DatosSituacionCITES.ID));
				}
				else
				{
					listaElementos.Add(new ElementoQuery("IDSituacionCITES", (Int32?)null));
				}
				listaElementos.Add(new ElementoQuery("FechaSituacionCITES", _datos.FechaSituacionCITES));
				listaElementos.Add(new ElementoQuery("MotivoSituacionCITES", _datos.MotivoSituacionCITES));

				// An ID of zero or less marks a new row. After the insert, the new key is taken as
				// the highest ID in Individuos, so nothing else may insert into that table between
				// the two calls.
				if (_datos.ID <= 0)
				{
                    esNuevo = true;
					ConnBDD.Insert("Individuos", listaElementos);

					listaElementos = new List<ElementoQueryBase>();
					listaElementos.Add(new ElementoQuery("MAX(ID)"));
                    // The key is written back into _datos so the child rows below, and the caller,
                    // use the real ID.
                    _datos.ID = Convert.ToInt32(ConnBDD.SelectCampo("Individuos", listaElementos, null));
				}
				else
				{
                    esNuevo = false;
					listaFiltros = new List<FiltroQueryBase>();
					listaFiltros.Add(new FiltroQuery("", new ElementoQuery("ID", _datos.ID)));
					ConnBDD.Update("Individuos", listaElementos, listaFiltros);
				}

				// Only a new individual is linked to a collection. On update _IDColeccion is
				// ignored and the existing membership stays as it is.
				if (esNuevo)
				{
					listaElementos = new List<ElementoQueryBase>();
					listaElementos.Add(new ElementoQuery("IDColeccion", _IDColeccion));
					listaElementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
					ConnBDD.Insert("ColeccionesIndividuos", listaElementos);
				}

                // On update, all mother and father links are deleted and then rebuilt from the
                // current lists. One filter list on IDIndividuo serves both tables. A new
                // individual has no links yet, so nothing is deleted.
                if (!esNuevo)
                {
					listaFiltros = new List<FiltroQueryBase>();
					listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _datos.ID)));
                    ConnBDD.Delete("IndividuosMadres", listaFiltros);
                    ConnBDD.Delete("IndividuosPadres", listaFiltros);
                }

                // One IndividuosPadres row is inserted per Item, so repeated items give repeated
                // rows. A null or empty list leaves the individual with no stored fathers.
                if (_datos.ListaPadres != null && _datos.ListaPadres.Count > 0)
				{
					foreach (Item i in _datos.ListaPadres)
					{
						listaElementos = new List<ElementoQueryBase>();
						listaElementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
						listaElementos.Add(new ElementoQuery("IDPadre", i.ID));
						ConnBDD.Insert("IndividuosPadres", listaElementos);
					}
				}

                // Mothers are handled the same way as fathers, into IndividuosMadres.
                if (_datos.ListaMadres != null && _datos.ListaMadres.Count > 0)
				{
					foreach (Item i in _datos.ListaMadres)
					{
						listaElementos = new List<ElementoQueryBase>();
						listaElementos.Add(new ElementoQuery("IDIndividuo", _datos.ID));
						listaElementos.Add(new ElementoQuery("IDMadre", i.ID));
						ConnBDD.Insert("IndividuosMadres", listaElementos);
					}
				}

				//Destino
				if (_datos.DatosDestino != null)
				{
					// A present destination is saved whether or not it existed before.
					GuardarDestino(_datos.ID, _datos.DatosDestino);
				}
				else if (datosOriginales.DatosDestino != null && datosOriginales.DatosDestino.ID > 0)
				{
					// A destination only counts as cleared when the caller passed none and the
					// stored version had one with a positive ID. That stored ID is the one
					// removed.
					EliminarDestino(datosOriginales.DatosDestino.ID);
				}

				//Origen
				if (_datos.DatosOrigen != null)
				{
					// Origin follows the same rule as destination: save when present, remove the
					// stored one when the caller cleared it.
					GuardarOrigen(_datos.ID, _datos.DatosOrigen);
				}
				else if (datosOriginales.DatosOrigen != null && datosOriginales.DatosOrigen.ID > 0)
				{
					EliminarOrigen(datosOriginales.DatosOrigen.ID);
				}

				//Emparejamientos
				GuardarEmparejamientos(_datos.ID, _datos.ListaEmparejamientos);

				//Cuarentenas
				GuardarCuarentenas(_datos.ID, _datos.ListaCuarentenas);

				//Enfermedades
				GuardarEnfermedades(_datos.ID, _datos.ListaEnfermedades);

				//Documentos
				GuardarDocumentos(_datos.ID, _datos.ListaDocumentos);
			}
			catch (BDExcepcion ex)
			{
				// Database, range and cast errors are rewrapped with the method name in front of
				// the message, for example "GuardarCompleto:" followed by the inner text. Other
				// exception types pass through unchanged.
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
			catch (ArgumentOutOfRangeException ex)
			{
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
			catch (InvalidCastException ex)
			{
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Ver detalle de un individuo
		/// </summary>
		/// <param name="_ID"></param>
		/// <returns></returns>
		public Individuo Obtener(Int32 _ID)
		{
			// Returns the first V_Individuos row whose ID matches, as a plain Individuo with no
			// related lists. It returns null when nothing matches.
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
			IndividuoLista listaIndividuos;
			Individuo datos = null;
            // This null string is the connector for the first (and only) filter. GuardarCompleto
            // uses "" in the same position.
            String cualquier = null;

            try
            {
				listaFiltros.Add(new FiltroQuery(cualquier, new ElementoQuery("ID", _ID)));
				listaIndividuos = Listar_Generico("V_Individuos", listaFiltros, null);

				if (listaIndividuos != null && listaIndividuos.Count > 0)
				{
					datos = listaIndividuos[0];
				}

				return datos;
			}

            catch (DatosExcepcion ex)
            {
                // Only DatosExcepcion is caught here. It is rethrown with this method's name added
                // in front of the inner message.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
		}

		/// <summary>
		/// Works like ObtenerCompleto but filters on IDHuevo. If several individuals share one egg,
		/// only the first returned row is used.
		/// </summary>
		public IndividuoCompleto ObtenerPorIdHuevo(Int32 _ID)
		{
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
			IndividuoLista listaIndividuos;
			IndividuoCompleto datos = null;
			String cualquier = null;

			try
			{
				listaFiltros.Add(new FiltroQuery(cualquier, new ElementoQuery("IDHuevo", _ID)));
				listaIndividuos = Listar_Generico("V_Individuos", listaFiltros, null);

				if (listaIndividuos != null && listaIndividuos.Count > 0)
				{
					// Convertir turns the row from the generic listing into the fuller
					// IndividuoCompleto type before the related data is added.
					datos = IndividuoCompleto.Convertir(listaIndividuos[0]);
				}


				if (datos != null)
				{
					// Related data is fetched only when a row was found, each list in its own
					// query keyed on the individual's ID, not the egg ID. Estados and Seguimientos
					// are loaded here but GuardarCompleto never writes them.
					datos.DatosDestino = ObtenerDestino(datos.ID);
					datos.DatosOrigen = ObtenerOrigen(datos.ID);
					datos.ListaEmparejamientos = ListarEmparejamientos(datos.ID);
					datos.ListaCuarentenas = ListarCuarentenas(datos.ID);
					datos.ListaEstados = ListarEstados(datos.ID);
					datos.ListaEnfermedades = ListarEnfermedades(datos.ID);
					datos.ListaSeguimientos = ListarSeguimientos(datos.ID);
					datos.ListaDocumentos = ListarDocumentos(datos.ID);
				}


				return datos;
			}

			catch (DatosExcepcion ex)
			{
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Ver detalle de un individuo
		/// </summary>
		/// <param name="_ID"></param>
		/// <returns></returns>
		public IndividuoCompleto ObtenerCompleto(Int32 _ID)
		{
			// GuardarCompleto calls this before saving an existing record. It returns null when no
			// row has that ID.
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();
			IndividuoLista listaIndividuos;
			IndividuoCompleto datos = null;
            String cualquier = null;

            try
            {
				listaFiltros.Add(new FiltroQuery(cualquier, new ElementoQuery("ID", _ID)));
				listaIndividuos = Listar_Generico("V_Individuos", listaFiltros, null);

				if (listaIndividuos != null && listaIndividuos.Count > 0)
				{
					datos = IndividuoCompleto.Convertir(listaIndividuos[0]);
				}


				if (datos != null)
				{
					datos.DatosDestino = ObtenerDestino(datos.ID);
					datos.DatosOrigen = ObtenerOrigen(datos.ID);
					datos.ListaEmparejamientos = ListarEmparejamientos(datos.ID);
					datos.ListaCuarentenas = ListarCuarentenas(datos.ID);
					datos.ListaEstados = ListarEstados(datos.ID);
					datos.ListaEnfermedades = ListarEnfermedades(datos.ID);
					datos.ListaSeguimientos = ListarSeguimientos(datos.ID);
					datos.ListaDocumentos = ListarDocumentos(datos.ID);
				}


				return datos;
			}

            catch (DatosExcepcion ex)
            {
                // The rethrown exception keeps the original as its inner exception, so the first
                // failure stays traceable.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
		}

		/// <summary>
		/// Elimina un emparejamiento a un individuo.
		/// </summary>
		/// <param name="_IDIndividuo"></param>
		/// <param name="_IDEmparejamiento"></param>
		public void EliminarEmparejamiento(Int32 _IDIndividuo, Int32 _IDEmparejamiento)
		{
			// A pairing can be stored with either individual in either column, so both orders are
			// deleted. For individual 5 and partner 9, the first delete matches (5, 9) and the
			// second matches (9, 5).
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();

			try
			{
				listaFiltros = new List<FiltroQueryBase>();
				listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDIndividuo", _IDIndividuo)));
				// "and" joins the second condition to the first, so only the row pairing exactly
				// these two is removed.
				listaFiltros.Add(new FiltroQuery("and", new ElementoQuery("IDEmparejamiento", _IDEmparejamiento)));
				ConnBDD.Delete("Emparejamientos", listaFiltros);

				listaFiltros = new List<FiltroQueryBase>();
				// The columns are swapped here on purpose to catch the reverse-direction row.
				listaFiltros.Add(new FiltroQuery("", new ElementoQuery("IDEmparejamiento", _IDIndividuo)));
				listaFiltros.Add(new FiltroQuery("and", new ElementoQuery("IDIndividuo", _IDEmparejamiento)));
				ConnBDD.Delete("Emparejamientos", listaFiltros);
			}
			catch (BDExcepcion ex)
			{
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
			catch (Exception ex)
			{
				// Any other exception is wrapped the same way, so callers only see DatosExcepcion
				// from this method.
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
		}

		#endregion

        #region Métodos privados

		/// <summary>
		/// Elimina los emparejamientos de un individuo.
		/// </summary>
		/// <param name="_IDIndividuo"></param>
		private void EliminarEmparejamientos(Int32 _IDIndividuo)
		{
			// Removes every pairing that involves this individual on either side. For ID 5, the OR
			// filter matches (5, 9), (9, 5) and any other row containing 5.
			List<FiltroQueryBase> listaFiltros = new List<FiltroQueryBase>();

			try
			{
				listaFiltros = new List<FiltroQueryBase>();
				// The first filter has a null connector. The OR on the next filter widens the
				// match, unlike the AND used for a single pairing.
				listaFiltros.Add(new FiltroQuery(null, new ElementoQuery("IDIndividuo", _IDIndividuo)));
				listaFiltros.Add(new FiltroQuery("OR", new ElementoQuery("IDEmparejamiento", _IDIndividuo)));
				ConnBDD.Delete("Emparejamientos", listaFiltros);
			}
			catch (BDExcepcion ex)
			{
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
			catch (Exception ex)
			{
				// Any failure, database or otherwise, is wrapped in DatosExcepcion with this
				// method's name in front.
				throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
			}
		}

        #endregion
	}
}

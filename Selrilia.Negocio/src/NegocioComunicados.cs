/*
 * Passes deletes, listings and saves of Comunicado records to DatosComunicado, opening a new
 * DatosComunicado in a using block for each call so it is disposed before the method returns. Only
 * DatosExcepcion is caught; it is rethrown as NegocioExcepcion, whose message is the method's
 * name, a colon and the original message, with the original kept as inner exception. Instances
 * hold no state, so calls need no set order.
 */
namespace Selrilia.Negocio
{
    using Selrilia.Clases;
    using Selrilia.Clases.Comunicacion;
    using Selrilia.Clases.Filtros;
    using Selrilia.Datos;
    using Excepciones;
    using System;
    using System.Reflection;

    public class NegocioComunicados : IDisposable
    {
        /// <summary>
        /// The body is empty, so disposing this class releases nothing; each method releases its
        /// own data object.
        /// </summary>
        public void Dispose()
        {
        }

        public EResultados Eliminar(int _ID)
        {
            try
            {
                using (DatosComunicado com = new DatosComunicado())
                {
                    com.Eliminar(_ID);
                    // A DatosExcepcion from Eliminar skips this return and reaches the catch.
                    return EResultados.ClaseCorrecta;
                }
            }
            catch (DatosExcepcion ex)
            {
                // A failure here yields a message of "Eliminar:" followed by the data layer's
                // message.
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        public ComunicadosLista Listar(FiltroComunicado _filtros, int _IDColeccion)
        {
            try
            {
                using (DatosComunicado com = new DatosComunicado())
                {
                    return com.Listar(_filtros, _IDColeccion);
                }
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        public EResultados Nueva(Comunicado _datos, int _IDColeccion)
        {
            try
            {
                using (DatosComunicado com = new DatosComunicado())
                {
                    // Nueva and Editar make the same Guardar call with the same arguments.
                    com.Guardar(_datos, _IDColeccion);
                    return EResultados.ClaseCorrecta;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }

        public EResultados Editar(Comunicado _datos, int _IDColeccion)
        {
            try
            {
                using (DatosComunicado com = new DatosComunicado())
                {
                    com.Guardar(_datos, _IDColeccion);
                    return EResultados.ClaseCorrecta;
                }
            }
            catch (DatosExcepcion ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + ex.Message, ex);
            }
        }
    }
}

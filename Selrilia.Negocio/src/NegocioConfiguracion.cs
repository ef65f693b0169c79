using System;
using System.Reflection;
using Selrilia.Clases.Comunicacion;
using Selrilia.Datos;
using Excepciones;

namespace Selrilia.Negocio
{

    /// <summary>
    ///     Negocio de configuración de la aplicación
    /// </summary>
    public class NegocioConfiguracion : IDisposable
    {
        /// <summary>
        ///     Destructor
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        ///     Guardar la configuración de la aplicación
        /// </summary>
        /// <param name="_Dias">Número de días que se realizará la copia de seguridad de la base de datos</param>
        /// <returns>Devuelve el resultado de la operación</returns>
        public EResultados Guardar(int? _Dias)
        {
            // Unlike the other Negocio classes, failures here are rethrown as DatosExcepcion
            // rather than NegocioExcepcion, with the method name prefixed to the message.
            try
            {
                using (DatosCofiguracion _datos = new DatosCofiguracion())
                {
                    // _Dias is forwarded as is, null included. This layer checks no range.
                    _datos.GuardarDias(_Dias);

                    return EResultados.OK;
                }
            }
            catch (BDExcepcion Ex)
            {
                // The BDExcepcion clause must stay before the Exception clause, because C# rejects
                // a catch that follows one already covering its type. Both clauses wrap the same
                // way, so every exception, DatosExcepcion included, is wrapped once more.
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Guardar la fecha de copia de seguridad de la base de datos
        /// </summary>
        /// <returns>Devuelve el resultado de la operación</returns>
        public EResultados GuardarFechaCopia()
        {
            try
            {
                using (DatosCofiguracion _datos = new DatosCofiguracion())
                {
                    // No date is passed; the data layer decides which one it stores.
                    _datos.GuardarFechaCopia();

                    return EResultados.OK;
                }
            }
            catch (BDExcepcion Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Comprobar si mostrar el recordatorio de copia de seguridad de la base de datos
        /// </summary>
        /// <returns>Devuelve true si debe informar del recordatorio, false en caso contrario</returns>
        public bool MostarRecordatorio()
        {
            try
            {
                bool _recordar = false;
                using (DatosCofiguracion _datos = new DatosCofiguracion())
                {
                    // The answer comes entirely from the data layer; no rule is applied here.
                    _recordar = _datos.MostarRecordatorio();
                    return _recordar;
                }
            }
            catch (BDExcepcion Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Cargar los días del recordatorio para guardar la copia de seguridad de la base de datos
        /// </summary>
        /// <returns>Devuelve los días si los tiene configurado, null en caso contrario</returns>
        public int? CargarDiasCopia()
        {
            try
            {
                int? _Dias = null;
                using (DatosCofiguracion _datos = new DatosCofiguracion())
                {
                    // A null from the data layer passes through unchanged. The value is returned
                    // only after _datos is disposed.
                    _Dias = _datos.CargarDiasCopiaSeguridad();
                }
                return _Dias;
            }
            catch (BDExcepcion Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new DatosExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }
    }
}

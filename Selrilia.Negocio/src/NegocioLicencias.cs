using System;
using System.Reflection;
using Selrilia.Clases.Comunicacion;
using Selrilia.Clases.Seguridad;
using Selrilia.Clases.Util.Seguridad.Rijndael;
using Excepciones;

namespace Selrilia.Negocio
{
    public sealed class NegocioLicencias : IDisposable
    {
        /// <summary>
        ///     Datos de la licencia que están en el fichero local
        /// </summary>
        public Licencia DatosLicencia { get; private set; }

        /// <summary>
        ///     Constructor de la clase
        /// </summary>
        /// <remarks>Los datos se recuperan del fichero</remarks>
        public NegocioLicencias()
        {
            try
            {
                DatosLicencia = new Licencia();
                DatosLicencia.Cargar();
            }
            catch (NegocioExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Destructor de la clase
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Comprobar si la licencia de la aplicación está activa
        /// </summary>
        /// <param name="_versionApp">Versión de la aplicación</param>
        /// <param name="_versionBdd">Versión de la base de datos</param>
        /// <returns>Devuelve el resultado de la comprobación de la licencia</returns>
        public EResultados HayLicenciaActiva(string _versionApp, string _versionBdd)
        {
            EResultados _resultadoRequest;
            EResultados _resultadoLfichero = ComprobarFichero();
            _resultadoRequest = ComprobarRequest(_versionApp, _versionBdd);
            if (_resultadoRequest == EResultados.OK)
            {
                ActualizarSello();
            }

            if (_resultadoLfichero == EResultados.OK && _resultadoRequest == EResultados.OK)
            {
                return EResultados.OK;
            }
            else if (_resultadoRequest == EResultados.OK)
            {
                return _resultadoRequest;
            }

            return _resultadoLfichero;
        }

        /// <summary>
        ///     Comprobar la licencia de la aplicación, actualiza el sello
        /// </summary>
        /// <param name="_versionApp">Versión de la aplicación</param>
        /// <param name="_versionBdd">Versión de la base de datos</param>
        /// <returns>Errores de la aplicación</returns>
        public EResultados ValidarLicencia(string _versionApp, string _versionBdd)
        {
            EResultados _resultadoRequest;
            EResultados _resultadoLfichero = ComprobarFichero();
            _resultadoRequest = ComprobarRequest(_versionApp, _versionBdd);
            if (_resultadoRequest == EResultados.OK)
            {
                ActualizarSello();
                _resultadoLfichero = ComprobarFichero();
            }

            if (_resultadoLfichero == EResultados.OK && _resultadoRequest == EResultados.OK)
            {
                return EResultados.OK;
            }
            else if (_resultadoRequest != EResultados.OK)
            {
                return _resultadoRequest;
            }

            return _resultadoLfichero;
        }

        /// <summary>
        ///     Guardar los datos de la licencia en el fichero
        /// </summary>
        /// <param name="_numLicencia">Código de usuario</param>
        /// <param name="_numSocio">Código de socio</param>
        /// <param name="_licencia1">Código de licencia formado por 5 números, grupo 1</param>
        /// <param name="_licencia2">Grupo 2</param>
        /// <param name="_licencia3">Grupo 3</param>
        /// <param name="_licencia4">Grupo 4</param>
        /// <param name="_licencia5">Grupo 5</param>
        public EResultados GuardarDatosLicencia(int _numLicencia, string _numSocio, int _licencia1, int _licencia2, int _licencia3, int _licencia4, int _licencia5)
        {
            try
            {
                if (!DatosLicencia.DatosCargados)
                {
                    DatosLicencia = new Licencia();
                    DatosLicencia.IDMaquina = Environment.MachineName;
                }

                DatosLicencia.CodigoUsuario = _numLicencia;
                DatosLicencia.NumeroSocio = _numSocio;
                DatosLicencia.CodigoLicencia = _licencia1.ToString("00000") + "-" + _licencia2.ToString("00000") + "-" + _licencia3.ToString("00000") + "-" + _licencia4.ToString("00000") + "-" + _licencia5.ToString("00000");

                DatosLicencia.Guardar();

                return EResultados.OK;
            }
            catch (NegocioExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
        }

        /// <summary>
        ///     Comprobar el fichero de la licencia
        /// </summary>
        /// <returns>Errores de la aplicación</returns>
        private EResultados ComprobarFichero()
        {
            if (!DatosLicencia.DatosCargados)
            {
                return EResultados.NoLicenciaLocal;
            }

            DateTime _fechaUltimaVez;
            if (DateTime.TryParse(DatosLicencia.Sello, out _fechaUltimaVez))
            {
                if (DateTime.Parse(DatosLicencia.Sello) <= DateTime.Now)
                {
                    return EResultados.LicenciaCaducada;
                }
                else
                {
                    return EResultados.OK;
                }
            }
            else
            {
                return EResultados.LicenciaCaducada;
            }
        }

        /// <summary>
        ///     Actualizar el sello de la licencia
        /// </summary>
        /// <returns>True si el sello se actualiza, false en caso contrario</returns>
        private bool ActualizarSello()
        {
            if (DatosLicencia.DatosCargados)
            {
                DatosLicencia.Sello = DateTime.Now.AddDays(30).ToString();

                DatosLicencia.Guardar();
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Comprobar la licencia con el servidor
        /// </summary>
        /// <param name="_versionApp">Versión de la aplicación</param>
        /// <param name="_versionBdd">Versión de la base de datos</param>
        /// <returns>Errores de la aplicación</returns>
        private EResultados ComprobarRequest(string _versionApp,string _versionBdd)
        {
            try
            {

                if (!DatosLicencia.DatosCargados)
                {
                    return EResultados.NoLicenciaLocal;
                }

                SWSelrilia.SWSelrilia _servicio = new SWSelrilia.SWSelrilia();
                SWSelrilia.Solicitud _solicitud = new SWSelrilia.Solicitud();
                _solicitud.CodigoLicencia = DatosLicencia.CodigoLicencia;
                _solicitud.CodigoUsuario = DatosLicencia.CodigoUsuario;
                _solicitud.IDMaquina = DatosLicencia.IDMaquina;
                _solicitud.NumeroSocio = DatosLicencia.NumeroSocio;
                _solicitud.Sello = DateTime.UtcNow;

                SWSelrilia.Respuesta _respuesta;
                String _mensaje = DatosLicencia.CodigoUsuario.ToString() + "|" + DatosLicencia.CodigoLicencia + "|" + DatosLicencia.IDMaquina + "|" + _versionApp + "|" + _versionBdd + "|" + _solicitud.Sello.ToString("O");
                _solicitud.Mensaje = Rijndael.Cifrar(_mensaje);

                _respuesta = _servicio.ComprobarLicencia(_solicitud);

                if (_respuesta == null)
                {
                    return EResultados.NoComunicacionServidor;
                }

                _mensaje = "Validacion_OK|" + _respuesta.Sello.ToString("O");

                switch (_respuesta.CodigoRespusta)
                {
                    case SWSelrilia.ECodigoRespusta.OK:
                        if (_respuesta.CodigoUsuario == DatosLicencia.CodigoUsuario)
                        {
                            if (Rijndael.Descifrar(_respuesta.Mensaje) == _mensaje)
                            {
                                return EResultados.OK;
                            }
                            else
                            {
                                return EResultados.LicenciaNoValida;
                            }
                        }
                        else
                        {
                            return EResultados.LicenciaNoValida;
                        }
                    default:
                        return EResultados.LicenciaNoValida;
                }
            }
            catch (NegocioExcepcion Ex)
            {
                throw new NegocioExcepcion(MethodBase.GetCurrentMethod().Name + ":" + Ex.Message, Ex);
            }
            catch (Exception)
            {
                return EResultados.Error;
            }
        }
    }
}

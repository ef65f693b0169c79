using System;

namespace AD.Clases
{
    /// <summary>
    /// Datos de registro (LOPD) de una sentencia o de una transacción.
    /// </summary>
    public class DatosRegistro : IDisposable
    {
        private DateTime fechaFin;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_inicio">Fecha de inicio de la operación.</param>
        public DatosRegistro(DateTime _inicio)
        {
            FechaInicio = _inicio;
        }

        public DateTime FechaInicio { get; private set; }

        /// <summary>
        /// Fecha de fin; al asignarla el registro queda finalizado.
        /// </summary>
        public DateTime FechaFin
        {
            get { return fechaFin; }
            set { fechaFin = value; Finalizado = true; }
        }

        public bool Finalizado { get; private set; }
        public int IdTransaccion { get; set; }
        public string Sentencia { get; set; }
        public string EntidadSentencia { get; set; }
        public string ParametrosSentencia { get; set; }
        public int Registros { get; set; }
        public string Resultado { get; set; }
        public int CodigoError { get; set; }
        public string MensajeError { get; set; }

        /// <summary>
        /// Si la operación terminó con error.
        /// </summary>
        public bool HayError
        {
            get { return CodigoError != 0 || !string.IsNullOrEmpty(MensajeError); }
        }

        /// <summary>
        /// Tipo de sentencia: su primera palabra (SELECT, INSERT, ...).
        /// </summary>
        public string TipoSentencia
        {
            get { return string.IsNullOrWhiteSpace(Sentencia) ? string.Empty : Sentencia.Trim().Split(' ', '\t', '\r', '\n')[0].ToUpper(); }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}

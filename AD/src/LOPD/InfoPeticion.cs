using System;

namespace AD.Clases.LOPD
{
    /// <summary>
    /// Clase con los valores de información sobre el cliente que manda la petición.
    /// </summary>
    internal class InfoPeticion : IDisposable
    {
        #region Atributos y Propiedades
        /// <summary>
        /// Both values are set only by the constructor. Null is stored as given and appears as
        /// empty text in file records.
        /// </summary>
        private string cliente;
        public string Cliente
        {
            get { return cliente; }
            private set { cliente = value; }
        }

        private string iPCliente;
        public string IPCliente
        {
            get { return iPCliente; }
            private set { iPCliente = value; }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_strCliente"></param>
        /// <param name="_strIPCliente"></param>
        public InfoPeticion(string _strCliente, string _strIPCliente)
        {
            Cliente = _strCliente;
            IPCliente = _strIPCliente;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Dispose()
        {
            // No resources are held, so Dispose only suppresses finalization. Registro.Dispose
            // calls it on the instance it was given.
            GC.SuppressFinalize(this);
        }
    }
}

using System;
using System.Net;
using System.Net.Mail;

namespace tml.Clases.Comunicacion.Emails
{
    public class Email
    {
        /// <summary>
        /// One SMTP client serves every send made through this instance, so settings from
        /// Configurar persist across calls.
        /// </summary>
        SmtpClient clienteSMTP;

        /// <summary>
        /// Constructor apra el envío de emails indicando el servidor.
        /// </summary>
        /// <param name="_servidor"></param>
        public Email(string _servidor)
        {
            clienteSMTP = new SmtpClient(_servidor);
            // Starts with the credentials of the process account; Configurar can replace them
            // later.
            clienteSMTP.Credentials = CredentialCache.DefaultNetworkCredentials;
        }

        /// <summary>
        /// Constructor apra el envío de emails indicando el servidor y el puerto.
        /// </summary>
        /// <param name="_servidor"></param>
        /// <param name="_puerto"></param>
        public Email(string _servidor, int _puerto)
        {
            // Same as the single-argument constructor, but with an explicit port.
            clienteSMTP = new SmtpClient(_servidor, _puerto);
            clienteSMTP.Credentials = CredentialCache.DefaultNetworkCredentials;
        }

        /// <summary>
        /// Configura el tipo de envío.
        /// </summary>
        /// <param name="_usuario"></param>
        /// <param name="_clave"></param>
        /// <param name="_ssl"></param>
        public void Configurar(string _usuario, string _clave, bool _ssl)
        {
            // Both user and password must be non-empty, otherwise the default network credentials
            // stay in place.
            if (!string.IsNullOrEmpty(_usuario) && !string.IsNullOrEmpty(_clave))
            {
                clienteSMTP.Credentials = new NetworkCredential(_usuario, _clave);
            }
            // SSL is applied on every call, even when the credentials were left unchanged.
            clienteSMTP.EnableSsl = _ssl;
        }

        /// <summary>
        /// Enviar un email.
        /// </summary>
        /// <param name="_emailDestino"></param>
        /// <param name="_emailRemitente"></param>
        /// <param name="_asunto"></param>
        /// <param name="_cuerpoEmail"></param>
        public void Enviar(string _emailDestino, string _emailRemitente, string _asunto, string _cuerpoEmail)
        {
            try
            {
                // MailMessage takes the sender first and the recipient second, the reverse of this
                // method's parameter order.
                MailMessage mnsj_email = new MailMessage(_emailRemitente, _emailDestino, _asunto, _cuerpoEmail);
                mnsj_email.IsBodyHtml = false;
                clienteSMTP.Send(mnsj_email);
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped with a Spanish prefix; the original exception is kept
                // as InnerException.
                throw new Exception("Error al enviar el email: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Enviar un email en formato HTML.
        /// </summary>
        /// <param name="_emailDestino"></param>
        /// <param name="_emailRemitente"></param>
        /// <param name="_asunto"></param>
        /// <param name="_cuerpoEmail"></param>
        public void EnviarHTML(string _emailDestino, string _emailRemitente, string _asunto, string _cuerpoEmail)
        {
            try
            {
                // Identical to Enviar except that the body is sent as HTML.
                MailMessage mnsj_email = new MailMessage(_emailRemitente, _emailDestino, _asunto, _cuerpoEmail);
                mnsj_email.IsBodyHtml = true;
                clienteSMTP.Send(mnsj_email);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al enviar el email: " + ex.Message, ex);
            }
        }
    }
}

using System;
using System.Net;
using System.Net.Mail;

namespace Utiles
{
    static public class Email
    {
        /// <summary>
        /// Envía un email usando el servidor y los datos de acceso pasados como parámetros
        /// </summary>
        /// <param name="strDestino">dirección del destino</param>
        /// <param name="strRemitente">dirección del remitente</param>
        /// <param name="strAsunto">asunto del email</param>
        /// <param name="strCuerpo">cuerpo del email</param>
        /// <param name="HTML">True si el cuerpo es HTML</param>
        /// <param name="hostMAIL">Host del servidor de email</param>
        /// <param name="credencialesUID">Usuario para las credenciales de acceso al servidor</param>
        /// <param name="credencialesPWD">Contraseña para las credenciales de acceso al servidor</param>
        /// <returns>True si se ha podido enviar</returns>
        static public bool EnviarEmail(string strDestino, string strRemitente, string strAsunto, string strCuerpo, bool HTML, string hostMAIL, string credencialesUID, string credencialesPWD)
        {
            // Addresses are parsed here, outside the try, so a malformed or empty address throws
            // to the caller instead of returning false.
            MailMessage mail = new MailMessage();
            mail.To.Add(new MailAddress(strDestino));
            mail.From = new MailAddress(strRemitente);
            mail.Subject = strAsunto;
            mail.Body = strCuerpo;
            mail.IsBodyHtml = HTML;

            SmtpClient _smtpclient = new SmtpClient(hostMAIL);
            _smtpclient.Credentials = new System.Net.NetworkCredential(credencialesUID, credencialesPWD);
            // Only sending failures are caught: the error is shown in a Windows Forms message box
            // and false is returned, so callers get no exception.
            try
            {
                _smtpclient.Send(mail);
                return true;
            }
            
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error enviando el email.\r\n\r\n" + ex.Message);
                return false;
            }
        }

    }
}

using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Selrilia.Clases.Seguridad
{
    /// <summary>
    /// Helpers for HMAC-SHA256 and Triple DES. Both take text as UTF-8 and the key as raw bytes.
    /// </summary>
    public class Criptografia
    {
        public byte[] ObtenerHMACSHA256(string _mensaje, byte[] _clave)
        {
            try
            {
                // This encoding supplies only the length. The buffer that gets hashed is encoded
                // again on the next line, which gives the same bytes.
                byte[] byteArrayMensaje = Encoding.UTF8.GetBytes(_mensaje);
                // HMACSHA256 accepts a key of any length, and keys longer than 64 bytes are hashed
                // first.
                using (HMACSHA256 vHMAC = new HMACSHA256(_clave))
                {
                    // Se calcula el resumen del mensaje utilizando el algoritmo HMAC-SHA256.
                    return vHMAC.ComputeHash(Encoding.UTF8.GetBytes(_mensaje), 0, byteArrayMensaje.Length);
                }
            }
            catch (CryptographicException _exc)
            {
                // Callers get a new exception that carries only the message, without the inner
                // exception.
                throw new CryptographicException(_exc.Message);
            }
        }

        /// <summary>
        /// The key must be a length Triple DES accepts (16 or 24 bytes), or setting Key throws. The
        /// IV is fixed, so the same message and key always give the same output.
        /// CrearFirmaParametros depends on that to derive a repeatable HMAC key.
        /// </summary>
        public byte[] Cifrar3DES(string _mensajeCifrar, byte[] _clave)
        {
            //vector inicializacion 
            byte[] vi = new byte[] { 3, 6, 4, 25, 45, 34, 23, 99 };
            // A null or empty message throws FormatException before any cipher work.
            if (string.IsNullOrEmpty(_mensajeCifrar))
            {
                throw new System.FormatException();
            }
            // Se estable la codificacion del mensaje a cifrrar
            byte[] byteData = Encoding.UTF8.GetBytes(_mensajeCifrar);

            // Se crea el objeto de encriptacion Triple Des
            TripleDESCryptoServiceProvider objCryptoService = new TripleDESCryptoServiceProvider();

            // Zero padding adds no block when the length is already a multiple of 8. Example: a
            // 5-byte message gives 8 bytes, and an 8-byte message also gives 8.
            try
            {

                // Se establece el tamaño de bloque para cifrar 
                objCryptoService.BlockSize = 64;
                // Se establecen el tamaño de la clave para el cifrado
                objCryptoService.KeySize = 192;
                // Se establece el modo de cifrado
                objCryptoService.Mode = CipherMode.CBC;

                // Se establece el relleno para cifrar los bloques en caso de que sean menores al tamaño requerido 
                objCryptoService.Padding = PaddingMode.Zeros;
                // Se establece el vector de inicializacion
                objCryptoService.IV = vi;
                // Se establece la clave de encriptacion
                objCryptoService.Key = _clave;
                // Se ejecuta el proceso de cifrado
                byte[] bytResultado = objCryptoService.CreateEncryptor().TransformFinalBlock(byteData, 0, byteData.Length);
                // Se libera el buffer del algoritmo
                objCryptoService.Clear();
                return bytResultado;
            }
            catch (CryptographicException _exc)
            {
                throw new CryptographicException(_exc.Message);
            }
        }
    }
}

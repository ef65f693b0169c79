/*
 * Signs a set of string parameters with a key derived from the instance's ID. Callers fill the
 * dictionary through GuardarParametro, and SerializarParametrosBase64 turns it into compact JSON
 * encoded as Base64. CrearFirmaParametros 3DES-encrypts the ID under the Base64-decoded shared
 * key, then uses that ciphertext as the key for an HMAC-SHA256 over the Base64 parameter string.
 * The notification path decodes URL-safe Base64 data and checks that it parses as a JSON
 * dictionary. It then signs the data as received with the same derived key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;

namespace Selrilia.Clases.Seguridad
{
    public class CriptografiaAPI
    {
        private Dictionary<String, String> ListaParametros { get; set; }

        private Criptografia InterfazCriptografia { get; set; }

        /// <summary>
        /// The ID is the plaintext that Cifrar3DES encrypts to form the HMAC key, so instances with
        /// different IDs give different signatures for the same parameters.
        /// </summary>
        private String ID { get; set; }

        public CriptografiaAPI(String _ID)
        {
            ListaParametros = new Dictionary<String, String>();
            InterfazCriptografia = new Criptografia();
            ID = _ID;

        }

        /// <summary>
        /// Returns null for a missing key instead of throwing.
        /// </summary>
        public String ObtenerParametro(String _clave)
        {
            if (ListaParametros.ContainsKey(_clave))
            {
                return ListaParametros[_clave];
            }

            return null;
        }

        /// <summary>
        /// Adds or overwrites. The dictionary holds one value per key, so the last call for a key
        /// wins.
        /// </summary>
        public void GuardarParametro(String _clave, String _valor)
        {
            if (ListaParametros.ContainsKey(_clave))
            {
                ListaParametros[_clave] = _valor;
            }

            else
            {
                ListaParametros.Add(_clave, _valor);
            }
        }

        private String ConvertirAJson(Dictionary<String, String> _lista)
        {
            try
            {
                return JsonConvert.SerializeObject(_lista, Formatting.None);
            }
            catch (JsonSerializationException e)
            {
                throw new JsonSerializationException(e.Message);
            }
        }

        private String CodificarBase64(String _cadenaCodifcar)
        {
            try
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_cadenaCodifcar));
            }

            catch (FormatException e)
            {
                throw new FormatException(e.Message);
            }
        }

        private String CodificarBase64(byte[] _arrayCodificar)
        {
            try
            {
                return Convert.ToBase64String(_arrayCodificar);
            }

            catch (FormatException e)
            {
                throw new FormatException(e.Message);
            }
        }

        private String CodificarUrlBase64(String _cadenaCodificar)
        {
            try
            {
                // Swaps '+' and '/' for '-' and '_' to get the URL-safe alphabet, but keeps any
                // '=' padding.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(_cadenaCodificar)).Replace('+', '-').Replace('/', '_');
            }
            catch (FormatException e)
            {
                throw new FormatException(e.Message);
            }
        }

        private String DecodificarUrlBase64(String _datosCodificados)
        {
            try
            {
                // Reverses the alphabet swap, Base64-decodes the result and reads the bytes as
                // UTF-8. It then URL-decodes the text, so '%xx' sequences and '+' are turned back
                // into characters and spaces.
                return HttpUtility.UrlDecode(Encoding.UTF8.GetString(Convert.FromBase64String(_datosCodificados.Replace('-', '+').Replace('_', '/'))));
            }

            catch (FormatException _exc)
            {
                throw new FormatException(_exc.Message);
            }
        }

        private byte[] DecodificarBase64(String _datosCodificados)
        {
            try
            {
                return Convert.FromBase64String(_datosCodificados);
            }

            catch (FormatException _exc)
            {
                throw new FormatException(_exc.Message);
            }
        }

        public String SerializarParametrosBase64()
        {
            String JsonParametros = ConvertirAJson(ListaParametros);
            return CodificarBase64(JsonParametros);
        }

        /// <summary>
        /// _clave must be valid Base64. ID must be non-empty, because Cifrar3DES throws
        /// FormatException on an empty message.
        /// </summary>
        public String CrearFirmaParametros(String _clave)
        {
            byte[] byteArrayClave = DecodificarBase64(_clave);


            byte[] byteArrayClaveEncriptada, byteArrayCrypto;

            String CadenaSerializada = SerializarParametrosBase64();

            byteArrayClaveEncriptada = InterfazCriptografia.Cifrar3DES(ID, byteArrayClave);
            // The HMAC covers the Base64 text of the JSON, not the JSON itself, so a verifier must
            // hash exactly the same encoded string.
            byteArrayCrypto = InterfazCriptografia.ObtenerHMACSHA256(CadenaSerializada, byteArrayClaveEncriptada);
            return CodificarBase64(byteArrayCrypto);
        }

        public String DecodificarParametros(String _datos)
        {
            return DecodificarUrlBase64(_datos);
        }

        private Dictionary<String, String> FromJson(String _json)
        {
            try
            {
                return JsonConvert.DeserializeObject<Dictionary<String, String>>(_json);
            }
            catch (JsonSerializationException e)
            {
                throw new JsonSerializationException(e.Message);
            }
        }


        /// <summary>
        /// Returns an empty string when the decoded text deserializes to null, for example the JSON
        /// literal null.
        /// </summary>
        public String CrearFirmaParametrosNotificacion(String _clave, String _datos)
        {
            byte[] byteArrayClave, byteArrayClaveEncriptada, byteArrayCrypto;

            String JsonDecodificado, CadenaCryptoFinal = String.Empty;

            //Obtenemos el array de la clave
            byteArrayClave = DecodificarBase64(_clave);

            //decodificamos los datos
            JsonDecodificado = DecodificarUrlBase64(_datos);

            //Comprobamos que la cadena es un json válido
            if (FromJson(JsonDecodificado) != null)
            {
                byteArrayClaveEncriptada = InterfazCriptografia.Cifrar3DES(ID, byteArrayClave);

                // Hashes _datos exactly as received, not the decoded JSON, so the result depends
                // on the caller's encoding.
                byteArrayCrypto = InterfazCriptografia.ObtenerHMACSHA256(_datos, byteArrayClaveEncriptada);

                // Returns URL-safe Base64, unlike CrearFirmaParametros, which returns standard
                // Base64.
                CadenaCryptoFinal = CodificarBase64(byteArrayCrypto).Replace('+', '-').Replace('/', '_');
                return CadenaCryptoFinal;
            }

            return CadenaCryptoFinal;
        }
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dalvavio.BDD.ActualizadorMDB.Seguridad
{
    /// <summary>
    /// Clase que implementa los métodos de cifrado y descifrado con el algoritmo simétrico Rijndael
    /// </summary>
    public class Rijndael
    {
        /// <summary>
        /// Método que cifra una cadena
        /// </summary>
        /// <param name="_cadenaIn">cadena a cifrar</param>
        /// <returns>cadena cifrada</returns>
        public static string Cifrar(String _cadenaIn)
        {
            string strRetorno;
            // All cipher parameters come from Config.Default; the same values are needed to
            // decrypt.
            strRetorno = Encrypt(
                _cadenaIn,
                Config.Default.Key,
                Config.Default.Semilla,
                Config.Default.Algoritmo,
                Config.Default.Iteraciones,
                Config.Default.IV,
                Config.Default.Largo);
            return strRetorno;
        }

        /// <summary>
        /// Método que cifra una cadena con una semilla específica
        /// </summary>
        /// <param name="_cadenaIn">cadena a cifrar</param>
        /// <param name="_semilla">semilla</param>
        /// <returns>cadena cifrada</returns>
        public static string Cifrar(String _cadenaIn, string _semilla)
        {
            string strRetorno;
            // The salt decides the derived key, so text encrypted with one salt only decrypts with
            // that same salt.
            strRetorno = Encrypt(_cadenaIn,
                Config.Default.Key,
                _semilla,
                Config.Default.Algoritmo,
                Config.Default.Iteraciones,
                Config.Default.IV,
                Config.Default.Largo);
            return strRetorno;
        }

        /// <summary>
        /// Método que descifra una cadena cifrada con el algortimo rijndael
        /// </summary>
        /// <param name="_cadenaIn">cadena cifrada</param>
        /// <returns>cadena descifrada</returns>
        public static string Descifrar(string _cadenaIn)
        {
            string strRetorno;
            // Pairs with the one-argument Cifrar, using the configured salt.
            strRetorno = Decrypt(_cadenaIn,
                Config.Default.Key,
                Config.Default.Semilla,
                Config.Default.Algoritmo,
                Config.Default.Iteraciones,
                Config.Default.IV,
                Config.Default.Largo);
            return strRetorno;
        }

        /// <summary>
        /// Método que descifra una cadena cifrada con el algortimo rijndael con una semilla 
        /// específica
        /// </summary>
        /// <param name="_cadenaIn">cadena cifrada</param>
        /// <param name="_semilla">semilla</param>
        /// <returns>cadena descifrada</returns>
        public static string Descifrar(string _cadenaIn, string _semilla)
        {
            string strRetorno;
            // Program calls this overload with the salt "BDD"; the stored value must have been
            // encrypted with that salt.
            strRetorno = Decrypt(_cadenaIn,
                Config.Default.Key,
                _semilla,
                Config.Default.Algoritmo,
                Config.Default.Iteraciones,
                Config.Default.IV,
                Config.Default.Largo);
            return strRetorno;
        }

        //**********************INFORMACIÓN***************************************************
        //Parámetros:
        //  - plainText = Cadena a cifrar
        //  - passPhrase = Clave privada
        //  - saltValue = Semilla
        //  - hashAlgorithm = Algoritmo de hash que será utilizado
        //  - passwordIterations = Número de pasadas del algoritmo de hash
        //  - initVector = Actúa como vector de inicialización del algoritmo de cifrado
        //                 este parámetro debe tener 16 caracteres (tamaño de bloque / 8).
        //  - keySize = tamaño de la clave en bits.
        //  - retorna: String cifrado en Base64
        private static string Encrypt(
            string plainText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            string initVector,
            int keySize
            )
        {
            //creamos un vector de bytes rellenado
            //con la cadena de initVector.
            //initVector se codifica posteriormente
            //en ASCII.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

            //creamos un vector de bytes rellenado con
            //la cadena de saltValue.
            //saltValue se codifica posteriormente
            //en ASCII.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            //creamos un vector de bytes rellenado con
            //la cadena a codificar. plainText es codifica
            //posteriormente en UTF8 (8 bits)
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // keySize is in bits; for example 256 gives 32 key bytes, and it must be a size
            // Rijndael accepts (128, 192 or 256) or CreateEncryptor throws.
            byte[] keyBytes;
            PasswordDeriveBytes password;
            //Definimos el objeto que calcula una clave
            //a partir de la cadena pasada por parámetro,
            //indicando la cadena de saltValue que crea
            //la clave, el algoritmo de hash y el número de 
            //iteraciones que se ejecutarán.
            password = new PasswordDeriveBytes(
                    passPhrase,
                    saltValueBytes,
                    hashAlgorithm,
                    passwordIterations
                );
            //retornamos un array con la clave.
            keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey;
            ICryptoTransform encryptor;
            byte[] cipherTextBytes;
            string output;

            //memoria donde se guardará la cadena cifrada.
            MemoryStream memoryStream = new MemoryStream();

            try
            {

                symmetricKey = new RijndaelManaged();
                // CBC needs initVectorBytes to match the 16-byte block size; a vector of another
                // length makes CreateEncryptor throw.
                symmetricKey.Mode = CipherMode.CBC;

                //realizamos la encriptación
                encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    //escribimos en memoria la cadena encriptada.
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // FlushFinalBlock writes the padded last block; reading the stream before it
                    // would lose the final bytes.
                    cryptoStream.FlushFinalBlock();
                    // The copy is taken inside the using because closing the CryptoStream also
                    // closes the MemoryStream.
                    cipherTextBytes = memoryStream.ToArray();
                }

                //realizamos la conversión de byte[] a string.
                output = Convert.ToBase64String(cipherTextBytes);
            }
            finally
            {
                //cerramos la memoria donde se encuentra
                //guardada la cadena cifrada.
                if (memoryStream != null)
                    ((IDisposable)memoryStream).Dispose();
            }
            // Output is Base64, so it can be stored as text in configuration.
            return output;
        }

        //**********************INFORMACIÓN***************************************************
        //Parámetros:
        //  - cipherText = Cadena a descifrar
        //  - passPhrase = Clave privada
        //  - saltValue = Semilla
        //  - hashAlgorithm = Algoritmo de hash que será utilizado
        //  - passwordIterations = Número de pasadas del algoritmo de hash
        //  - initVector = Actúa como vector de inicialización del algoritmo de cifrado
        //                 este parámetro debe tener 16 caracteres (tamaño de bloque / 8).
        //  - keySize = tamaño de la clave en bits.
        //  - retorna: String descifrado.
        private static string Decrypt(
            string cipherText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            string initVector,
            int keySize
            )
        {
            //creamos un vector de bytes rellenado
            //con la cadena de initVector.
            //initVector se codifica posteriormente
            //en ASCII.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

            //creamos un vector de bytes rellenado con
            //la cadena de saltValue.
            //saltValue se codifica posteriormente
            //en ASCII.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            //se convierte la cadena cifrada a Base64
            //en un vector de bytes.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            byte[] keyBytes;
            PasswordDeriveBytes password;
            //Definimos el objeto que calcula una clave
            //a partir de la cadena pasada por parámetro,
            //indicando la cadena de saltValue que crea
            //la clave, el algoritmo de hash y el número de 
            //iteraciones que se ejecutarán.
            password = new PasswordDeriveBytes(
                    passPhrase,
                    saltValueBytes,
                    hashAlgorithm,
                    passwordIterations
                );
            //retornamos un array con la clave.
            keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey;
            ICryptoTransform decryptor;
            byte[] plainTextBytes;
            int decryptedByteCount;
            string output;

            // The cipher bytes must come from Encrypt with the same passphrase, salt, hash,
            // iterations, vector and key size, or the padding check fails with a
            // CryptographicException.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            try
            {
                symmetricKey = new RijndaelManaged();
                symmetricKey.Mode = CipherMode.CBC;

                //realizamos la desencriptación
                decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    // The plaintext can never be longer than the ciphertext in CBC with padding,
                    // so this buffer is large enough.
                    plainTextBytes = new byte[cipherTextBytes.Length];
                    // A single Read is used; only decryptedByteCount bytes are valid, and the rest
                    // of the buffer is ignored.
                    decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                }
                //realizamos la conversión de byte[] a string.
                output = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            }
            finally
            {
                //cerramos la memoria donde se encuentra
                //guardada la cadena cifrada.
                if (memoryStream != null)
                    ((IDisposable)memoryStream).Dispose();
            }
            return output;
        }
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace Selrilia.Clases.Util.Seguridad.Rijndael
{
    /// <summary>
    /// Rijndael in CBC mode, with the key derived through PasswordDeriveBytes from the configured
    /// passphrase, hash, iterations and salt. Output is Base64.
    /// </summary>
    public class Rijndael
    {
        public static string Cifrar(string _cadenaIn)
        {
            return Encrypt(_cadenaIn, Config.Default.Key, Config.Default.Semilla, Config.Default.Algoritmo, Config.Default.Iteraciones, Config.Default.IV, Config.Default.Largo);
        }

        /// <summary>
        /// The _semilla overloads replace only the configured salt. A string encrypted with one
        /// salt decrypts only with that same salt.
        /// </summary>
        public static string Cifrar(string _cadenaIn, string _semilla)
        {
            return Encrypt(_cadenaIn, Config.Default.Key, _semilla, Config.Default.Algoritmo, Config.Default.Iteraciones, Config.Default.IV, Config.Default.Largo);
        }

        public static string Descifrar(string _cadenaIn)
        {
            return Decrypt(_cadenaIn, Config.Default.Key, Config.Default.Semilla, Config.Default.Algoritmo, Config.Default.Iteraciones, Config.Default.IV, Config.Default.Largo);
        }

        public static string Descifrar(string _cadenaIn, string _semilla)
        {
            return Decrypt(_cadenaIn, Config.Default.Key, _semilla, Config.Default.Algoritmo, Config.Default.Iteraciones, Config.Default.IV, Config.Default.Largo);
        }

        /// <summary>
        /// initVector must encode to 16 ASCII bytes, the Rijndael block size here, or creating the
        /// encryptor throws. keySize is in bits, so 256 gives a 32-byte key.
        /// </summary>
        private static string Encrypt(string plainText,           // The text to be encrypted.
                                  string passPhrase,          // Password used to derive the key.
                                  string saltValue,           // Salt used to derive the key.
                                  string hashAlgorithm,       // Hash algorithm used to derive the key.
                                  int passwordIterations,     // Number of iterations for the key derivation.
                                  string initVector,          // Must be 16 bytes  
                                  int keySize)                // Key size in bits.
        {

            // Convert strings into byte arrays.
            Byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // ASCII turns each non-ASCII character into '?'. Two salts that differ only in such
            // characters therefore derive the same key.
            Byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);
            Byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            //Create the password, and the encryptor
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            //Get the bytes for the encryption key (using the password)
            Byte[] keyBytes = password.GetBytes(keySize / 8);
            byte[] cipherTextBytes;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                ICryptoTransform encryptor;

                //Create a new instance of Rijndael using the key and IV
                using (RijndaelManaged rijndael = new RijndaelManaged() { Mode = CipherMode.CBC })
                {
                    //Get our encryptor
                    encryptor = rijndael.CreateEncryptor(keyBytes, initVectorBytes);
                }

                // Define cryptographic stream (always use Write to encrypt)
                using (CryptoStream cs = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    //Write the contents back to our encrypted string
                    cs.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // FlushFinalBlock writes the final padded block, and ToArray must follow it.
                    // Example: 20 plaintext bytes become 32 ciphertext bytes.
                    cs.FlushFinalBlock();

                    // Get the encrypted bytes.
                    cipherTextBytes = memoryStream.ToArray();
                }

            }
            //Convert encrypted data into a base64-encoded string
            string cipherTextString = Convert.ToBase64String(cipherTextBytes);
            // Base64 grows the data by 4 characters per 3 bytes. Example: 32 bytes become 44
            // characters.
            return cipherTextString;
        }

        /// <summary>
        /// Every parameter must match the ones given to Encrypt. A wrong key or salt usually throws
        /// CryptographicException on the padding check.
        /// </summary>
        private static string Decrypt(string cipherText,
                                      string passPhrase,
                                      string saltValue,
                                      string hashAlgorithm,
                                      int passwordIterations,
                                      string initVector,
                                      int keySize)
        {
            // Convert strings defining encryption key characteristics into byte arrays.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // Invalid Base64 in cipherText throws FormatException below.
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = System.Convert.FromBase64String(cipherText);

            // Declare the password:
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Then the key bytes:
            byte[] keyBytes = password.GetBytes(keySize / 8);

            byte[] plainTextBytes;
            int decryptedByteCount;
            string plainTextString;

            //Make our memory stream
            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
            {
                ICryptoTransform decryptor;

                //Create a new instance of Rijndael using the key and IV
                using (RijndaelManaged rijndael = new RijndaelManaged() { Mode = CipherMode.CBC })
                {
                    //Get your decryptor
                    decryptor = rijndael.CreateDecryptor(keyBytes, initVectorBytes);
                }

                //Make our cryptostream
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {

                    // Start decrypting.
                    plainTextBytes = new byte[cipherTextBytes.Length];

                    // The ciphertext is never shorter than the plaintext, so a buffer of that size
                    // is large enough. decryptedByteCount excludes the removed padding.
                    decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                }


                //Convert our decrypted text into a string
                plainTextString = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            }

            return plainTextString;
        }

    }
}

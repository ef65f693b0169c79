using System;
using System.Linq;
using System.Text;

namespace Utiles
{
    static public class NumeroSerie
    {
        static public bool CompruebaLicenciaValida(string entidad, string programa, string modulo, string licencia)
        {
            string strLicenciaHash = entidad.ToUpper() + programa.ToUpper() + modulo.ToUpper();
            string strClave = "";
            // Dependiendo de la longitud escogemos los caracteres pares o impares de la cadena
            if (strLicenciaHash.Length % 2 == 0)
            {
                // For example, "ABCD" keeps "AC".
                for (int i = 0; i < strLicenciaHash.Length; i = i + 2)
                { strClave = strClave + strLicenciaHash[i]; }
            }
            else
            {
                // For example, "ABCDE" keeps "BD".
                for (int i = 1; i < strLicenciaHash.Length; i = i + 2)
                { strClave = strClave + strLicenciaHash[i]; }
            }

            // The licence must equal the 25 uppercase hex characters without dashes; the
            // comparison is case-sensitive.
            return licencia == CryptSN(strClave).Replace("-","");            
        }

        /// <summary>
        /// Returns five 5-character groups from the 32-character MD5 hex, starting at 0, 4, 9, 14
        /// and 19, so index 4 appears twice and indices 24–31 are unused.
        /// </summary>
        static public string CryptSN(string input)
        {
            // Utiliza la clase MD5
            System.Security.Cryptography.MD5 hash = System.Security.Cryptography.MD5.Create();

            // Calcula el hash de la cadena de entrada como secuencia de bytes
            byte[] databyte = hash.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

            // Crea un objeto StringBuilder para guardar los datos
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            // Realiza un bucle por cada byte del hash calculado
            // y lo formatea como un string hexadecimal
            for (int i = 0; i < databyte.Length; i++)
            { sBuilder.Append(databyte[i].ToString("x2")); }

            // Devuelve la cadena hexadecimal
            return sBuilder.ToString().ToUpper().Substring(0, 5)   + "-" + 
                   sBuilder.ToString().ToUpper().Substring(4, 5)   + "-" +
                   sBuilder.ToString().ToUpper().Substring(9, 5)   + "-" +
                   sBuilder.ToString().ToUpper().Substring(14, 5)  + "-" +
                   sBuilder.ToString().ToUpper().Substring(19, 5); ; 
        }

    }
}

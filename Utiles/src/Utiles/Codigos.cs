/*
 * Static helpers that build or check identifier codes from their check characters. cn2ean turns a
 * six-character code into a thirteen-digit code by adding a prefix and a computed check digit.
 * validaCIF, validaNIF and validaNUSS each check that a string's control character matches a value
 * computed from its digits. None of them keeps state, so they can be called in any order.
 */
using System;

namespace Utiles
{
    static public class Codigos
    {
        static public string cn2ean(string strCN)
        {
            // Any length other than exactly 6 is returned unchanged, with no prefix or check
            // digit.
            if (strCN.Length == 6)
            {
                string strCODIGOCN = "847000" + strCN.Trim();
                int totalPar = 0;
                int totalImpar = 0;
                int valor = 0;

                // Positions run from 1 at the left to 12 at the right. Even positions count three
                // times and odd positions count once.
                for (int i = strCODIGOCN.Length; i >= 1; i--)
                {
                    valor = Convert.ToInt32(strCODIGOCN.Substring(i - 1, 1));
                    if (i % 2 == 0)
                    {
                        totalPar = totalPar + (valor * 3);
                    }
                    else
                    {
                        totalImpar = totalImpar + valor;
                    }
                }
                // The outer % 10 turns a result of 10 into 0. For example, a weighted sum of 40
                // gives 0, and a sum of 43 gives 7.
                int total = (10 - ((totalPar + totalImpar) % 10)) % 10;
                strCODIGOCN = strCODIGOCN + total.ToString();
                return strCODIGOCN;
            }
            else
            {
                return strCN;
            }
        }

        static public bool validaCIF(string data)
        {
            string lista = "ABCDEFGHKLMNPQS";
            if (data.Length != 9)
                return false;

            // The first character must also be a letter from lista, so a value that starts with a
            // digit is rejected below.
            if (!System.Text.RegularExpressions.Regex.IsMatch(data, @"^\d{1,8}[A-Za-z]") && 
                !System.Text.RegularExpressions.Regex.IsMatch(data, @"^[A-Za-z]\d{1,8}")) 
                return false;

            object cifLetra = data.Substring(0, 1);
            if (lista.IndexOf(cifLetra.ToString().ToUpper()) == -1)
                return false;

            int par = 0;
            int impar = 0;

            //suma par
            for (int x = 2; x < 8; x = x + 2)
            {
                // Adds the digits at zero-based indexes 2, 4 and 6.
                par = par + int.Parse(data[x].ToString());
            }
            //suma impar
            for (int x = 1; x < 9; x = x + 2)
            {
                // Digits at indexes 1, 3, 5 and 7 are doubled, and a two-digit result is replaced
                // by the sum of its digits, so 7 becomes 14 and then 5.
                int doble = 2 * int.Parse(data[x].ToString());
                if (doble > 9)
                    doble = 1 + (doble - 10);
                impar += doble;
            }

            int total = par + impar;
            //base
            int unidad = 10 - (total % 10);
            if (unidad == 10)
                unidad = 0;
            if (Char.IsLetter(data[8]))
            {
                // A letter control character maps 0 to J, 1 to A, up to 9 to I, and is compared
                // without regard to case.
                if ("JABCDEFGHI"[unidad] != Char.ToUpper(data[8]))
                    return false;
            }
            else if (unidad != int.Parse(data[8].ToString()))
                return false;
            return true;
        }

        static public bool validaNIF(string data)
        {
            if (data.Length == 0)
                return false;

            string[] mod = { "T", "R", "W", "A", "G", "M", "Y", "F", "P", "D", "X", "B", "N", "J", "Z", "S", "Q", "V", "H", "L", "C", "K", "E" };

            if (!System.Text.RegularExpressions.Regex.IsMatch(data, @"^\d{1,8}[A-Za-z]"))
                return false;

            object modLetra = data.Substring(data.Length - 1, 1);
            
            if (Char.IsLetter(modLetra.ToString(), 0))
            {
                long numero = long.Parse(data.Substring(0, data.Length - 1));
                // For example, 12345678 % 23 = 14, which selects "Z", so "12345678Z" passes.
                // Lowercase "z" also passes.
                long result = numero % 23;
                string resultado = mod[result];
                if (resultado == modLetra.ToString().ToUpper())
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Validación de número de afiliado a la Seguridad Social de España (NUSS)
        /// </summary>
        /// <param name="data">Cadena a validar</param>
        /// <returns>True/False </returns>
        static public bool validaNUSS(string data)
        {
            // Validación de número de afiliado a la Seguridad Social de España (NUSS)
            if (data.Length < 12)
                return false;
            // The first two characters hold the province and the last two hold the control digits.
            // Everything between them is the sequence.
            long intProv = System.Convert.ToInt64(Texto.Left(data, 2));
            long intSecuencia;
            long intDC = System.Convert.ToInt64(Texto.Right(data, 2));
            long intCif;
            intSecuencia = System.Convert.ToInt64(data.Substring(2, data.Length - 4));

            // For "280123456742", the sequence 1234567 is below 10000000, so intCif = 28 *
            // 10000000 + 1234567 = 281234567.
            if (intSecuencia < 10000000)
                intCif = intSecuencia + intProv * 10000000;
            else
                intCif = System.Convert.ToInt64(intProv.ToString() + intSecuencia.ToString());
            
            long intremainder;
            // 281234567 % 97 = 42, which matches the last two digits, so the method returns true.
            System.Math.DivRem(intCif, 97, out intremainder);
            return intremainder == intDC;
        }

    }

}

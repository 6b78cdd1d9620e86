using System;
using System.Linq;

namespace CylaLia.Base.Tools.SSCC
{
    [Obsolete]
    public class GS1CheckDigitCalculator
    {
        /// <summary>
        /// Calculates the CheckSum digit with Standard Modulus 10 Weight 3,1,3,1...
        /// </summary>
        /// <param name="gs1Data">Data to caluclate, must be at least 8 digits long for EAN-8 standard.</param>
        /// <returns>Check digit</returns>
        public static int StandardCheckSum(string gs1Data)
        {
            // Accepts 8 to 17 characters; anything shorter, longer or null throws before any
            // arithmetic.
            if (string.IsNullOrEmpty(gs1Data) || gs1Data.Length < 8 || gs1Data.Length > 17)
            {
                throw new Exceptions.GS1CheckSumException("Inorrect GS1 data for checksum calculation");
            }

            foreach (char c in gs1Data)
            {
                if (!char.IsDigit(c))
                {
                    throw new Exceptions.GS1CheckSumException("GS1 data must contain only digits for checksum calculation.");
                }
            }

            // pad the data to fit in the weight array
            gs1Data = gs1Data.PadLeft(17, '0');

            // calculate the weight of data and put it into array
            int[] weightArray = new int[18];

            for (int i = 0; i < gs1Data.Length; i++)
            {
                int digit = gs1Data[i];

                // After left padding to 17, even positions from the left get weight 3 and odd
                // positions get weight 1.
                if (i % 2 == 0)
                {
                    weightArray[i] = digit * 3;
                }
                else
                {
                    weightArray[i] = digit;
                }
            }

            // Sum up
            int sum = weightArray.Sum();

            // The check digit must the number that will bring the sum to a multiple of 10.
            return (10 - (sum % 10)) % 10;
        }
    }
}

/*
 * Static helpers: random uppercase-alphanumeric strings kept distinct from recently returned ones,
 * and a swap of two doubles by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public class Utils
    {
        private static List<string> generatedStrings = new List<string>();
        public static string RandomString(int length)
        {
            Random random = new Random();
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            String randomString = new string(Enumerable.Repeat(chars, length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
            // Redraws until the string is absent from the shared list; because the list is cleared
            // once it holds more than 200 entries, distinctness only covers calls since the last
            // clear.
            while (generatedStrings.Contains(randomString))
            {
                randomString = new string(Enumerable.Repeat(chars, length)
            .Select(s => s[random.Next(s.Length)]).ToArray());
            }
            if (generatedStrings.Count > 200)
                generatedStrings.Clear();
            generatedStrings.Add(randomString);
            return randomString;

        }
        public static void SwapDoubleVariables(ref double variable1, ref double variable2)
        {
            double temp = variable1;
            variable1 = variable2;
            variable2 = temp;
        }
    }
}

/*
 * Static helpers: cryptographically random integers, strings and digit codes, a table-name builder
 * and the entry assembly's file version.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.LicenseServer.API.Tools
{
    public class Utilities
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>
        /// maxValue is exclusive. Rejection sampling avoids bias: for range 36, limit = 4294967295
        /// - 3 = 4294967292, a multiple of 36, and draws at or above it are retried. A range of 0
        /// returns minValue.
        /// </summary>
        private static int NextSecureInt(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            if (range == 0)
                return minValue;
            uint limit = uint.MaxValue - uint.MaxValue % range;
            var buffer = new byte[4];
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(minValue + value % range);
        }

        public static string RandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // Each of the length characters is drawn independently from 36 letters and digits.
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[NextSecureInt(0, s.Length)]).ToArray());
        }

        public static string GenerateTableName(string guid)
        {
            // "1a2b3c..." gives "Table1a2b3". A guid shorter than five characters throws
            // ArgumentOutOfRangeException.
            return "Table" + guid.Substring(0, 5);
        }


        public static string GenerateNumber()
        {
            string r = "";
            // Runs for i = 1 to 7, producing seven characters, each from NextSecureInt(0, 9), a
            // digit from 0 to 8.
            for (int i = 1; i < 8; i++)
            {
                r += NextSecureInt(0, 9).ToString();
            }
            return r;
        }

        public static string GetServerVersion()
        {
            // Reads AssemblyFileVersionAttribute from the entry assembly.
            var version = Assembly.GetEntryAssembly().
            GetCustomAttribute<System.Reflection.AssemblyFileVersionAttribute>().Version;
            return version.ToString();
        }

    }
}

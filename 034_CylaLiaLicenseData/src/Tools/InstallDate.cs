using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CylaLia.License.Client;
using CylaLia.License.Data.Tools.Hardware;

namespace CylaLia.License.Data.Tools
{
    /// <summary>
    /// The hidden install date of a product (the start of its trial), kept in the product's date files
    /// encrypted with the machine's date key. This class only reads it; the installer writes it.
    /// </summary>
    public class InstallDate
    {
        private readonly HardwareComponents hardware;

        public InstallDate(HardwareComponents hardware)
        {
            this.hardware = hardware;
        }

        public bool IsAvailable(params string[] locations)
        {
            return locations.Any(File.Exists);
        }

        /// <summary>
        /// The earliest date found in the given files; throws when none can be read.
        /// </summary>
        public DateTime Read(params string[] locations)
        {
            string key = hardware.GetDateKey() + hardware.GetDateAlgorithm();
            var dates = locations.Where(File.Exists).Distinct()
                .Select(l => DateTime.Parse(CryptorEngine.Decrypt(File.ReadAllText(l), key, true), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind))
                .ToList();
            if (dates.Count == 0)
                throw new FileNotFoundException("Install date not found");
            return dates.Min();
        }
    }
}

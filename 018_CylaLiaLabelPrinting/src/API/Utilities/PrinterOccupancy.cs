using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// One request at a time per physical printer.
    ///
    /// A request's printer may be unknown. Such requests are not counted here at all.
    /// </summary>
    public sealed class PrinterOccupancy
    {
        private readonly object sync = new object();

        private readonly HashSet<string> busy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// True when <paramref name="printerKey"/> was free and is now taken by the caller.
        /// An unknown printer is treated as always free. There is nothing to reserve and nothing
        /// to give back.
        /// </summary>
        public bool TryReserve(string printerKey)
        {
            // Must normalise exactly as PrinterDevices does, or " p1 " and "P1" would be reserved
            // as different printers.
            string key = Normalize(printerKey);

            // Unknown printers are never tracked, so any number of such requests may be reserved
            // at once; the shared gate in PrinterDevices still serialises their printing.
            if (key == null) return true;

            lock (sync)
            {
                // HashSet.Add returns false for a name already held, which is what makes a second
                // reservation fail.
                return busy.Add(key);
            }
        }

        public void Release(string printerKey)
        {
            string key = Normalize(printerKey);

            if (key == null) return;

            lock (sync)
            {
                // Releasing a printer that is not held is harmless, so a double release does not
                // throw.
                busy.Remove(key);
            }
        }

        public bool IsBusy(string printerKey)
        {
            string key = Normalize(printerKey);

            if (key == null) return false;

            lock (sync)
            {
                return busy.Contains(key);
            }
        }

        /// <summary>How many printers are currently taken.</summary>
        public int Count
        {
            get
            {
                lock (sync) { return busy.Count; }
            }
        }

        /// <summary>
        /// The same rule as `PrinterDevices`, so that a printer name is normalised the same way in both places.
        /// </summary>
        private static string Normalize(string printerKey) => PrinterDevices.Normalize(printerKey);
    }
}

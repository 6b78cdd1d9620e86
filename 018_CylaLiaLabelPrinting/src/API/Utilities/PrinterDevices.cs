using CylaLia.LabelPrinting.API.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using CylaLia.LabelPrinting.Core;
using System.Threading;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// A printer is one device, and only one request at a time may print on it. A printer can be
    /// named by its configured code or by its physical name, and both names lead to the same
    /// printing gate.
    /// </summary>
    public static class PrinterDevices
    {
        /// <summary>
        /// Two different meanings ("no printer at all" and "we do not know which one") get the same
        /// fallback gate, so those requests are printed one after the other.
        /// </summary>
        private const string Unknown = "\0unknown-device";

        /// <summary>
        /// The printer name that stands for "no printer".
        /// </summary>
        private const string NoPrinter = "None";

        public static string Normalize(string printerKey)
        {
            // Blank, whitespace and "None" (any case) all mean no printer, so every caller treats
            // them alike.
            if (string.IsNullOrWhiteSpace(printerKey)) return null;

            string trimmed = printerKey.Trim();

            return trimmed.Equals(NoPrinter, StringComparison.OrdinalIgnoreCase) ? null : trimmed;
        }

        public static int Count => Gates.Count;

        /// <summary>
        /// The key of the device a request wants. When the installed printer for the code is known
        /// and has a physical name, that name is the key; otherwise the code itself is.
        /// </summary>
        public static string Resolve(IDictionary<string, InstalledPrinterBM> printers, string printerCode)
        {
            // A code missing from the dictionary, or no dictionary at all, still gives a key, so
            // such requests are still serialised by their code.
            if (string.IsNullOrEmpty(printerCode) || printers == null) return Normalize(printerCode);

            if (!printers.TryGetValue(printerCode, out InstalledPrinterBM printer)) return Normalize(printerCode);

            string physicalName = printer.GetPhysicalPrinterName();

            // An empty name is "not known", and the code is what it had anyway.
            return Normalize(string.IsNullOrWhiteSpace(physicalName) ? printerCode : physicalName);
        }

        /// <summary>
        /// Runs <paramref name="print"/> with no other request printing on the same device and
        /// returns its result.
        /// </summary>
        public static T Print<T>(string device, Func<T> print)
        {
            if (print == null) throw new ArgumentNullException(nameof(print));

            // All requests without a printer share the Unknown gate; its leading NUL keeps it
            // apart from any real printer name.
            object gate = Gates.GetOrAdd(Normalize(device) ?? Unknown, _ => new object());

            // The fast path takes the gate without logging; only a contended request writes WAIT
            // and GOT lines.
            if (!Monitor.TryEnter(gate))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                    $"Waiting for printer {device}, another request is printing on it");

                // Logged before blocking so a request stuck in Monitor.Enter still shows in the
                // flow log.
                RequestFlow.Waiting(device);

                Stopwatch waited = Stopwatch.StartNew();

                Monitor.Enter(gate);

                RequestFlow.Acquired(device, waited.Elapsed);
            }

            try
            {
                return print();
            }
            finally
            {
                // The gate is released even when print throws, so one failed print does not block
                // its printer forever.
                Monitor.Exit(gate);
            }
        }

        /// <summary>
        /// One object per device, created lazily and never removed: the set of devices is bounded,
        /// and removing one could hand a new request a *different* gate while an older one still holds it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> Gates =
            new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }
}

using System.Collections.Generic;
using System.Drawing.Printing;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// The printers installed on this machine, as the print spooler reports them.
    /// </summary>
    public static class SystemPrinterSettings
    {
        /// <summary>
        /// One entry per printer: [0] its name, [1] "Default" for the default printer, else empty,
        /// [2] the name to show. Throws when the spooler cannot be asked.
        /// </summary>
        public static List<string[]> GetInstalledPritnersInfo()
        {
            var printers = new List<string[]>();
            string defaultPrinter = new PrinterSettings().PrinterName;
            foreach (string name in PrinterSettings.InstalledPrinters)
                printers.Add(new[] { name, name == defaultPrinter ? "Default" : string.Empty, name });
            return printers;
        }
    }
}

using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The licence server's printer licences, as the printers screen assigns them.
    /// </summary>
    public interface ILicenseService
    {
        /// <summary>Records the printers that hold a licence.</summary>
        void SavePrinterCodes(List<string> printerCodes);

        /// <summary>Printer licences not yet assigned.</summary>
        int GetAvailablePrintersNo();

        /// <summary>Printer licences of the licence.</summary>
        int GetPrintersNo();
    }
}

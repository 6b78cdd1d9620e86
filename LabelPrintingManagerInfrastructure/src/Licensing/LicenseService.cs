using System.Collections.Generic;
using System.ComponentModel.Composition;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.License.Client;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The licence server the service checks its licence with (the profile's LicenseServerName, as the service
    /// reads it), through its label client (api/NorraZoLicense/…). Errors reach the caller.
    /// </summary>
    [Export(typeof(ILicenseService))]
    public class LicenseService : ILicenseService
    {
        private static LicenseServiceNorraZoClient Client()
        {
            string url = SingletonBaseClass<CurrentProfile>.Instance.DA.LicenseServerName;
            return new LicenseServiceNorraZoClient(url.StartsWith("http") ? url : "http://" + url);
        }

        public void SavePrinterCodes(List<string> printerCodes)
        {
            Client().SavePrinterCodes(printerCodes);
        }

        public int GetAvailablePrintersNo()
        {
            return Client().NumberOfAvailablePrinters();
        }

        public int GetPrintersNo()
        {
            return Client().NumberOfPrinterLicenses();
        }
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using MahApps.Metro.Controls;

namespace CylaLia.PDC.Data.Model.Printing
{
    /// <summary>
    /// The terminal's label printers: the printers the label printing service (Common web address of the
    /// configuration) offers, and the one the user picks for a print.
    /// </summary>
    public class LabelPrintingManager
    {
        public List<string> GetAvailblePrinters()
        {
            var address = BaseModel.Configuration.CommonWebAdressNorraZo;
            var client = new CylaLia.LabelPrinting.WebApiClient.PrintingClient(address.StartsWith("http", System.StringComparison.CurrentCultureIgnoreCase) ? address : string.Format("http://{0}", address));
            return client.GetAvailablePrinters();
        }

        /// <summary>
        /// Asks the user for the printer (the printer selection dialog over the window); null when cancelled.
        /// </summary>
        public Task<string> GetPrinter(MetroWindow window)
        {
            return MainWindow.GlobalWindow.ShowPrintersDialog(window);
        }
    }
}

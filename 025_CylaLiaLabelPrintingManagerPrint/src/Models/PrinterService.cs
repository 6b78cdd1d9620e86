/*
 * Holds installed-printer records in a single list and is exported through MEF as the
 * IPrinterService implementation; adding appends to the list, Retrieve hands out that same list,
 * and Clean empties it.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Printers.Models
{
    [Export(typeof(IPrinterService))]
    public class PrinterService : IPrinterService
    {
        public List<BaseModel<InstalledPrinterTR>> baseList { get; set; }

        public PrinterService()
        {
            baseList = new List<BaseModel<InstalledPrinterTR>>();
        }
        public void AddAnItem(BaseModel<InstalledPrinterTR> tr)
        {
            baseList.Add(tr);
        }

        public List<BaseModel<InstalledPrinterTR>> Retrieve()
        {
            // Returns the live list, not a copy, so a caller holding it sees later adds and
            // clears.
            return baseList;
        }

        public void Clean()
        {
            baseList.Clear();
        }
    }
}

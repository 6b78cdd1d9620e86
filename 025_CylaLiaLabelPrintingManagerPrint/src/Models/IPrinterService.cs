/*
 * Contract for a store of installed-printer records that callers add to one at a time, read back
 * whole, and empty.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.Printers.Models
{
    public interface IPrinterService
    {
        void AddAnItem(BaseModel<InstalledPrinterTR> tr);

        List<BaseModel<InstalledPrinterTR>> Retrieve();

        void Clean();
    }
}

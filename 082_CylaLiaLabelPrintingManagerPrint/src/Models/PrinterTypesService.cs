/*
 * Holds printer-type models in memory so they can be handed from one view to another. Callers add
 * items with AddAnItem, read the list with Retrieve and empty it with Clean. It is exported
 * through MEF under its interface so it can be imported by consumers such as the printer-type view
 * model.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.Models
{
    public interface IPrinterTypesService
    {
        void AddAnItem(BaseModel<PrinterTypeTR> tr);
        List<BaseModel<PrinterTypeTR>> Retrieve();
        void Clean();
    }

    [Export(typeof(IPrinterTypesService))]
    public class PrinterTypesService : IPrinterTypesService
    {
        public PrinterTypesService()
        {
            this.baseList = new List<BaseModel<PrinterTypeTR>>();
        }
        /// <summary>
        /// Created empty in the constructor. The public setter can replace the list, and every
        /// method works on whichever list is current.
        /// </summary>
        public List<BaseModel<PrinterTypeTR>> baseList { get; set; }


        public void AddAnItem(BaseModel<PrinterTypeTR> tr)
        {
            baseList.Add(tr);
        }

        public List<BaseModel<PrinterTypeTR>> Retrieve()
        {
            // Returns the live list rather than a copy, so a later Clean also empties what the
            // caller holds.
            return baseList;
        }

        public void Clean()
        {
            baseList.Clear();
        }
    }
}

/*
 * Reports every printer as found: PrinterFound returns true for any database service and
 * parameters, and PrinterMessage is a plain property that this class never sets.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Checkers.Interfaces;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.Models;


namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class PrinterMockChecker : IPrinterChecker
    {
        
        public PrinterMockChecker() {}
        
        public string PrinterMessage { get; set; }
        
        public bool PrinterFound(IDbService dbService, params BaseParameters[] parameters)
        {
            return true;
        }
    }
}

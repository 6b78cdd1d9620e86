/*
 * Declares a printer check: PrinterFound reports whether a printer matching the parameters exists,
 * with any message exposed through PrinterMessage.
 */
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.API.Checkers.Interfaces
{
    public interface IPrinterChecker
    {
        string PrinterMessage { get; set; }
        bool PrinterFound(IDbService dbService, params BaseParameters[] parameters);
    }

  
    
}

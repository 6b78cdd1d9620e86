using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Drivers;

namespace CylaLia.LabelPrinting.API.Printers
{
    /// <summary>
    /// The label side's printing manager: it holds the installed printers with the drivers of their
    /// types (as ReportManager does for reports) and sends each checked template to its printer.
    /// </summary>
    public class PrintingManager
    {
        private readonly IDbService dbService;
        private readonly ConcurrentDictionary<string, InstalledPrinterBM> Printers = new ConcurrentDictionary<string, InstalledPrinterBM>();

        public PrintingManager(IDbService dbService)
        {
            this.dbService = dbService;
            try
            {
                foreach (var printer in dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters()))
                    AddPrinter(printer);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex), "An error ocurred while initializing printers");
            }
        }

        private InstalledPrinterBM AddPrinter(InstalledPrinterBM printer)
        {
            PrinterTypeTR printerType = dbService.GetObject<PrinterTypeTR>(new DbParameters(new BaseParameters
            {
                Name = "PrinterTypeCode", ParameterType = typeof(string), Value = printer.TDT.PrinterType
            }));
            // Printers whose type names no driver DLL get no driver; Print then fails with "Driver not found".
            if (printerType != null && !string.IsNullOrEmpty(printerType.PrinterDriverName))
                printer.AssignADriver(DriverManager.Instance.GetDriverFromFilename(System.IO.Path.GetFileName(printerType.PrinterDriverName)));
            Printers[printer.TDT.PrinterCode] = printer;
            return printer;
        }

        /// <summary>The printer of the code, loaded (with its driver) when it was added after the start.</summary>
        private InstalledPrinterBM GetPrinter(string printerCode)
        {
            if (printerCode != null && Printers.TryGetValue(printerCode, out var printer))
                return printer;
            var loaded = dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters(new BaseParameters
            {
                Name = "PrinterCode", ParameterType = typeof(string), Value = printerCode
            })).FirstOrDefault();
            return loaded == null ? null : AddPrinter(loaded);
        }

        /// <summary>The physical device a printer code prints on; printers sharing a device are scheduled one at a time.</summary>
        public string ResolvePhysicalPrinter(string printerCode)
        {
            GetPrinter(printerCode);
            return PrinterDevices.Resolve(Printers, printerCode);
        }

        /// <summary>Prints each result on its printer, one after the other; the list has one entry per input.</summary>
        public List<PrintResult> SetToPrint(IList<Result> results)
        {
            var printResults = new List<PrintResult>();
            foreach (var i in results)
            {
                try
                {
                    var printer = GetPrinter(i.PrinterCode);
                    if (printer == null)
                    {
                        var notFound = new PrintResult();
                        notFound.AddError(2, $"Printer {i.PrinterCode} not found");
                        printResults.Add(notFound);
                        continue;
                    }
                    printResults.Add(PrinterDevices.Print(PrinterDevices.Resolve(Printers, i.PrinterCode),
                        () => printer.Print(i.PrinterCode, i.RunParameters, i.ReportFile, i.CompanyDBName)));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error setting to print"));
                    printResults.Add(PrintResults.Failed(i.PrinterCode, ex));
                }
            }
            return printResults;
        }
    }
}

/*
 * Decides whether the printer described by the given parameters may be used. An optional "Type"
 * parameter is first taken out of the database filter. The printer is then loaded and checked in
 * order for existence, licence, enabled state and type, returning false at the first failure.
 * Three of the four failure checks set PrinterMessage.
 */
using CylaLia.LabelPrinting.API.Checkers.Interfaces;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    public class Printer2Checker : IPrinterChecker
    {
        /// <summary>
        /// Holds the reason for the last failed check so the caller can read it after PrinterFound
        /// returns false; a successful call leaves the old value in place.
        /// </summary>
        public string PrinterMessage { get; set; }

        public bool PrinterFound(IDbService dbService, params BaseParameters[] parameters)
        {
            // "Type" is not used as a lookup filter; its value is a comma-separated list of
            // allowed printer types, checked after the lookup.
            var printerTypeParam = parameters.Where(c => c.Name == "Type").FirstOrDefault();

            if (printerTypeParam != null && !string.IsNullOrEmpty(printerTypeParam.Name)) {
                // Removing it from a copy keeps the database query filtered only by the other
                // parameters, while the caller's own array stays unchanged.
                List<BaseParameters> paramList = parameters.ToList();
                paramList.Remove(printerTypeParam);
                parameters = paramList.ToArray();
            }


            var printer = dbService.GetObject<InstalledPrinterTR>(new DbParameters(parameters));
            // A lookup with no match is recognised by an empty PrinterCode on the returned object.
            if (string.IsNullOrEmpty(printer.PrinterCode))
            {
                PrinterMessage = "Printer was not found";
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(PrinterMessage);
                return false;
            }
            // A licence failure logs the licensed codes at Info level but leaves PrinterMessage
            // unchanged.
            if (!SingletonBaseClass<LazyValuesClass>.Instance.IsPritnerLicensed(printer.PrinterCode))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(string.Format("Printer [{0}] is not licensed, valid printers: [{1}] ", printer.PrinterCode, string.Join(", ", SingletonBaseClass<LazyValuesClass>.Instance.getPrintersLicensed().ToArray())));
                return false;
            }

            if (!printer.IsEnabled)
            {
                PrinterMessage = "Printer is not enabled";
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(PrinterMessage);
                return false;
            }

            if (printerTypeParam != null && !string.IsNullOrEmpty(printerTypeParam.Name))
            {
                // The split is exact, so "A,B" accepts a printer of type "B", but "A, B" yields "
                // B" and rejects it; a printer with no Type passes whatever list is given.
                var printerTypes = printerTypeParam.Value.ToString().Split(',');
                if (!string.IsNullOrEmpty(printer.Type))
                {
                    if (!printerTypes.Contains(printer.Type))
                    {
                        PrinterMessage = "printer is for other type";
                        return false;
                    }
                }
            }

            return true;
        }
    }
}

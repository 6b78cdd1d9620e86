/*
 * Wraps a PrintingClient web API client built from the server address in GlobalSettings. Failures
 * are logged through GlobalSettings.logger and reported as false or an empty dictionary instead of
 * throwing. Print is the route SAPDocumentHandler uses to queue each label request; it adds the
 * employee and user IDs from GlobalSettings and converts weight and quantity to double. The
 * licensed-printer list gets an extra "--Retrieve from line" entry that SAPDocumentHandler treats
 * as "use each row's printer".
 */
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.LabelPrinting.LabelPrintingAddon
{
    public class PrintingWebClient
    {
        /// <summary>
        /// Created once in the constructor and reused by every call.
        /// </summary>
        PrintingClient printingClient;
        public PrintingWebClient(IKernel kernel)
        {
            this.kernel = kernel;
            var address = kernel.Get<GlobalSettings>().WebAddress;
            if (address.Contains("http"))
            {
                printingClient = new PrintingClient(new Uri(address));
            }
            else
            {
                printingClient = new PrintingClient(new Uri(@"http://" + address));

            }

        }
        private IKernel kernel;
        public bool TestConnection()
        {
            try
            {
                // Only the exact reply "OK" counts as connected. Any other reply returns false,
                // and an exception is logged and also returns false.
                if (printingClient.TestConnection() == "OK")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {

                kernel.Get<GlobalSettings>().logger.Error(e.Message);
                return false;
            }


        }

        public Dictionary<string, string> GetAllPrinters()
        {
            try
            {

                var x = printingClient.GetPrinters();
                return x;




            }
            catch (Exception e)
            {

                kernel.Get<GlobalSettings>().logger.Error(e.Message);
                // Returns a new empty dictionary on failure, so callers can enumerate the result
                // without a null check.
                return new Dictionary<string, string>();
            }


        }
        public Dictionary<string, string> GetAllLicencedPrinters() {
            try
            {
                var printerList = printingClient.GetLicensedPrinters();
                // The sentinel entry is added only when at least one licensed printer exists. An
                // empty result is returned unchanged.
                if (printerList.Any())
                {
                    var result = new Dictionary<string, string>();
                    result.Add("--Retrieve from line", string.Empty);
                    foreach (var i in printerList)
                    {
                        // The indexer overwrites on a duplicate key, so a licensed printer whose
                        // key equals the sentinel would replace its empty value.
                        result[i.Key] = i.Value;
                    }

                    return result;
                }

                return printerList;
            } catch (Exception e) { 
            kernel.Get<GlobalSettings>().logger.Error(e.Message);
            return new Dictionary<string, string>();
            }

}
        /// <summary>
        /// Returns true as soon as InsertARequest returns without throwing; no reply from the
        /// server is inspected.
        /// </summary>
        public bool Print(string company,
             string printer,
             string transaction,
             string docType,
             int docKey,
             int docSubKey,
             string itemCode,
             decimal weight,
             string distNumber,
             string cardCode,
             decimal quantity,
             string header,
             string uom,
             string whsCode,
             string branch,
        List<DictionaryKeyValue> dynamicParameters)
        {
            try
            {
                var employeeId = kernel.Get<GlobalSettings>().EmployeeID;
                var userId = kernel.Get<GlobalSettings>().UserID;
                // Any exception from a conversion is swallowed, leaving that value at 0.
                double w = 0;
                double q = 0;
                try
                {
                    w = Convert.ToDouble(weight);
                }
                catch { }
                try
                {
                    q = Convert.ToDouble(quantity);
                }
                catch { }
                // Arguments follow InsertARequest's order, not Print's: cardCode, distNumber and
                // header come before itemCode, and quantity comes before uom and weight.
                printingClient.InsertARequest(company, printer, transaction, "SAP", employeeId, userId, docType, docKey, docSubKey, cardCode, distNumber, header, itemCode, q, uom, w, string.Empty, "C", whsCode, branch, dynamicParameters);
                return true;

            }
            catch (Exception e)
            {
                kernel.Get<GlobalSettings>().logger.Error(e.Message);
                return false;
            }


        }
    }
}

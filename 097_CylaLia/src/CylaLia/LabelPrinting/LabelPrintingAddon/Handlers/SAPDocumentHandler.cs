/*
 * Turns an SAP Business One document into label print requests. A form type string is first
 * resolved to a configured transaction-type code. GlobalSettings then builds the rows and their
 * parameter lists for that document, and each row is queued through PrintingWebClient.Print. The
 * add and update paths differ in which GlobalSettings query they call and in whether the codes are
 * upper-cased. HandleGetCustomUpdatePrintRequest returns the update rows, paired with their
 * parameter and field-type lists, without printing. HandleAddCustomUpdatePrintRequest prints rows
 * that each carry their own parameter list, and can add a copy count and take the printer from
 * each row.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Data;
using CylaLia.LabelPrinting.WebApiData;
using Ninject;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Handlers
{
    public class SAPDocumentHandler
    {
        /// <summary>
        /// Sentinel printer code, compared case-insensitively with the printercode argument.
        /// PrintingWebClient.GetAllLicencedPrinters puts the same text at the head of the
        /// licensed-printer list.
        /// </summary>
        private const string RetrieveFromLine = "--Retrieve from line";
        /// <summary>
        /// GlobalSettings and PrintingWebClient are resolved from this kernel at each use rather
        /// than stored in fields.
        /// </summary>
        private IKernel kernel;
        public NLog.Logger logger = LogManager.GetCurrentClassLogger();

        public SAPDocumentHandler(IKernel kernel)
        {
            this.kernel = kernel;
        }




        /// <summary>
        /// Returns how many rows PrintingWebClient.Print accepted, not how many rows the query
        /// produced. It is 0 when the query yields no rows or every Print call fails.
        /// </summary>
        public int HandleAddPrintRequest(string typeex, string docentry, string printercode)
        {
            var formtype = GetTypeFormByTypeexHavingUDF(typeex);

            List<List<DictionaryKeyValue>> addictionalParameters = new List<List<DictionaryKeyValue>>();
            // The out argument replaces the empty list created above. The i-th parameter list
            // belongs to the i-th item, so the two sequences are walked in step.
            var items = kernel.Get<GlobalSettings>().GetAddQuery(formtype, docentry, printercode, out addictionalParameters);
            var enumeratorAddictionalParameters = addictionalParameters.GetEnumerator();
            var counter = 0;

            items.ForEach(item =>
                {
                    // MoveNext is called before Current is read, so the first item gets the first
                    // parameter list, the second item the second list, and so on.
                    enumeratorAddictionalParameters.MoveNext();
                    // Neither type is upper-cased here, unlike the update path.
                    if (kernel.Get<PrintingWebClient>().Print(item.CompanyName, item.PrinterName, item.TransactionType, item.DocType, item.DocEntry, item.DocLine, item.ItemCode, item.Weight, item.DistNumber, item.CardCode, item.Quantity, item.Header, item.UoM, item.WhsCode, item.Branch, enumeratorAddictionalParameters.Current))
                        counter++;

                });

            logger.Debug(string.Format("Printed on add [{0}] items", counter));
            return counter;
        }
        /// <summary>
        /// Same flow as HandleAddPrintRequest, but it calls GetUpdateQuery with the form code
        /// upper-cased. The fieldSapTypes output is not used here.
        /// </summary>
        public int HandleUpdatePrintRequest(string typeex, string docentry, string printercode)
        {
            var formtype = GetTypeFormByTypeexHavingUDF(typeex);


            List<List<DictionaryKeyObject>> fieldSapTypes = null;
            List<List<DictionaryKeyValue>> addictionalParameters = new List<List<DictionaryKeyValue>>();

            var items = kernel.Get<GlobalSettings>().GetUpdateQuery(formtype.ToUpper(CultureInfo.InvariantCulture), docentry, printercode, out addictionalParameters, out fieldSapTypes);
            var enumeratorAddictionalParameters = addictionalParameters.GetEnumerator();
            var counter = 0;

            items.ForEach(item =>
                {
                    enumeratorAddictionalParameters.MoveNext();
                    // Upper-casing with the invariant culture keeps the codes the same whatever
                    // the user's locale is.
                    if (kernel.Get<PrintingWebClient>().Print(item.CompanyName, item.PrinterName, item.TransactionType.ToUpper(CultureInfo.InvariantCulture), item.DocType.ToUpper(CultureInfo.InvariantCulture), item.DocEntry, item.DocLine, item.ItemCode, item.Weight, item.DistNumber, item.CardCode, item.Quantity, item.Header, item.UoM, item.WhsCode, item.Branch, enumeratorAddictionalParameters.Current))
                        counter++;
                });


            logger.Debug(string.Format("Printed on update [{0}] items", counter));
            return counter;
        }

        /// <summary>
        /// Builds a new DictionaryKeyValue for each entry, so adding the copy-count entry never
        /// changes the list held in the caller's tuple. Repeated calls therefore do not pile up
        /// extra entries.
        /// </summary>
        private List<DictionaryKeyValue> GetClone(List<DictionaryKeyValue> lst)
        {
            var lstC = new List<DictionaryKeyValue>();

            lst.ForEach(k => { lstC.Add(new DictionaryKeyValue() { ParameterKey = k.ParameterKey, ParameterType = k.ParameterType, ParameterValue = k.ParameterValue }); });
            return lstC;
        }
        /// <summary>
        /// The success count is only logged and not returned, so a failed Print shows up only as a
        /// lower logged number.
        /// </summary>
        public void HandleAddCustomUpdatePrintRequest(List<Tuple<RequestRealFields, List<DictionaryKeyValue>>> requests, string printercode, int numerOfCopies = 0)
        {
            var counter = 0;

            requests.ForEach(req =>
            {
                var item = req.Item1;
                var addictionalParameters = req.Item2;
                var addictionalParameters_NumberOfCopies = GetClone(addictionalParameters);

                // For example, numerOfCopies 3 adds NumberOfCopiesAutoManage with the value "3".
                // The default 0, or any negative value, adds nothing.
                if (numerOfCopies >= 1)
                {
                    addictionalParameters_NumberOfCopies.Add(new DictionaryKeyValue()
                    {
                        ParameterKey = "NumberOfCopiesAutoManage",
                        ParameterType = "Integer",
                        ParameterValue = numerOfCopies.ToString()
                    });
                }

                // If the caller picked the sentinel entry, each row prints on its own Printer
                // value. Otherwise every row goes to printercode.
                var printerToUse = printercode.Equals(RetrieveFromLine, StringComparison.InvariantCultureIgnoreCase) ? item.Printer : printercode;

                if (kernel.Get<PrintingWebClient>().Print(item.CompanyDatabase, printerToUse, item.TransactionType.ToUpper(CultureInfo.InvariantCulture), item.DocumentType.ToUpper(CultureInfo.InvariantCulture), item.DocumentKey, item.DocumentSubKey, item.ItemCode, item.Weight, item.DistNumber, item.CardCode, item.Quantity, item.Header, item.UoM, item.WhsCode, item.Branch, addictionalParameters_NumberOfCopies))
                    counter++;




            });


            logger.Debug(string.Format("Printed [{0}] items", counter));

        }

        /// <summary>
        /// Returns one triple per update row: the row, its parameter list, and its field-type list,
        /// all taken at the same position.
        /// </summary>
        public List<Tuple<RequestFields, List<DictionaryKeyValue>, List<DictionaryKeyObject>>> HandleGetCustomUpdatePrintRequest(string typeex, string docentry, string printercode)
        {
            var formtype = GetTypeFormByTypeexHavingUDF(typeex);
            List<List<DictionaryKeyObject>> fieldSapTypes = new List<List<DictionaryKeyObject>>();
            List<List<DictionaryKeyValue>> addictionalParameters = new List<List<DictionaryKeyValue>>();
            var items = kernel.Get<GlobalSettings>().GetUpdateQuery(formtype.ToUpper(CultureInfo.InvariantCulture), docentry, printercode, out addictionalParameters, out fieldSapTypes);
            var enumeratorAddictionalParameters = addictionalParameters.GetEnumerator();

            var resultTuple = new List<Tuple<RequestFields, List<DictionaryKeyValue>, List<DictionaryKeyObject>>>();

            // The lambda captures index and increments it once per item, so the n-th item pairs
            // with fieldSapTypes.ElementAt(n). fieldSapTypes needs at least as many entries as
            // items, or ElementAt throws ArgumentOutOfRangeException.
            var index = 0;
            items.ForEach(item =>
            {
                enumeratorAddictionalParameters.MoveNext();

                resultTuple.Add(new Tuple<RequestFields, List<DictionaryKeyValue>, List<DictionaryKeyObject>>(item, enumeratorAddictionalParameters.Current, fieldSapTypes.ElementAt(index++)));


            });


            return resultTuple;
        }
        private string getTypeFormByTypeex(string typeex)
        {
            // Both sides are upper-cased with the invariant culture, so "abc" matches "ABC". The
            // first match wins, and its Code is returned, or null when nothing matches.
            var formType = kernel.Get<GlobalSettings>().TTypes.FirstOrDefault(c => c.FormType.ToUpper(CultureInfo.InvariantCulture) == typeex.ToUpper(CultureInfo.InvariantCulture));

            if (formType == null)
            {
                return null;
            }
            return formType.Code;
        }
        public string GetTypeFormByTypeexHavingUDF(string typeex)
        {
            var formTypeCode = getTypeFormByTypeex(typeex);
            // The dash retry runs only when the direct lookup found nothing. For example, "-ABC"
            // with no "-ABC" entry is looked up again as "ABC". The length check keeps an empty
            // string from being indexed.
            if (formTypeCode == null && typeex.Length > 0 && typeex[0] == '-') //is UDF
            {
                var wytypeex = typeex.Substring(1);
                formTypeCode = getTypeFormByTypeex(wytypeex);
            }

            // If the code is still unresolved, the exception message lists every configured
            // FormType to help spot the mismatch.
            if (formTypeCode == null)
                throw new NotImplementedException(string.Format("HandleUpdatePrintRequest - There's no type {0}, avaiables types[{1}]", typeex.ToUpper(CultureInfo.InvariantCulture), string.Join(", ", kernel.Get<GlobalSettings>().TTypes.Select(s => s.FormType).ToArray())));
            return formTypeCode;
        }

    }
}

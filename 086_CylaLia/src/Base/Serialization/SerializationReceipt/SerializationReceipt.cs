/*
 * Handles a goods receipt for serialized items. It checks the header fields of a BusinessItem,
 * fills vendor, warehouse and bin from a scanned barcode, and passes the document to
 * SerializationExtensions to be saved through a Service Layer connection. Most failed checks are
 * reported through a SerializationVerificationResult, but a missing or non-numeric series throws.
 * When bins are chosen manually, checking and saving work from the item's child rows, which are
 * matched against internal batches read by query for the document's DocEntry. The vendor and
 * base-document-type lookups run named resource queries and return empty strings when no row comes
 * back.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Resources;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Serialization.SerializationVerification;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Session;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.Resources;

namespace CylaLia.Base.Serialization.SerializationReceipt
{
    public class SerializationReceipt
    {
        /// <summary>
        /// Backing field for the lazily created shared instance. It is created on the first read of
        /// Manager and reused afterward.
        /// </summary>
        private static SerializationReceipt _manager { get; set; }
        public static SerializationReceipt Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SerializationReceipt();
                }
                return _manager;
            }
        }


        /// <summary>
        /// Throws instead of returning a result, so the whole check stops here. A null, empty or
        /// non-integer series such as "A1" throws, while "12" passes.
        /// </summary>
        private void CheckDocumentSeriesIsFilled(string series)
        {
            Int32 value = 0;

            if (string.IsNullOrEmpty(series) || !int.TryParse(series, out value))
            {
                throw new Exception("You must select Document Series");
            }
        }

        /// <summary>
        /// Runs the checks in order. Each failing check overwrites MessageReturn, so only the last
        /// failing message is returned, while StatusReturnMessage stays true once any check fails.
        /// </summary>
        public SerializationVerificationResult CheckRequireField(WMSConnection conn, BusinessItem value, bool manualBinsSelected)
        {
            SerializationVerificationResult result = new SerializationVerificationResult();
            String card = value["CardCode"].ToString();
            String whs = value["WhsCode"].ToString();
            String binCode = value["BinCode"].ToString();
            String series = value["Series"].ToString();


            // The bin checks below apply only when the warehouse has bins enabled.
            Boolean isActive = conn.BinEnabled(whs);
            dynamic baseDocumentType = value["BaseDocumentType"];

            this.CheckDocumentSeriesIsFilled(series);

            // The vendor may be empty only when the base document type is 59.
            if (string.IsNullOrEmpty(card) && baseDocumentType != 59)
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Vendor must be filled"));
            }

            if (string.IsNullOrEmpty(whs))
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Warehouse must be filled"));
            }

            if (isActive && manualBinsSelected == false)
            {
                if (string.IsNullOrEmpty(binCode))
                {
                    result.StatusReturnMessage = true;
                    result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Bin location must be filled"));
                }

                // The bin must belong to the selected warehouse. The codes are compared ignoring
                // case.
                if (conn.WhsCodeFromBin(binCode).Equals(whs, StringComparison.InvariantCultureIgnoreCase) == false)
                {
                    result.StatusReturnMessage = true;
                    string messageReturn = string.Format(conn.Translator().Translate("This bin location not exist on {0}"), whs);
                    result.MessageReturn = ResponseTools.GetErrorResponse(messageReturn);
                }

            }
            else if (isActive == true && manualBinsSelected == true)
            {

                // Reads DocEntry to look up the internal batches that the child rows must cover.
                int baseEntry = value["DocEntry"];

                List<string> internalBatches = GetInternalBatches(conn, baseEntry);
                bool isAnyBatchMissingInChild = true;

                // An empty batch list leaves the flag false and produces the bin error, the same
                // as an uncovered batch.
                if (internalBatches.Count == 0)
                {
                    isAnyBatchMissingInChild = false;
                }
                else
                {
                    foreach (string batch in internalBatches)
                    {
                        // A batch is covered when some child row has an Id equal to it, ignoring
                        // case. One uncovered batch is enough to clear the flag.
                        if (value.Childs.Where(c => c.Id.Equals(batch, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() == null)
                        {
                            isAnyBatchMissingInChild = false;
                        }
                    }

                }

                if (isAnyBatchMissingInChild == false)
                {
                    result.StatusReturnMessage = true;
                    result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Bin location must be filled"));
                }


            }

            return result;

        }
        public List<string> GetInternalBatches(WMSConnection conn, Int32 baseEntry)
        {
            // The base entry is inserted into the query text by string formatting.
            string query = string.Format(QueryResourceManager.GetResource("SerializationInternalBatchesSIngleColumn"), baseEntry);

            QueryManager quMng = new QueryManager();
            quMng.CommandText = query;
            List<string> internalBatches = new List<string>();

            using (var recordSet = quMng.Execute(conn.Token))
            {
                if (recordSet.RecordCount > 0)
                {
                    // Reads RecordCount rows and moves the cursor forward after each one, taking
                    // the InternalBatch column of the current row each time.
                    for (Int32 index = 0; index < recordSet.RecordCount; index++)
                    {
                        String internalBatch = recordSet.Fields.Item("InternalBatch").Value;
                        internalBatches.Add(internalBatch);
                        recordSet.MoveNext();
                    }


                }

            }
            return internalBatches;
        }

        public void Scanner(WMSConnection conn, BarcodeDecoder decoder, ScannerPlaceholder scannerData)
        {
            var selectedItem = scannerData.BusinessItem;

            // The decoder must parse the raw scan before its getters return the customer and
            // destination.
            decoder.Parse(scannerData.ScannerData.RawData);
            var customer = decoder.GetCustomer();

            // CardCode is overwritten only when the scanned code is a supplier. Otherwise the
            // existing value is kept.
            if (conn.IsSupplier(customer))
            {
                selectedItem["CardCode"] = customer;
            }




            var destination = decoder.GetBinOrWhsCode();

            // A bin code sets both the bin and its owning warehouse, which is read back from the
            // bin just stored. Any other code is resolved to a warehouse, and BinCode is left
            // unchanged.
            if (conn.IsBin(destination))
            {
                selectedItem["BinCode"] = conn.BinCode(destination);
                selectedItem["WhsCode"] = conn.WhsCodeFromBin((string)selectedItem["BinCode"]);
            }
            else
            {
                selectedItem["WhsCode"] = conn.WhsCodeFromBinOrBarOrWhsCode(destination);
            }


        }

        public void SaveReceiptDocument(WMSConnection conn, WMSSession session, BusinessItem value, bool ignoreError, bool manualBinsSelected)
        {
            ServiceLayerConnection serviceLayerConn = ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            // Looks up the numeric user id for the connection's user name. The id is passed to
            // both save calls.
            int userId = conn.ExecuteScalar<int>(@"SELECT ""USERID"" FROM ""OUSR"" WHERE ""USER_CODE"" = " + ParamBuilder.ParseParameter(conn.UserName));

            dynamic baseDocumentTypeToSave;
            // A base document type of zero or less falls back to 20. For example, 0 is saved as
            // 20, while 17 stays 17.
            if (Convert.ToInt32(value["BaseDocumentType"]) <= 0)
            {
                baseDocumentTypeToSave = 20;
            }
            else
            {
                baseDocumentTypeToSave = Convert.ToInt32(value["BaseDocumentType"]);

            }


            if (manualBinsSelected == false)
            {
                // ignoreError is passed on as 1 or 0.
                SerializationExtensions.Manager.SaveReceiptDocument(serviceLayerConn, value["DocEntry"], baseDocumentTypeToSave, value["CardCode"], value["WhsCode"], value["Series"], value["BinCode"], value["Remarks"], userId, (ignoreError ? 1 : 0));
            }
            else
            {
                // With manual bins, the child rows carry the bin data and are passed to the save
                // call as well.
                SubBusinessItems items = value.Childs;

                SerializationExtensions.Manager.SaveReceiptDocumentWithBinData(serviceLayerConn, value["DocEntry"], baseDocumentTypeToSave, value["CardCode"], value["WhsCode"], value["Series"], value["BinCode"], value["Remarks"], userId, (ignoreError ? 1 : 0), items);
            }

        }

        public string GetDefaultVendorForDocument(string token, Int32 BaseEntry)
        {
            string vendor = string.Empty;

            // The recordset is disposed here. Only the first column of the first row is read, and
            // an empty string is returned when no row exists.
            using (var recordSet = GetVendorFromPODocumentByBaseEntry(token, BaseEntry))
            {
                if (recordSet.RecordCount > 0)
                {
                    vendor = recordSet.Fields.Item(0).Value;
                }
            }


            return vendor;
        }

        public string GetBaseDocumentTypeForDocument(string token, Int32 BaseEntry)
        {
            string baseDocumentType = string.Empty;

            // Works like the vendor lookup: the first column of the first row is used, or an empty
            // string when nothing is found.
            using (var recordSet = GetSerializatioBaseDocumentTypeFromPODocumentByBaseEntry(token, BaseEntry))
            {
                if (recordSet.RecordCount > 0)
                {
                    baseDocumentType = recordSet.Fields.Item(0).Value;
                }
            }


            return baseDocumentType;
        }

        /// <summary>
        /// Returns an open recordset that the caller must dispose. The base entry is bound as a
        /// named parameter instead of being formatted into the text.
        /// </summary>
        private CTRecordset GetVendorFromPODocumentByBaseEntry(string token, Int32 BaseEntry)
        {
            QueryManager quMng = new QueryManager();
            quMng.CommandText = QueryResourceManager.GetResource("SerializationVendorFromPODocumentByBaseEntry");
            quMng.AddParameter("BaseEntry", BaseEntry);

            CTRecordset recordSet = quMng.Execute(token);
            return recordSet;
        }

        /// <summary>
        /// Same pattern as the vendor query, using a different named resource query. The caller
        /// must dispose the returned recordset.
        /// </summary>
        private CTRecordset GetSerializatioBaseDocumentTypeFromPODocumentByBaseEntry(string token, Int32 BaseEntry)
        {
            QueryManager quMng = new QueryManager();
            quMng.CommandText = QueryResourceManager.GetResource("SerializatioBaseDocumentTypeFromPODocumentByBaseEntry");

            quMng.AddParameter("BaseEntry", BaseEntry);

            CTRecordset recordSet = quMng.Execute(token);
            return recordSet;
        }


    }
}

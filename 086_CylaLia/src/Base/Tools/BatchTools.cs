/*
 * Generates batch numbers for received items and checks a chosen batch against the item's batch
 * queue order. It also totals batch quantities already booked in a document's lines. When
 * conn.IsPFInstalled is true, the nested Generator gets a batch from BatchNumberGenerator, using
 * document numbers looked up from DocEntry values, and copies the result's dates and statuses into
 * the item. Otherwise it runs a stored procedure under the caller's lockObject. The auto-creation
 * path runs the item workflow once for the first batch, then clones the sub-lines that run
 * produced once for each further batch. The queue check loads the warehouse queue, removes fully
 * selected batches and compares the candidate with the head entry.
 */
using CylaLia.ProcessForce.API.Generators;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using CylaLia.Base.Extensions.Batches;
using CylaLia.Base.BatchManager;
using CylaLia.Connection;
using CylaLia.Tools.Translations;
using CylaLia.Tools.Documents;
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.Placeholders;
using System.Threading;
using CylaLia.WebAPI.Tools;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Base.Extensions.Warehouse;

namespace CylaLia.Base.Tools
{
    /// <summary>
    /// Manager builds one instance on first read and returns that same instance afterwards.
    /// </summary>
    public class BatchTools
    {
        private static BatchTools _batchTools { get; set; }
        public static BatchTools Manager
        {
            get
            {
                if (_batchTools == null)
                {
                    _batchTools = new BatchTools();
                }
                return _batchTools;
            }
        }

        /// <summary>
        /// Generator has the same lazily created Manager; its only instance state is the sapUDFs
        /// name list read by FillUpUserField.
        /// </summary>
        public class Generator
        {
            private static Generator _manager { get; set; }
            public static Generator Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new Generator();
                    }
                    return _manager;
                }
            }
            /// <summary>
            /// Fills value["DistNumber"] with one new batch number. If the add-on is installed,
            /// other batch fields such as expiry and QC status are filled too. If the add-on is not
            /// installed, only DistNumber is written, from the stored procedure's scalar result.
            /// </summary>
            public void GenerateBatchNumber(WMSConnection conn, object lockObject, WebAPI.Model.BusinessItem.BusinessItem value, string itemCode, string classification = "", string revisionCode = "", string revisionDscription = "", bool applyDistNumber = true)
            {
                if (conn.IsPFInstalled)
                {
                    string morDocNum = "";
                    string pickDocNum = "";

                    // The header is searched by name, ignoring case, before the indexer is read,
                    // so an item without MorDocEntry leaves morDocNum as an empty string.
                    if (value.Header.Any(prp => prp.Name.Equals("MorDocEntry", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        string MorDocEntry = value["MorDocEntry"].ToString();
                        long morDocEntryValue;
                        // If the text does not parse, TryParse leaves morDocEntryValue at 0, so
                        // the query looks for DocEntry 0. Because the value is a long, the
                        // formatted SQL only ever gets digits.
                        long.TryParse(MorDocEntry, out morDocEntryValue);
                        long PFDocNum = conn.ExecuteScalar<long>(string.Format("SELECT \"DocNum\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {0}", morDocEntryValue));
                        morDocNum = PFDocNum.ToString();
                    }

                    if (value.Header.Any(prp => prp.Name.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        string PickDocEntry = value["DocEntry"].ToString();
                        long pickDocEntryValue;
                        long.TryParse(PickDocEntry, out pickDocEntryValue);
                        long PFDocNum = conn.ExecuteScalar<long>(string.Format("SELECT \"DocNum\" FROM \"@CT_PF_OPRE\" WHERE \"DocEntry\" = {0}", pickDocEntryValue));
                        pickDocNum = PFDocNum.ToString();
                    }

                    // The flag is true for workflow IDs starting with "PFPICKRECEIPT" in any case,
                    // and it is passed to the generator negated. For example, "pfpickreceipt_x"
                    // gives SAPDocument = true, and the generator receives false.
                    bool SAPDocument = value.WorkflowID.StartsWith("PFPICKRECEIPT", StringComparison.InvariantCultureIgnoreCase);
                    BatchNumberGeneratedResults resultBatchGenerator;
                    // Only the generator call is serialized for callers sharing lockObject;
                    // copying its result into value happens after the lock is released.
                    lock (lockObject)
                    {
                        resultBatchGenerator = GenerateBatchNumber(conn, itemCode, classification, revisionCode, revisionDscription, morDocNum: morDocNum, pickDocNum: pickDocNum, SAPDocument: !SAPDocument);
                    }

                    // With applyDistNumber false, the existing DistNumber is kept, but the other
                    // fields are still offered to FillUpUserField.
                    PreparingObjectForPFGenerator(value, resultBatchGenerator, applyDistNumber);
                    return;
                }

                // The procedure name defaults to CT_WMS_BatchGenerator and is replaced by the
                // "BatchGeneratorSP" configuration value whenever that value is non-empty.
                string spName = "CT_WMS_BatchGenerator";
                string spNameFromConfig = CustomConfig.CustomConfigurationManager.GetReader(conn).ReadValue("BatchGeneratorSP");
                if (!string.IsNullOrEmpty(spNameFromConfig))
                    spName = spNameFromConfig;

                // conn.IsHana selects CALL syntax, and any other database gets EXEC; the name is
                // wrapped in double quotes in both forms.
                var param = conn.IsHana ? "CALL \"" + spName + "\"" : "EXEC \"" + spName + "\"";

                lock (lockObject)
                {
                    value["DistNumber"] = conn.ExecuteScalar<string>(param);
                }

            }
            /// <summary>
            /// Creates noOfCreate batches for one line. items.BusinessItems must hold at least two
            /// entries: index 0 is the document with its bookings in Childs[0], and index 1 is the
            /// line being received. The workflow delegate runs only once, for the first batch.
            /// Every further batch is added by cloning the sub-lines that this run added to the
            /// matching booking, with the new DistNumber. With noOfCreate of 1 or less, no clones
            /// are made.
            /// </summary>
            public void GenerateBatchNumberAutoCreation(WMSConnection conn, object lockObject, BusinessItemPlaceholder items, bool ignoreQuestion, Func<BusinessItemPlaceholder, bool, string, HttpResponseMessage> ProcessItemWorkflow,
                string itemCode, int noOfCreate, string classification = "", string revisionCode = "", string revisionDscription = "", string morDocNum = "", string pickDocNum = "", string printerName = "")
            {
                var globalBI = items.BusinessItems[0];
                var bi = items.BusinessItems[1];

                if (conn.IsPFInstalled)
                {
                    if (bi.Header.Any(prp => prp.Name.Equals("MorDocEntry", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        string MorDocEntry = bi["MorDocEntry"].ToString();
                        long morDocEntryValue;
                        long.TryParse(MorDocEntry, out morDocEntryValue);
                        long PFDocNum = conn.ExecuteScalar<long>(string.Format("SELECT \"DocNum\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {0}", morDocEntryValue));
                        morDocNum = PFDocNum.ToString();
                    }

                    if (bi.Header.Any(prp => prp.Name.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        string PickDocEntry = bi["DocEntry"].ToString();
                        long pickDocEntryValue;
                        long.TryParse(PickDocEntry, out pickDocEntryValue);
                        long PFDocNum = conn.ExecuteScalar<long>(string.Format("SELECT \"DocNum\" FROM \"@CT_PF_OPRE\" WHERE \"DocEntry\" = {0}", pickDocEntryValue));
                        pickDocNum = PFDocNum.ToString();
                    }

                    bool SAPDocument = globalBI.WorkflowID.StartsWith("PFPICKRECEIPT", StringComparison.InvariantCultureIgnoreCase);
                    List<BatchNumberGeneratedResults> resultBatchGenerator;
                    lock (lockObject)
                    {
                        // The list is read at indexes 0 through noOfCreate - 1, so the generator
                        // must return at least noOfCreate results.
                        resultBatchGenerator = GenerateBatchNumber(conn, itemCode, noOfCreate, classification, revisionCode, revisionDscription, morDocNum: morDocNum, pickDocNum: pickDocNum, SAPDocument: !SAPDocument);
                    }
                    // WMSLineNum links the line item to its booking among the document's first
                    // child collection.
                    int bimWMSLineNum = bi["WMSLineNum"];
                    BatchNumberGeneratedResults firstSet = resultBatchGenerator[0];
                    CommonTools.Manager.CheckForbiddenCharacter(firstSet.DistNumber);
                    // The booking is null when the document has no child collection yet or no
                    // entry carries this WMSLineNum.
                    SubBusinessItemContainer matchedBooking = globalBI.Childs.Count > 0 ? globalBI.Childs[0].Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == bimWMSLineNum) : null;

                    matchedBooking = CommonTools.GetItemFromSUWhenInSU(globalBI, matchedBooking);
                    // Counting sub-lines before the workflow runs marks where its additions begin.
                    // For example, a booking with 2 sub-lines that gains 1 gives start 2 and end
                    // 3, so only that new sub-line is cloned.
                    int bookingStartingPosition = matchedBooking == null ? 0 : matchedBooking.SubLines.Count();

                    // The first generated set is applied with DistNumber forced, so the workflow
                    // books the first batch.
                    PreparingObjectForPFGenerator(bi, firstSet, true);
                    // The workflow's response is not used here; what matters is the booking it
                    // writes into globalBI.
                    ProcessItemWorkflow(items, ignoreQuestion, printerName);

                    // A booking created by the workflow itself is looked up again; start stays 0,
                    // so every sub-line of the new booking is cloned.
                    if (matchedBooking == null)
                    {
                        matchedBooking = globalBI.Childs[0].Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == bimWMSLineNum);
                    }
                    int bookingEndingPosition = matchedBooking.SubLines.Count();
                    var helperMatchedBooking = CommonTools.GetItemFromSUWhenInSU(globalBI, matchedBooking);
                    // A different object means the booking now sits in a storage unit. In that
                    // case, start is set to count - 1 and end to count, so only the last sub-line
                    // is cloned.
                    if (helperMatchedBooking != matchedBooking)
                    {
                        matchedBooking = helperMatchedBooking;
                        bookingEndingPosition = matchedBooking.SubLines.Count(); bookingStartingPosition = matchedBooking.SubLines.Count() - 1;
                    }
                    // Index 0 was already booked through the workflow, so cloning starts at 1.
                    for (int x = 1; x < noOfCreate; x++)
                    {
                        BatchNumberGeneratedResults generatedSet = resultBatchGenerator[x];
                        // The end position is fixed before cloning, so clones appended in this
                        // pass are never cloned again, and each batch copies the same original
                        // range.
                        for (int i = bookingStartingPosition; i < bookingEndingPosition; i++)
                        {
                            var clone = (SubBusinessItemContainer)matchedBooking.SubLines[i].Clone();
                            int cloneLineId = clone["LineId"];
                            clone["DistNumber"] = generatedSet.DistNumber;
                            // The new LineId is the sub-line count before Add, that is, the
                            // clone's own index. For example, with 3 sub-lines, the clones for two
                            // extra batches get LineIds 3 and 4.
                            clone["LineId"] = matchedBooking.SubLines.Count;
                            matchedBooking.SubLines.Add(clone);
                            // The bin allocation is found by the original LineId and re-keyed to
                            // the clone's LineId. A sub-line without an allocation is cloned
                            // without one.
                            var cloneBinAllocation = (SubBusinessItemContainer)matchedBooking.BinAllocations.FirstOrDefault(prp => prp.Properties["LineId"] == cloneLineId)?.Clone();
                            if (cloneBinAllocation != null)
                            {
                                cloneBinAllocation["LineId"] = clone["LineId"];
                                matchedBooking.BinAllocations.Add(cloneBinAllocation);
                            }
                            // The booking grows by the line quantity once per clone. For example,
                            // with Quantity 5, noOfCreate 3 and one cloned sub-line, the booking
                            // grows by 10 after the workflow's own booking.
                            matchedBooking["Quantity"] += bi["Quantity"];
                        }
                    }
                    return;
                }
                {
                // Without the add-on, each batch number comes from the stored procedure, chosen
                // the same way as in GenerateBatchNumber.
                string spName = "CT_WMS_BatchGenerator";
                string spNameFromConfig = CustomConfig.CustomConfigurationManager.GetReader(conn).ReadValue("BatchGeneratorSP");
                if (!string.IsNullOrEmpty(spNameFromConfig))
                    spName = spNameFromConfig;

                var param = conn.IsHana ? "CALL \"" + spName + "\"" : "EXEC \"" + spName + "\"";
                // This first call is made under lockObject, like the calls for the clones
                // below.
                string generatedVal;
                lock (lockObject)
                {
                    generatedVal = conn.ExecuteScalar<string>(param);
                }
                bi["DistNumber"] = generatedVal;
                // The first value is checked before the workflow books it, and each clone value is
                // checked as it is fetched.
                CommonTools.Manager.CheckForbiddenCharacter(bi["DistNumber"]);
                int bimWMSLineNum = bi["WMSLineNum"];
                SubBusinessItemContainer matchedBooking = globalBI.Childs.Count > 0 ? globalBI.Childs[0].Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == bimWMSLineNum) : null;
                // On this path, the storage-unit lookup only runs for a booking that already
                // exists.
                if (matchedBooking != null)
                    matchedBooking = CommonTools.GetItemFromSUWhenInSU(globalBI, matchedBooking);
                int bookingStartingPosition = matchedBooking == null ? 0 : matchedBooking.SubLines.Count();
                // The storage unit is resolved before the workflow runs, so the start index
                // comes from the same line the loop walks.
                ProcessItemWorkflow(items, ignoreQuestion, printerName);

                // As on the add-on path, a booking first created by the workflow keeps start 0, so
                // all of its sub-lines are cloned.
                if (matchedBooking == null)
                {
                    matchedBooking = globalBI.Childs[0].Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == bimWMSLineNum);
                }
                var helperMatchedBooking = CommonTools.GetItemFromSUWhenInSU(globalBI, matchedBooking);
                // When the workflow has moved the line into a storage unit, only the new line's
                // last sub-line is cloned, as on the add-on path.
                if (helperMatchedBooking != matchedBooking)
                {
                    matchedBooking = helperMatchedBooking;
                    bookingStartingPosition = matchedBooking.SubLines.Count() - 1;
                }
                // The end is taken after any storage-unit switch, so it matches the line being
                // walked.
                int bookingEndingPosition = matchedBooking.SubLines.Count();
                // Each extra batch makes its own procedure call. Each call first sleeps 40 ms
                // while holding lockObject, so other callers on the same lock wait as well;
                // noOfCreate 4 adds three calls and at least 120 ms.
                for (int x = 1; x < noOfCreate; x++)
                {
                    string generatedValForClones = "";
                    lock (lockObject)
                    {
                        System.Threading.Thread.Sleep(40);
                        generatedValForClones = conn.ExecuteScalar<string>(param);
                        CommonTools.Manager.CheckForbiddenCharacter(generatedValForClones);
                    }
                    for (int i = bookingStartingPosition; i < bookingEndingPosition; i++)
                    {
                        var clone = (SubBusinessItemContainer)matchedBooking.SubLines[i].Clone();
                        int cloneLineId = clone["LineId"];
                        clone["DistNumber"] = generatedValForClones;
                        clone["LineId"] = matchedBooking.SubLines.Count;
                        matchedBooking.SubLines.Add(clone);
                        var cloneBinAllocation = (SubBusinessItemContainer)matchedBooking.BinAllocations.FirstOrDefault(prp => prp.Properties["LineId"] == cloneLineId)?.Clone();
                        if (cloneBinAllocation != null)
                        {
                            cloneBinAllocation["LineId"] = clone["LineId"];
                            matchedBooking.BinAllocations.Add(cloneBinAllocation);
                        }
                        matchedBooking["Quantity"] += bi["Quantity"];
                    }
                }
                }
            }

            /// <summary>
            /// Wraps BatchNumberGenerator.GenerateBatch for one batch, passing the connection
            /// token; note that SAPDocument goes before the document numbers in that call.
            /// </summary>
            private BatchNumberGeneratedResults GenerateBatchNumber(WMSConnection conn, string itemCode, string classification = "", string revisionCode = "", string revisionDscription = "", string morDocNum = "", string pickDocNum = "", bool SAPDocument = false)
            {
                return BatchNumberGenerator.GenerateBatch(conn.Token, itemCode,
                    classification,
                    revisionCode,
                    revisionDscription, SAPDocument, morDocNum, pickDocNum);
            }
            /// <summary>
            /// Same as the single overload, but requests noOfCreate results in one call.
            /// </summary>
            private List<BatchNumberGeneratedResults> GenerateBatchNumber(WMSConnection conn, string itemCode, int noOfCreate, string classification = "", string revisionCode = "", string revisionDscription = "", string morDocNum = "", string pickDocNum = "", bool SAPDocument = false)
            {
                return BatchNumberGenerator.GenerateBatch(conn.Token, itemCode,
                    classification,
                    revisionCode,
                    revisionDscription, noOfCreate, SAPDocument, morDocNum, pickDocNum);
            }
            /// <summary>
            /// Copies a generator result into the item. DistNumber is overwritten only when
            /// applyDistNumber is true; every other field goes through FillUpUserField, so values
            /// already filled are kept. ExpiryTime is written as "HHmm", for example 14:05 becomes
            /// "1405".
            /// </summary>
            private void PreparingObjectForPFGenerator(WebAPI.Model.BusinessItem.BusinessItem value, BatchNumberGeneratedResults resultBatchGenerator, bool applyDistNumber = true)
            {
                if (applyDistNumber)
                    value["DistNumber"] = resultBatchGenerator.DistNumber;
                FillUpUserField(value, "ExpDate", resultBatchGenerator.ExpiryDate);
                FillUpUserField(value, "ConsDate", resultBatchGenerator.ConsumeDate);
                FillUpUserField(value, "SupNumber", resultBatchGenerator.SuppNumber);
                FillUpUserField(value, "ExpiryTime", resultBatchGenerator.ExpiryTime.ToString("HHmm"));
                FillUpUserField(value, "InDate", resultBatchGenerator.InspectionDate);
                FillUpUserField(value, "LstInDate", resultBatchGenerator.LastInspectionDate);
                FillUpUserField(value, "NxtInDate", resultBatchGenerator.NextInspectionDate);
                FillUpUserField(value, "QCStatus", resultBatchGenerator.QCStatus);
                FillUpUserField(value, "Status", resultBatchGenerator.Status);
                FillUpUserField(value, "Revision", resultBatchGenerator.Revision);
                FillUpUserField(value, "RevisionDesc", resultBatchGenerator.RevisionDscription);
                FillUpUserField(value, "WCoDate", resultBatchGenerator.WarningConsumeDate);
                FillUpUserField(value, "WExDate", resultBatchGenerator.WarningExpiryDate);
            }

            /// <summary>
            /// Names that, when absent from the header, are added as header properties instead of
            /// user fields. Of the fields filled above, only ExpDate and InDate are in this list.
            /// </summary>
            private List<String> sapUDFs = new List<string>() { "MnfSerial", "LotNumber", "ExpDate", "MnfDate", "InDate", "Notes" };

            /// <summary>
            /// Lookup order: a header property with the name (ignoring case) is set only if not
            /// already filled. Otherwise, a name in sapUDFs is added to the header. Otherwise, a
            /// matching user field is set only if not filled, or a new user field is added. New
            /// DateTime values get the BODate data type. A filled value is never replaced.
            /// </summary>
            private void FillUpUserField(WebAPI.Model.BusinessItem.BusinessItem bi, string name, object value)
            {
                var foundProp = bi.Header.FirstOrDefault(prp => prp.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
                if (foundProp == null)
                {

                    if (sapUDFs.Exists(prp => prp.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        if (value is DateTime)
                            bi.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty() { Name = name, Value = value, DataType = global::PropertyDataType.BODate });
                        else
                            bi.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty() { Name = name, Value = value });
                        return;
                    }

                    foundProp = bi.UserFields.FirstOrDefault(prp => prp.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
                    if (foundProp == null)
                    {
                        if (value is DateTime)
                            bi.UserFields.Add(new WebAPI.Model.BusinessItem.BusinessProperty() { Name = name, Value = value, DataType = global::PropertyDataType.BODate });
                        else
                            bi.UserFields.Add(new WebAPI.Model.BusinessItem.BusinessProperty() { Name = name, Value = value });
                        return;
                    }
                    else
                    {
                        if (!foundProp.FieldIsFilled())
                        {
                            foundProp.Value = value;
                            return;
                        }
                    }
                }
                else
                {
                    if (!foundProp.FieldIsFilled())
                    {
                        foundProp.Value = value;

                    }
                }
            }
        }
        /// <summary>
        /// Returns the queue entry the batch is compared against, with Header["Valid"] set to 1 or
        /// 0. The queue is loaded with bin detail when the warehouse is bin-enabled. A batch whose
        /// selected total equals its on-hand total across queue entries is added to
        /// batchesToExclude before filtering. For example, 10 selected of 10 on hand excludes the
        /// batch, while 9 of 10 keeps it.
        /// </summary>
        private SimpleBusinessItem CheckBatchQueue(TransactionWMS transactionWMS, WMSConnection connection, string batchToValidate, string itemCode, string whsCode, List<string> batchesToExclude, IEnumerable<IGrouping<string, SubBusinessItemContainer>> alreadySelectedBatches)
        {
            List<SimpleBusinessItem> listBatchQueue = new List<SimpleBusinessItem>();

            if (connection.BinEnabled(whsCode))
            {
                listBatchQueue = ItemQuantityTools.ManageBatch.Manager.PreparelistBatchQueueWhsWithBin(transactionWMS, connection, itemCode, whsCode);
            }
            else
            {
                listBatchQueue = ItemQuantityTools.ManageBatch.Manager.PreparelistBatchQueueWhs(transactionWMS, connection, itemCode, whsCode);
            }

            foreach (var itm in alreadySelectedBatches)
            {
                double currBatchQty = itm.Sum(sbi => (double)sbi["Quantity"]);
                double qtyAvailable = listBatchQueue.Where(prp => prp.Header["DistNumber"].Equals(itm.Key, StringComparison.InvariantCultureIgnoreCase)).Sum(prp => (double)prp.Header["OnHandQty"]);
                if (currBatchQty == qtyAvailable)
                {
                    // batchesToExclude is the caller's list, so these additions remain visible to
                    // the caller after return.
                    batchesToExclude.Add(itm.Key);
                }
            }

            listBatchQueue.RemoveAll(prp => batchesToExclude.Contains(prp.Header["DistNumber"]));
            // When nothing is left in the queue, a bare item with only Valid = 1 is returned, so
            // callers must not expect DistNumber or Loc on it.
            if (listBatchQueue.Count == 0)
                return new SimpleBusinessItem()
                {
                    Header =
                    {
                        ["Valid"] = 1
                    }
                };
            return GetBatchQuenResult(connection, listBatchQueue, itemCode, batchToValidate);
        }

        /// <summary>
        /// Entry 0 is treated as the queue head. The candidate is valid when any entry sharing
        /// entry 0's sort key has its DistNumber, so ties are accepted. For example, if A and B
        /// share the earliest ExpDate and C's is later, B is valid and C is not. Entry 0 itself is
        /// changed and returned.
        /// </summary>
        private SimpleBusinessItem GetBatchQuenResult(WMSConnection conn, List<SimpleBusinessItem> listBatchQueue, string itemCode, string batchToValidate)
        {
            switch (conn.GetBatchQueueType(itemCode))
            {
                case BatchQueueType.FEFO:
                    // FEFO compares both ExpDate and U_ExpiryTime, even though the order fragment
                    // built below adds U_ExpiryTime only when the add-on is installed.
                    if (listBatchQueue.Exists(prp => (prp.Header["ExpDate"] == listBatchQueue[0].Header["ExpDate"] && (prp.Header["U_ExpiryTime"] == listBatchQueue[0].Header["U_ExpiryTime"]))
                    && prp.Header["DistNumber"].ToString().Equals(batchToValidate, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        listBatchQueue[0].Header["Valid"] = 1;

                    }
                    else
                    {
                        listBatchQueue[0].Header["Valid"] = 0;
                    }
                    return listBatchQueue[0];
                case BatchQueueType.FMFO:
                    if (listBatchQueue.Exists(prp => prp.Header["MnfDate"] == listBatchQueue[0].Header["MnfDate"]
                    && prp.Header["DistNumber"].ToString().Equals(batchToValidate, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        listBatchQueue[0].Header["Valid"] = 1;

                    }
                    else
                    {
                        listBatchQueue[0].Header["Valid"] = 0;
                    }
                    return listBatchQueue[0];
                case BatchQueueType.FIFO:
                // FIFO and any other queue type compare on InDate.
                default:
                    if (listBatchQueue.Exists(prp => prp.Header["InDate"] == listBatchQueue[0].Header["InDate"]
                    && prp.Header["DistNumber"].ToString().Equals(batchToValidate, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        listBatchQueue[0].Header["Valid"] = 1;

                    }
                    else
                    {
                        listBatchQueue[0].Header["Valid"] = 0;
                    }
                    return listBatchQueue[0];
            }
        }

        /// <summary>
        /// Already selected batches come from the GetSelectedBatches extension, filtered by
        /// itemCode.
        /// </summary>
        public SimpleBusinessItem CheckBatchQueueWithParent(TransactionWMS transactionWMS, WMSConnection connection, WebAPI.Model.BusinessItem.BusinessItem bi, string batchToValidate, string itemCode, string whsCode, List<string> batchesToExclude)
        {
            var alreadySelectedBatches = bi.GetSelectedBatches(itemCode);
            return CheckBatchQueue(transactionWMS, connection, batchToValidate, itemCode, whsCode, batchesToExclude, alreadySelectedBatches);
        }
        public SimpleBusinessItem CheckBatchQueueWithLine(TransactionWMS transactionWMS, WMSConnection connection, WebAPI.Model.BusinessItem.BusinessItem bi, string batchToValidate, string itemCode, string whsCode, List<string> batchesToExclude)
        {
            // Groups every entry in the first child collection by DistNumber; no item-code filter
            // is applied here.
            var alreadySelectedBatches = bi.Childs[0].Properties.GroupBy(gsbi => (string)gsbi["DistNumber"]);
            return CheckBatchQueue(transactionWMS, connection, batchToValidate, itemCode, whsCode, batchesToExclude, alreadySelectedBatches);
        }

        /// <summary>
        /// The translated template must keep the {0}, {1} and {2} placeholders. Bin-enabled
        /// warehouses also show the head batch's Loc.
        /// </summary>
        public HttpResponseMessage ReturnBatchQueueConfirmation(WMSConnection conn, SimpleBusinessItem queueResult, string whsCode, BatchQueueType batchQueueType, string loginAuthorization = "")
        {
            Translator translator = conn.Translator();
            string msg = conn.BinEnabled(whsCode)
                             ? string.Format(translator.Translate("Are you sure to select not based on {2}? First batch it '{0}' on bin '{1}'"), queueResult.Header["DistNumber"], queueResult.Header["Loc"], batchQueueType.ToString())
                             : string.Format(translator.Translate("Are you sure to select not based on {1}? First batch it '{0}'"), queueResult.Header["DistNumber"], batchQueueType.ToString());

            string NoStr = translator.Translate("No");
            string YesStr = translator.Translate("Yes");

            return WebAPI.Tools.ResponseTools.GetConfirmationResponse(msg, YesStr, NoStr, loginAuthorization);
        }

        /// <summary>
        /// Sums the quantity of batch distNumber already booked for itemCode in whsCode. A line
        /// counts when its item matches and it either has no WhsCode property or the same one.
        /// Lines on license plates that are not in the database, or are marked Save, are included.
        /// BatchNumbers are used when a line has any; otherwise SubLines are used. A positive
        /// binAbsEntry keeps only entries whose LineId has an allocation on that bin. With
        /// checkOverRelQtty, each entry adds max(Quantity - RelQtty, 0): Quantity 10 with RelQtty 4
        /// adds 6, and with RelQtty 12 it adds 0.
        /// </summary>
        public double BatchQtyExistInLines(WebAPI.Model.BusinessItem.BusinessItem value, string itemCode, string whsCode, string distNumber, int binAbsEntry = 0, bool checkOverRelQtty = false)
        {
            if (value.Childs.Count() == 0)
                return 0;

            var linesWithItem = value.Childs[0].Properties
                .Where(prp => prp.GetValue<string>("ItemCode", string.Empty).EqualsICIC(itemCode) &&
                ((!prp.Properties.Exists(k => k.Name.EqualsICIC("WhsCode"))) || (prp.Properties.Exists(e => e.Name.EqualsICIC("WhsCode")) && prp.GetValue<string>("WhsCode").EqualsICIC(whsCode)))).ToList();

            double sumQtyExists = 0;
            // Each included license plate is read through Childs[0], so it must have at least one
            // child collection.
            value.LicensePlates.Where(lpl => lpl["InDB"] == false || lpl.GetValue<bool>("Save", false)).ToList().ForEach(bi =>
            {
                linesWithItem.AddRange(bi.Childs[0].Properties
              .Where(prp => prp.GetValue<string>("ItemCode", string.Empty).EqualsICIC(itemCode) &&
              ((!prp.Properties.Exists(k => k.Name.EqualsICIC("WhsCode"))) || (prp.Properties.Exists(e => e.Name.EqualsICIC("WhsCode")) && prp.GetValue<string>("WhsCode").EqualsICIC(whsCode)))));
            });
            foreach (var batchInLine in linesWithItem)
            {
                IEnumerable<SubBusinessItemContainer> batchesInLine;
                if (batchInLine.BatchNumbers.Count != 0)
                {
                    if (binAbsEntry > 0)
                    {
                        var lineIds = batchInLine.BinAllocations.Where(prp => prp.Properties["BinAbsEntry"] == binAbsEntry).Select(prp => (int)prp.Properties["LineId"]).ToList();
                        batchesInLine = batchInLine.BatchNumbers.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber) && lineIds.Contains((int)pr.Properties["LineId"]));
                    }
                    else
                        batchesInLine = batchInLine.BatchNumbers.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber));
                }
                else
                {
                    if (binAbsEntry > 0)
                    {
                        var lineIds = batchInLine.SubLines.Where(prp => prp.GetValue<string>("DistNumber").EqualsICIC(distNumber)).Select(prp => (int)prp.Properties["LineId"]).ToList();
                        // In the sub-line path with a bin, the summed entries are bin allocations,
                        // so Quantity comes from the allocation rows.
                        batchesInLine = batchInLine.BinAllocations.Where(pr => pr.GetValue<int>("BinAbsEntry") == binAbsEntry && lineIds.Contains((int)pr.Properties["LineId"]));
                        if (checkOverRelQtty)
                        {
                            // With checkOverRelQtty, the allocations found are mapped back to
                            // their sub-lines, because RelQtty is read from the sub-lines.
                            lineIds = batchesInLine.Select(prp => (int)prp.Properties["LineId"]).ToList();
                            batchesInLine = batchInLine.SubLines.Where(pr => lineIds.Contains((int)pr.Properties["LineId"]));
                        }
                    }
                    else
                        batchesInLine = batchInLine.SubLines.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber));
                }

                if (batchesInLine != null)
                {
                    if (!checkOverRelQtty)
                        sumQtyExists = sumQtyExists + batchesInLine.Sum(prop => prop.GetValue<double>("Quantity"));
                    else
                        sumQtyExists = sumQtyExists + batchesInLine.Sum(prop => Math.Max(prop.GetValue<double>("Quantity") - prop.GetValue<double>("RelQtty", 0), 0));
                }


            }

            return sumQtyExists;
        }

        /// <summary>
        /// Sums RelQtty, treated as 0 when absent, over sub-lines of matching lines that carry
        /// distNumber. Line selection follows BatchQtyExistInLines, but license plates and
        /// BatchNumbers are not considered.
        /// </summary>
        public double BatchQtyPreselectedExistInLines(WebAPI.Model.BusinessItem.BusinessItem value, string itemCode, string whsCode, string distNumber, int binAbsEntry = 0)
        {
            if (value.Childs.Count() == 0)
                return 0;

            var linesWithItem = value.Childs[0].Properties
                .Where(prp => prp.GetValue<string>("ItemCode", string.Empty).EqualsICIC(itemCode) &&
                ((!prp.Properties.Exists(k => k.Name.EqualsICIC("WhsCode"))) || (prp.Properties.Exists(e => e.Name.EqualsICIC("WhsCode")) && prp.GetValue<string>("WhsCode").EqualsICIC(whsCode)))).ToList();

            double sumQtyExists = 0;

            foreach (var batchInLine in linesWithItem)
            {
                IEnumerable<SubBusinessItemContainer> batchesInLine;

                batchesInLine = batchInLine.SubLines.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber));


                if (batchesInLine != null)
                {
                    sumQtyExists = sumQtyExists + batchesInLine.Sum(prop => prop.GetValue<double>("RelQtty", 0));
                }

            }

            return sumQtyExists;
        }

        /// <summary>
        /// Builds an ORDER BY fragment for the item's queue type, using MAX so it fits grouped
        /// queries. A non-empty tableId gets a trailing dot. For example, "T0" with FEFO and the
        /// add-on gives MAX(T0."ExpDate") ASC, MAX(T0."U_ExpiryTime") ASC.
        /// </summary>
        public string GetOrderByQueryBatchQueue(WMSConnection conn, string itemCode, string tableId = "")
        {
            if (!string.IsNullOrEmpty(tableId))
            {
                tableId += ".";
            }
            var sortCond = "";
            switch (conn.GetBatchQueueType(itemCode))
            {
                case BatchQueueType.FEFO:
                    if (conn.IsPFInstalled)
                    {
                        sortCond = "MAX(" + tableId + "\"ExpDate\") ASC, MAX(" + tableId + "\"U_ExpiryTime\") ASC";
                    }
                    else
                    {
                        sortCond = "MAX(" + tableId + "\"ExpDate\") ASC";
                    }
                    break;
                case BatchQueueType.FMFO:
                    sortCond = "MAX(" + tableId + "\"MnfDate\") ASC";
                    break;
                case BatchQueueType.FIFO:
                default:
                    sortCond = "MAX(" + tableId + "\"InDate\") ASC";
                    break;
            }

            return sortCond;
        }

        /// <summary>
        /// Like BatchQtyExistInLines, but sums QuantityBaseUnits. ItemCode and WhsCode must both
        /// match here, and license plates are not included. With a bin, each selected entry adds
        /// the QuantityBaseUnits of the allocations on that bin with the same LineId.
        /// </summary>
        public double BatchQtyBaseUnitsExistInLines(WebAPI.Model.BusinessItem.BusinessItem value, string itemCode, string whsCode, string distNumber, int binAbsEntry = 0)
        {
            if (value.Childs.Count() == 0)
                return 0;
            List<SubBusinessItemContainer> linesWithItem = value.Childs[0].Properties
                .Where(prp => prp.GetValue<string>("ItemCode").EqualsICIC(itemCode) && prp.GetValue<string>("WhsCode").EqualsICIC(whsCode)).ToList();
            double sumQtyExists = 0;
            foreach (var batchInLine in linesWithItem)
            {
                IEnumerable<SubBusinessItemContainer> batchesInLine;
                if (batchInLine.BatchNumbers.Count != 0)
                {
                    if (binAbsEntry > 0)
                    {
                        var lineIds = batchInLine.BinAllocations.Where(prp => prp.Properties["BinAbsEntry"] == binAbsEntry).Select(prp => prp.Properties["LineId"]).ToList();

                        batchesInLine = batchInLine.BatchNumbers.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber) && lineIds.Contains(pr.Properties["LineId"]));
                    }
                    else

                        batchesInLine = batchInLine.BatchNumbers.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber));
                }
                else
                {
                    if (binAbsEntry > 0)
                    {
                        var lineIds = batchInLine.SubLines.Where(prp => prp.GetValue<string>("DistNumber").EqualsICIC(distNumber)).Select(prp => prp.Properties["LineId"]).ToList();

                        batchesInLine = batchInLine.BinAllocations.Where(pr => pr.GetValue<int>("BinAbsEntry") == binAbsEntry && lineIds.Contains(pr.Properties["LineId"]));
                    }
                    else
                        batchesInLine = batchInLine.SubLines.Where(pr => pr.GetValue<string>("DistNumber").EqualsICIC(distNumber));
                }

                if (batchesInLine != null)
                {
                    if (binAbsEntry > 0)
                    {
                        foreach (var batch in batchesInLine)
                        {
                            sumQtyExists = sumQtyExists + batchInLine.BinAllocations.Where(prp => prp.Properties["BinAbsEntry"] == binAbsEntry && prp.Properties["LineId"] == batch["LineId"])
                                .Sum(prop => prop.GetValue<double>("QuantityBaseUnits"));
                        }
                        // The bin-based total has already been added, so the line-level sum below
                        // is skipped.
                        continue;
                    }

                    sumQtyExists = sumQtyExists + batchesInLine.Sum(prop => prop.GetValue<double>("QuantityBaseUnits"));
                }
            }
            return sumQtyExists;
        }
    }
}

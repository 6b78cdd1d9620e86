/*
 * Writes picking results from incoming line containers into SAP Business One DI API objects: pick
 * list lines with their batch, serial and bin rows, and the batch or serial rows of the base
 * document a line came from. UpdatePickList walks the pick list lines and matches each one to an
 * incoming line by PickLineNum. It sets the picked and released quantities, then passes each sub
 * line to the private AddOrUpdate helpers. Those helpers return the batch or serial row index,
 * which the bin helper stores as SerialAndBatchNumbersBaseLine. The three AfterPick methods each
 * load one base document, check that the new quantity fits its line, append or grow a batch or
 * serial row and save; before any throw they roll back an open transaction.
 * UpdateBaseObjectsForPickList only dispatches to IPickAndPackDocumentsTools by base document
 * type, and UpdateRevSerialsPickList writes directly to the PKL2 table with SQL.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WMS.API.Tools;
using CylaLia.WMS.API.Services.PickAndPack2;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    internal class DocumentHelper
    {
        /// <summary>
        /// Scale factor for six decimal places, used by GetSAPRounded to detect and round up digits
        /// beyond the sixth.
        /// </summary>
        private const int DocumentPrecissionCorrect = 1000000;

        /// <summary>
        /// True when the value has no fractional part, judged by comparing it with its truncation.
        /// </summary>
        public static bool IsInteger(double number)
        {
            return number == Math.Truncate(number);
        }

        /// <summary>
        /// Rounds a quantity up to six decimal places. Values already exact at that scale come back
        /// unchanged, e.g. 2.5 gives 2500000, which is whole. Otherwise the scaled value is
        /// truncated, one unit is added and the result is scaled back, e.g. 0.3333333 gives
        /// 333333.3, then 333334, so 0.333334 is returned.
        /// </summary>
        public static double GetSAPRounded(double value)
        {
            var documentPrecission = value * DocumentPrecissionCorrect;
            if (IsInteger(documentPrecission))
                return value;
            double newQtty = ((Math.Truncate(documentPrecission) + 1) / DocumentPrecissionCorrect);
            return newQtty;
        }

        /// <summary>
        /// Forwards the incoming lines to the base document updater that matches the base document
        /// type. Lines typed "None" are dropped first. The type is read from the first line of the
        /// unfiltered list, so all lines are expected to share one base document type. Types other
        /// than the three handled here do nothing.
        /// </summary>
        public static void UpdateBaseObjectsForPickList(WMSConnection connection, SubBusinessItemContainers lines, Translator translator, IPickAndPackDocumentsTools documentTools)
        {
            var workingLines = new SubBusinessItemContainers();
            // Only lines whose Type is not "None" reach the document tools; the unfiltered list is
            // still used below to read the base type.
            workingLines.AddRange(lines.Where(prp => !prp.Properties.GetValue<string>("Type").Equals("None")).ToList());
            var line = lines.FirstOrDefault();
            // An empty input list makes the whole call a no-op.
            if (line == null)
                return;
            var baseDocumentType = (BoObjectTypes)line["BaseDocumentType"];
            switch (baseDocumentType)
            {
                case BoObjectTypes.oOrders:
                case BoObjectTypes.oInvoices:
                    {
                        documentTools.PickAndpackUpdateBaseDocument(connection, workingLines);
                        break;
                    }
                case BoObjectTypes.oInventoryTransferRequest:
                    {
                        documentTools.PickAndpackUpdateBaseStockTransferDocument(connection, workingLines);
                        break;
                    }

                case BoObjectTypes.oProductionOrders:
                    {
                        documentTools.PickAndpackUpdateBaseProductionOrder(connection, workingLines);
                        break;
                    }

            }
        }

        /// <summary>
        /// Sets RelQtty to 1 and PickQtty to 0 in PKL2 for every sub line of every line, one UPDATE
        /// per sub line. Each row is matched by pick list entry, bin and PKL2 line number, with
        /// ObjType fixed at 156. Nothing is batched or checked, so the statements run in the
        /// caller's transaction, if there is one.
        /// </summary>
        public static void UpdateRevSerialsPickList(WMSConnection conn, int pickAbsEntry, List<SubBusinessItemContainer> lines)
        {
            lines.ForEach(item =>
            {
                item.SubLines.ForEach(subl =>
                {
                    string pickSql = string.Format("update \"PKL2\" set \"RelQtty\" = 1, \"PickQtty\" = 0  WHERE \"ObjType\" = 156 and \"AbsEntry\" = {0} and \"BinAbs\" = {1} and \"Pkl2LinNum\" = {2} ", pickAbsEntry, subl.GetValue<int>("BinAbs"), subl.GetValue<int>("Pkl2LinNum"));
                    conn.ExecuteQuery(pickSql);
                });
            });
        }

        /// <summary>
        /// Applies the incoming lines to the pick list line collection. For each pick list line
        /// whose number matches a line's PickLineNum it adjusts picked and released quantities,
        /// then adds batch, serial or bin rows according to the line's Type. Pick list lines with
        /// no matching incoming line are left untouched. The method changes the DI objects in
        /// memory only; saving the pick list is left to the caller.
        /// </summary>
        public static void UpdatePickList(WMSConnection conn, PickLists_Lines pickListLines, SubBusinessItemContainers lines)
        {
            var pickLinesCount = pickListLines.Count;
            var isAllowPickListWithEmptyBinLocation = conn.IsAllowPickListWithEmptyBinLocation();
            int index = 0;
            // With no incoming lines nothing is changed; the empty-bin setting read above is not
            // used anywhere in this method.
            if (!lines.Any()) return;
            for (int i = 0; i < pickLinesCount; i++)
            {
                double MultiplyUoM = 1;
                pickListLines.SetCurrentLine(i);
                int pickListLineNum = pickListLines.LineNumber;
                // Finds the incoming line for this pick list line; if several lines share the same
                // PickLineNum, only the first is used.
                SubBusinessItemContainer line = lines.FirstOrDefault(prp => prp.Properties["PickLineNum"] == pickListLineNum);
                if (line == null)
                {
                    continue;
                }

                var type = (string)line.Properties["Type"];
                bool DeliveryUseSalesUoMFromBaseDocument = line.GetValue<bool>("DeliveryUseSalesUoMFromBaseDocument");
                var whsCode = (string)line["whsCode"];
                var isBinEnabled = conn.BinEnabled(whsCode);
                var isMngMethodContainerProp = line.Properties.Exists(z => z.Name.Equals("MngMethod", StringComparison.CurrentCultureIgnoreCase));
                // True only when the line has a MngMethod property whose value is "R"; it is later
                // passed to the serial helper as manageMethodOnReleaseOnly.
                var mngMethodContainer = isMngMethodContainerProp && ((string)line.Properties["MngMethod"]).Equals("R");
                var numPerMsr = line.GetValue<double>("NumPerMsr");
                // When the sales UoM from the base document applies, quantities are scaled by
                // NumPerMsr; otherwise they stay in the line's own unit.
                MultiplyUoM = DeliveryUseSalesUoMFromBaseDocument ? numPerMsr : 1;
                var quantity = (double)line.SubLines.Sum(prp => (double)prp.Properties["Quantity"]) * MultiplyUoM;
                // Brings the total to units of measure, rounds it up to six decimals and scales it
                // back by MultiplyUoM. Example with the flag off, NumPerMsr 3 and sub lines
                // summing to 1: 1 / 3 gives 0.3333333…, which rounds up to 0.333334 and is
                // multiplied by 1.
                var quantityCorrected = GetSAPRounded(quantity / (DeliveryUseSalesUoMFromBaseDocument ? 1 : numPerMsr)) * MultiplyUoM;

                // Plain case, in which both factors are 1: picked grows by the rounded quantity
                // and released shrinks by the same amount.
                if (MultiplyUoM == 1 && numPerMsr == 1)
                {
                    pickListLines.PickedQuantity += quantityCorrected;
                    if (numPerMsr == 1)
                    {
                        pickListLines.ReleasedQuantity += (-1 * quantityCorrected);
                    }
                }
                else
                {
                    // Here the existing picked quantity plus the raw total is divided by the unit
                    // factor. Example: NumPerMsr 12 with the flag off, sub lines summing to 24 and
                    // nothing picked yet gives (0 + 24) / 12 = 2. MultiplyUoM is either NumPerMsr
                    // or 1, so reaching this branch means NumPerMsr is not 1, and ReleasedQuantity
                    // is left as it was.
                    double multiplyValue = MultiplyUoM != 1 ? MultiplyUoM : numPerMsr;
                    double pickedQuantity = (pickListLines.PickedQuantity + quantity) / multiplyValue;
                    double releasedQuantity = (pickListLines.ReleasedQuantity - quantity) / multiplyValue;
                    pickListLines.PickedQuantity = pickedQuantity;
                    if (numPerMsr == 1)
                    {
                        pickListLines.ReleasedQuantity = releasedQuantity;
                    }
                }


                // Batch items: each sub line becomes a batch row, and its bin allocations are
                // linked to that row's index.
                if (type.Equals("BN", StringComparison.InvariantCultureIgnoreCase) || type.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    var batches = pickListLines.BatchNumbers;
                    foreach (SubBusinessItemContainer batchEntry in line.SubLines)
                    {

                        // Returns the batch row index, or -1 when the sub line is skipped; the bin
                        // entry below is keyed on that index.
                        var batchLine = AddOrUpdateBatchToLine(batches, batchEntry, MultiplyUoM, (bool)line["PreAllocated"]);
                        var baseLineId = (int)batchEntry["LineId"];

                        // Bin allocations belong to a sub line through a shared LineId. Only the
                        // first allocation's bin is used, while the quantities of all matches are
                        // summed.
                        var binAllocations = line.BinAllocations.Where(b => b.GetValue<int>("LineId") == baseLineId);
                        if (binAllocations.Count() > 0)
                            AddOrUpdateBinEntryForBatchOrSerialOnDocument(pickListLines, binAllocations.First().GetValue<int>("BinAbsEntry"),
                                binAllocations.Sum(b => b.GetValue<double>("Quantity") * MultiplyUoM), batchLine);


                    }
                }
                else if (type.Equals("SN", StringComparison.InvariantCultureIgnoreCase) || type.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                {
                    SerialNumbers serials = pickListLines.SerialNumbers;
                    // The serial branch recomputes the flag and also requires an IssuePriBy
                    // property before MngMethod is evaluated.
                    isMngMethodContainerProp = line.Properties.Exists(z => z.Name.Equals("MngMethod", StringComparison.CurrentCultureIgnoreCase))
                        && line.Properties.Exists(z => z.Name.Equals("IssuePriBy", StringComparison.CurrentCultureIgnoreCase));
                    var otherManageMethod = isMngMethodContainerProp && ((string)line.Properties["MngMethod"]).Equals("R");
                    // Set only when MngMethod is "R" and IssuePriBy equals 1; the loop below also
                    // requires a bin-enabled warehouse.
                    var issuePriByManageMethod = otherManageMethod && (bool)line.Properties["IssuePriBy"].Equals(1);

                    foreach (SubBusinessItemContainer serialEntry in line.SubLines)
                    {
                        var serialLineId = -1;
                        otherManageMethod = issuePriByManageMethod && isBinEnabled;
                        // In that mode a sub line without a positive SysNumber gets no serial row;
                        // serialLineId stays -1, and any bin entry is still written against base
                        // line -1.
                        if (!(otherManageMethod && serialEntry.GetValue<int>("SysNumber") <= 0))
                        {
                            serialLineId = AddOrUpdateSerialToLine(conn, (string)line["ItemCode"], serials, serialEntry, manageMethodOnReleaseOnly: mngMethodContainer, preAllocated: (bool)line["PreAllocated"]);
                        }
                        var baseLineId = (int)serialEntry["LineId"];
                        var binAllocations = line.BinAllocations.Where(b => b.GetValue<int>("LineId") == baseLineId);
                        // Unlike the batch branch, serial bin quantities are not multiplied by
                        // MultiplyUoM.
                        if (binAllocations.Count() > 0)
                            AddOrUpdateBinEntryForBatchOrSerialOnDocument(pickListLines, binAllocations.First().GetValue<int>("BinAbsEntry"),
                                binAllocations.Sum(b => b.GetValue<double>("Quantity")),
                                serialLineId);
                    }
                }
                else
                {
                    // Items without batch or serial management only get bin rows, one per
                    // allocation, merged when a bin repeats.
                    foreach (SubBusinessItemContainer binAllocation in line.BinAllocations)
                    {
                        AddOrUpdateBinEntryForNoneItemOnDocument(pickListLines, (int)binAllocation.GetValue<int>("BinAbsEntry"), (double)binAllocation.GetValue<double>("Quantity") * MultiplyUoM);
                    }
                }
                // index counts only matched lines, so the scan stops once as many pick list lines
                // have matched as there are incoming lines.
                if (++index >= lines.Count)
                    break;
            }
        }

        /// <summary>
        /// Adds a bin row tied to one batch or serial row, or grows the row that already has the
        /// same bin and base line. Zero quantities and bin -1 are ignored. The quantity is rounded
        /// to the company's quantity precision, half away from zero, before it is stored.
        /// </summary>
        private static void AddOrUpdateBinEntryForBatchOrSerialOnDocument(PickLists_Lines lines, int binAbs, double quantity, int batchSerialLineId)
        {

            if (quantity == 0)
                return;
            if (binAbs == -1)
                return;
            quantity = Math.Round(quantity, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
            var bins = lines.BinAllocations;
            var binsCount = bins.Count;
            bool found = false;

            // After a full scan with no match, the cursor rests on the last row, which the else
            // branch inspects.
            for (int i = 0; i < binsCount; i++)
            {
                bins.SetCurrentLine(i);
                if (bins.SerialAndBatchNumbersBaseLine == batchSerialLineId && bins.BinAbsEntry == binAbs)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                bins.Quantity += quantity;
            }
            else
            {
                // A last row with BinAbsEntry 0 is treated as blank and filled in place; otherwise
                // a new row is added first. The closing Add leaves the cursor on a new row after
                // the filled one.
                if (bins.BinAbsEntry != 0) bins.Add();
                bins.BinAbsEntry = binAbs;
                bins.Quantity = quantity;
                bins.SerialAndBatchNumbersBaseLine = batchSerialLineId;
                bins.Add();
            }
        }

        /// <summary>
        /// Adds a batch row named by the sub line's DistNumber or adds to the row with that name,
        /// compared case-insensitively, and returns the row's index. Zero quantity, or a negative
        /// one when the line is not pre-allocated, returns -1 and changes nothing. A negative
        /// quantity on a pre-allocated line lowers a matching row, or creates a negative row when
        /// none matches.
        /// </summary>
        private static int AddOrUpdateBatchToLine(BatchNumbers batches, SubBusinessItemContainer batchEntry, double multiplyUoM = 1, bool preAllocated = true)
        {
            var quantity = (double)batchEntry["Quantity"];
            if (quantity == 0 || (!preAllocated && quantity < 0))
                return -1;
            quantity = quantity * multiplyUoM;
            quantity = Math.Round(quantity, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);

            var distNumber = (string)batchEntry["DistNumber"];
            var found = false;
            int index = -1;
            var isEmpty = false;
            for (int i = 0; i < batches.Count; i++)
            {
                batches.SetCurrentLine(i);
                // The scan stops at the first row with no batch number. Only a blank first row
                // counts as reusable; a blank row further down is skipped and a new row is
                // appended.
                if (string.IsNullOrEmpty(batches.BatchNumber))
                {
                    isEmpty = i == 0;
                    break;
                }
                else if (string.Equals(batches.BatchNumber, distNumber, StringComparison.InvariantCultureIgnoreCase))
                {
                    found = true;
                    index = i;
                    break;
                }
            }

            if (found)
            {
                // The loop broke on the matching row, so the cursor still points at it here.
                batches.Quantity += quantity;
            }
            else
            {
                if (!isEmpty)
                    batches.Add();
                batches.BatchNumber = distNumber;
                batches.Quantity = quantity;
                // A new or reused row is the last one, so its index is Count - 1; a reused blank
                // first row gives 0.
                index = batches.Count - 1;
            }
            return index;
        }

        /// <summary>
        /// Loads the serial number detail record whose DocEntry is absEntry through the serial
        /// number details service. Its SerialNumber is rewritten to distNumber only when it
        /// differs, so an unchanged name causes no update. The method returns true whenever it
        /// completes without an exception.
        /// </summary>
        public static bool UpdateSerialDistNumberByAbsEntry(WMSConnection conn, string itemCode, int absEntry, string distNumber)
        {
            var company = conn.Company;
            var CompanyService = company.GetCompanyService();
            var serialService = (SerialNumberDetailsService)CompanyService.GetBusinessService(ServiceTypes.SerialNumberDetailsService);
            var serialNumberParams = (SerialNumberDetailParams)serialService.GetDataInterface(SerialNumberDetailsServiceDataInterfaces.sndsSerialNumberDetailParams);
            serialNumberParams.DocEntry = absEntry;
            var serialNumberDetail = serialService.Get(serialNumberParams);
            if (serialNumberDetail.SerialNumber != distNumber)
            {
                serialNumberDetail.SerialNumber = distNumber;
                serialService.Update(serialNumberDetail);
            }
            return true;
        }

        /// <summary>
        /// Adds a serial row or adds to a matching one and returns its index, or -1 when nothing is
        /// written. With manageMethodOnReleaseOnly it can first rename the serial master record and
        /// fill in SysNumber on the sub line. Rows are matched by internal serial number when
        /// DistNumber is set. When DistNumber is empty, the system serial number is used instead.
        /// </summary>
        private static int AddOrUpdateSerialToLine(WMSConnection conn, string itemCode, SerialNumbers serials, SubBusinessItemContainer serialEntry, bool manageMethodOnReleaseOnly = false, bool preAllocated = true)
        {
            var quantity = (double)serialEntry["Quantity"];
            if (quantity == 0 || (!preAllocated && quantity < 0))
                return -1;

            var distNumber = (string)serialEntry["DistNumber"];

            // A DistNumber equal to the item code with AbsEntry 0 is skipped entirely in the
            // release-only mode.
            var isMngMethodContainerProp = manageMethodOnReleaseOnly && string.Equals(distNumber, itemCode, StringComparison.CurrentCultureIgnoreCase) && serialEntry.Properties.Exists(k => k.Name.Equals("AbsEntry", StringComparison.CurrentCultureIgnoreCase));
            var mngMethodContainer = isMngMethodContainerProp && (int)serialEntry["AbsEntry"] == 0;
            if (mngMethodContainer)
                return -1;

            isMngMethodContainerProp = manageMethodOnReleaseOnly && !string.IsNullOrEmpty(distNumber) && serialEntry.Properties.Exists(k => k.Name.Equals("AbsEntry", StringComparison.CurrentCultureIgnoreCase));
            // With a non-empty DistNumber and a positive AbsEntry, the serial record is renamed to
            // DistNumber. SysNumber is then looked up by item and number when the sub line has 0,
            // so the new row below carries it.
            mngMethodContainer = (isMngMethodContainerProp && (int)serialEntry["AbsEntry"] > 0) ? true : mngMethodContainer;
            if (mngMethodContainer)
            {
                var absoluteEntry = (int)serialEntry["AbsEntry"];
                UpdateSerialDistNumberByAbsEntry(conn, itemCode, absoluteEntry, distNumber);
                if (serialEntry.GetValue<int>("SysNumber") == 0)
                {
                    serialEntry["SysNumber"] = conn.SysNumberForSerialNumber(itemCode, distNumber);
                }
            }
            // Without a DistNumber only the system number can identify the serial, so the
            // system-number matching path is forced.
            if (String.IsNullOrEmpty(distNumber))
                manageMethodOnReleaseOnly = true;

            bool found = false;
            bool isEmpty = false;
            int index = -1;
            for (int i = 0; i < serials.Count; i++)
            {
                serials.SetCurrentLine(i);

                if (!manageMethodOnReleaseOnly)
                {
                    // In name matching the first row without an internal number ends the scan;
                    // only a blank first row is reused.
                    if (string.IsNullOrEmpty(serials.InternalSerialNumber))
                    {
                        isEmpty = i == 0;
                        break;
                    }
                    // string.Compare here is case-sensitive, unlike the batch helper's comparison.
                    if (string.Compare(serials.InternalSerialNumber, distNumber) != 0)
                        continue;

                    found = true;
                    index = i;
                    break;
                }
                else
                {
                    // In the release-only mode a row counts as blank only when it has neither an
                    // internal nor a system serial number.
                    if (string.IsNullOrEmpty(serials.InternalSerialNumber) && serials.SystemSerialNumber == 0)
                    {
                        isEmpty = i == 0;
                        break;
                    }

                    if (!string.IsNullOrEmpty(distNumber))
                    {
                        if (string.Compare(serials.InternalSerialNumber, distNumber) != 0)
                            continue;

                        found = true;
                        index = i;
                        break;


                    }
                    else
                    {
                        isMngMethodContainerProp = serialEntry.Properties.Exists(k => k.Name.Equals("SysNumber", StringComparison.CurrentCultureIgnoreCase));
                        mngMethodContainer = isMngMethodContainerProp && (int)serialEntry["SysNumber"] > 0;
                        // The system number comes from the sub line when it is positive. Otherwise
                        // it is looked up from AbsEntry, and that lookup is repeated for every row
                        // scanned.
                        var sysNumber = !mngMethodContainer ? conn.SysNumberForSerialAbsEntry(itemCode, (int)serialEntry["AbsEntry"]) : (int)serialEntry["SysNumber"];
                        if (serials.SystemSerialNumber == sysNumber)
                        {
                            found = true;
                            index = i;
                            break;
                        }
                    }
                }
            }

            // A negative quantity for a serial not already on the line adds nothing and returns
            // -1.
            if (!found && quantity < 0)
            {
                return index;
            }

            if (found)
            {
                serials.Quantity += quantity;
            }
            else
            {
                if (!isEmpty)
                    serials.Add();

                // Named serials store both the internal and the system number. Unnamed ones store
                // only the system number and clear the internal one.
                if (!string.IsNullOrEmpty(distNumber))
                {
                    serials.InternalSerialNumber = distNumber;
                    serials.SystemSerialNumber = serialEntry.GetValue<int>("SysNumber");
                }
                else
                {
                    mngMethodContainer = serialEntry.Properties.Exists(k => k.Name.Equals("SysNumber", StringComparison.CurrentCultureIgnoreCase));
                    var sysNumber = (mngMethodContainer && (int)serialEntry["SysNumber"] > 0) ? (int)serialEntry["SysNumber"] : conn.SysNumberForSerialAbsEntry(itemCode, (int)serialEntry["AbsEntry"]);
                    serials.SystemSerialNumber = sysNumber;
                    serials.InternalSerialNumber = null;
                }
                serials.Quantity = quantity;

                index = serials.Count - 1;

            }
            return index;
        }

        /// <summary>
        /// Adds or grows a bin row for items without batch or serial management, matched by bin
        /// alone, with base line -1. Bin -1 is ignored. Unlike the batch and serial variant, zero
        /// quantities are still written and the quantity is not rounded.
        /// </summary>
        private static void AddOrUpdateBinEntryForNoneItemOnDocument(PickLists_Lines lines, int binAbs, double quantity)
        {
            DocumentLinesBinAllocations bins = lines.BinAllocations;
            if (binAbs == -1)
                return;
            var binsCount = bins.Count;
            bool found = false;

            for (int i = 0; i < binsCount; i++)
            {
                bins.SetCurrentLine(i);
                if (bins.BinAbsEntry == binAbs)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                bins.Quantity += quantity;
            }
            else
            {
                // The blank-last-row reuse and closing Add follow the same pattern as
                // AddOrUpdateBinEntryForBatchOrSerialOnDocument.
                if (bins.BinAbsEntry != 0) bins.Add();
                bins.BinAbsEntry = binAbs;
                bins.Quantity = quantity;
                bins.SerialAndBatchNumbersBaseLine = -1;
                bins.Add();
            }
        }

        /// <summary>
        /// Adds the picked batch or serials to the base sales document line and saves it. The
        /// document type comes from the line's BaseDocumentType, the line is chosen by
        /// BaseDocLineNum and the limit is the line's InventoryQuantity. If the quantity doesn't
        /// fit, or Update fails, an open transaction is rolled back before the exception is thrown.
        /// </summary>
        public static void UpdateBaseDocumentAfterPick(WMSConnection conn, SubBusinessItemContainer line, string distNumber, double quantity, Translator translator)
        {
            var baseEntry = (int)line.GetValue<int>("BaseDocEntry");
            var baseLineNum = (int)line.GetValue<int>("BaseDocLineNum");
            var itemCode = line.GetValue<string>("ItemCode");
            var manageType = conn.GetManageType(itemCode);


            var type = (BoObjectTypes)line["BaseDocumentType"];
            using (var baseDocument = (Documents)conn.Company.GetBusinessObject(type))
            {
                baseDocument.GetByKey(baseEntry);
                var baseLine = baseDocument.Lines;
                baseLine.SetCurrentLine(baseLineNum);
                var inventoryquantity = baseLine.InventoryQuantity;
                double existingQuantity = 0;
                double eqBatchOrSerial = 0;
                if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    var batches = baseLine.BatchNumbers;
                    var batchCount = batches.Count;
                    bool batchfound = false;
                    for (int i = 0; i < batchCount; i++)
                    {
                        batches.SetCurrentLine(i);
                        // Quantities are summed only up to the matching batch, because the loop
                        // breaks there. Example: rows A = 4 and B = 3 with inventory 10. Picking 5
                        // of A stops at A, so existing is 4 and 6 ≥ 5 passes. Picking 5 of a new
                        // batch C sums 7, and 3 < 5 with nothing matched throws.
                        existingQuantity += batches.Quantity;
                        if (batches.BatchNumber.Equals(distNumber))
                        {
                            batchfound = true;
                            eqBatchOrSerial = batches.Quantity;
                            break;
                        }
                    }
                    // The pick is refused only when the uncovered remainder is too small and the
                    // matching batch row also holds less than the new quantity.
                    if (inventoryquantity - existingQuantity < quantity && eqBatchOrSerial < quantity)
                    {
                        if (conn.InTransaction)
                            conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                        throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                    }
                    if (!batchfound)
                    {
                        // For a new batch the last row is reused when it has no batch number;
                        // otherwise a row is appended.
                        batches.SetCurrentLine(batches.Count - 1);
                        if (!string.IsNullOrEmpty(batches.BatchNumber)) batches.Add();
                    }

                    batches.BatchNumber = distNumber;
                    // The quantity is added to the chosen row, so a reused blank row keeps
                    // whatever quantity it already had.
                    batches.Quantity += quantity;
                }
                else if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                {
                    // distNumber may carry several serials separated by ';'; each one becomes a
                    // row of quantity 1, and quantity counts down as they are placed. Example:
                    // "S1;S2;S3" with quantity 3 checks against 3, then 2, then 1.
                    var distNumbers = distNumber.Split(';').ToList();
                    var serials = baseLine.SerialNumbers;
                    foreach (string d in distNumbers)
                    {
                        existingQuantity = 0;
                        var serialfound = false;
                        int sysNumber = conn.SysNumberForSerialNumber(itemCode, d);
                        for (int i = 0; i < serials.Count; i++)
                        {
                            serials.SetCurrentLine(i);
                            // Only rows with a positive system number count as allocated serials.
                            if (serials.SystemSerialNumber > 0)
                            {
                                existingQuantity += 1;
                                if (serials.SystemSerialNumber == sysNumber)
                                {
                                    serialfound = true;
                                    eqBatchOrSerial = serials.Quantity;
                                    break;
                                }
                            }
                        }
                        // An existing serial is never refused. eqBatchOrSerial is not reset per
                        // serial here, so a value found for an earlier serial in the list still
                        // takes part in this check.
                        if (!serialfound && inventoryquantity - existingQuantity < quantity && eqBatchOrSerial != quantity)
                        {
                            if (conn.InTransaction)
                                conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                            throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                        }
                        if (!serialfound)
                        {
                            serials.SetCurrentLine(serials.Count - 1);

                            // A last row whose system number is 0 or -1 is treated as blank and
                            // reused.
                            if (serials.SystemSerialNumber != 0 && serials.SystemSerialNumber != -1)
                                serials.Add();

                        }
                        serials.SystemSerialNumber = sysNumber;
                        serials.Quantity = 1;
                        quantity--;
                    }
                }


                // DI API Update returns 0 on success; otherwise the company's last error text
                // becomes both the message and the inner exception.
                if (baseDocument.Update() != 0)
                {
                    if (conn.InTransaction)
                        conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                    var err = conn.Company.GetLastErrorDescription();

                    throw new Exception(err, new Exception(err));
                }
            }
        }

        /// <summary>
        /// Production order variant of UpdateBaseDocumentAfterPick: the limit is the line's
        /// PlannedQuantity. The batch scan does not stop at a match, so existingQuantity totals
        /// every row and index ends on the last matching row.
        /// </summary>
        public static void UpdateProductionOrdersBaseDocumentAfterPick(WMSConnection conn, SubBusinessItemContainer line, string distNumber, double quantity, Translator translator)
        {
            var baseEntry = (int)line.GetValue<int>("BaseDocEntry");
            var baseLineNum = (int)line.GetValue<int>("BaseDocLineNum");
            var itemCode = line.GetValue<string>("ItemCode");
            var manageType = conn.GetManageType(itemCode);


            using (var baseDocument = conn.Company.GetBusinessObject(BoObjectTypes.oProductionOrders) as ProductionOrders)
            {
                baseDocument.GetByKey(baseEntry);
                var baseLine = baseDocument.Lines;
                baseLine.SetCurrentLine(baseLineNum);
                var inventoryquantity = baseLine.PlannedQuantity;
                double existingQuantity = 0;
                double eqBatchOrSerial = 0;
                if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    var batches = baseLine.BatchNumbers;
                    var batchCount = batches.Count;
                    bool batchfound = false;
                    int index = 0;
                    for (int i = 0; i < batchCount; i++)
                    {
                        batches.SetCurrentLine(i);
                        existingQuantity += batches.Quantity;
                        if (batches.BatchNumber.Equals(distNumber))
                        {
                            batchfound = true;
                            eqBatchOrSerial = batches.Quantity;
                            index = i;
                        }
                    }
                    if (inventoryquantity - existingQuantity < quantity && eqBatchOrSerial < quantity)
                    {
                        if (conn.InTransaction)
                            conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                        throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                    }

                    if (!batchfound)
                    {
                        batches.SetCurrentLine(batches.Count - 1);
                        if (!string.IsNullOrEmpty(batches.BatchNumber)) batches.Add();
                    }
                    else
                    {
                        // The loop ran to the end, so the cursor must be moved back to the
                        // matching row before its quantity is changed.
                        batches.SetCurrentLine(index);
                    }

                    batches.Quantity += quantity;
                    batches.BatchNumber = distNumber;

                }
                else if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                {
                    var distNumbers = distNumber.Split(';').ToList();
                    var serials = baseLine.SerialNumbers;
                    foreach (string d in distNumbers)
                    {
                        existingQuantity = 0;
                        var serialfound = false;
                        int sysNumber = conn.SysNumberForSerialNumber(itemCode, d);
                        for (int i = 0; i < serials.Count; i++)
                        {
                            serials.SetCurrentLine(i);
                            if (serials.SystemSerialNumber > 0)
                            {
                                existingQuantity += 1;
                                if (serials.SystemSerialNumber == sysNumber)
                                {
                                    serialfound = true;
                                    eqBatchOrSerial = serials.Quantity;
                                    break;
                                }
                            }
                        }
                        // Unlike the sales document variant, this check has no serialfound
                        // condition, so it can also refuse a serial that is already on the line.
                        if (inventoryquantity - existingQuantity < quantity && eqBatchOrSerial != quantity)
                        {
                            if (conn.InTransaction)
                                conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                            throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                        }
                        if (!serialfound)
                        {
                            serials.SetCurrentLine(serials.Count - 1);

                            if (serials.SystemSerialNumber != 0 && serials.SystemSerialNumber != -1)
                                serials.Add();

                        }
                        serials.SystemSerialNumber = sysNumber;
                        serials.Quantity = 1;
                        quantity--;
                    }
                }


                if (baseDocument.Update() != 0)
                {
                    if (conn.InTransaction)
                        conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                    var err = conn.Company.GetLastErrorDescription();

                    throw new Exception(err, new Exception(err));
                }
            }


        }

        /// <summary>
        /// Stock transfer request variant: the document is loaded as an inventory transfer request,
        /// and the limit is the line's Quantity. Batches follow the production order logic, with a
        /// full scan and the cursor restored to the matching row.
        /// </summary>
        public static void UpdateStockTransferBaseDocumentAfterPick(WMSConnection conn, SubBusinessItemContainer line, string distNumber, double quantity, Translator translator)
        {
            var baseEntry = (int)line.GetValue<int>("BaseDocEntry");
            var baseLineNum = (int)line.GetValue<int>("BaseDocLineNum");
            var itemCode = line.GetValue<string>("ItemCode");
            var manageType = conn.GetManageType(itemCode);

            using (var baseDocument = conn.Company.GetBusinessObject(BoObjectTypes.oInventoryTransferRequest) as StockTransfer)
            {
                baseDocument.GetByKey(baseEntry);
                var baseLine = baseDocument.Lines;
                baseLine.SetCurrentLine(baseLineNum);
                var inventoryquantity = baseLine.Quantity;
                double existingQuantity = 0;
                double eqBatchOrSerial = 0;
                if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    var batches = baseLine.BatchNumbers;
                    var batchCount = batches.Count;
                    bool batchfound = false;
                    int index = 0;
                    for (int i = 0; i < batchCount; i++)
                    {
                        batches.SetCurrentLine(i);
                        existingQuantity += batches.Quantity;
                        if (batches.BatchNumber.Equals(distNumber))
                        {
                            batchfound = true;
                            eqBatchOrSerial = batches.Quantity;
                            index = i;
                        }
                    }
                    if (inventoryquantity - existingQuantity < quantity && eqBatchOrSerial < quantity)
                    {
                        if (conn.InTransaction)
                            conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                        throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                    }

                    if (!batchfound)
                    {
                        batches.SetCurrentLine(batches.Count - 1);
                        if (!string.IsNullOrEmpty(batches.BatchNumber)) batches.Add();
                    }
                    else
                    {
                        batches.SetCurrentLine(index);
                    }

                    batches.Quantity += quantity;
                    batches.BatchNumber = distNumber;

                }
                else if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                {
                    var distNumbers = distNumber.Split(';').ToList();
                    var serials = baseLine.SerialNumbers;
                    foreach (string d in distNumbers)
                    {
                        existingQuantity = 0;
                        // Here the matched serial quantity is reset for each serial, so nothing
                        // carries over between serials in the list.
                        eqBatchOrSerial = 0;
                        var serialfound = false;
                        int sysNumber = conn.SysNumberForSerialNumber(itemCode, d);
                        for (int i = 0; i < serials.Count; i++)
                        {
                            serials.SetCurrentLine(i);
                            if (serials.SystemSerialNumber > 0)
                            {
                                existingQuantity += 1;
                                if (serials.SystemSerialNumber == sysNumber)
                                {
                                    serialfound = true;
                                    eqBatchOrSerial = serials.Quantity;
                                    break;
                                }
                            }
                        }
                        // A serial already on the line with quantity 1 passes; any other serial is
                        // refused when the remaining room is smaller than the quantity still to
                        // place.
                        if (inventoryquantity - existingQuantity < quantity && eqBatchOrSerial != 1)
                        {
                            if (conn.InTransaction)
                                conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                            throw new Exception(translator.Translate("It isn't possible to add more than of allocation to Base Document."));
                        }
                        if (!serialfound)
                        {
                            serials.SetCurrentLine(serials.Count - 1);

                            if (serials.SystemSerialNumber != 0 && serials.SystemSerialNumber != -1)
                                serials.Add();

                        }
                        serials.SystemSerialNumber = sysNumber;
                        serials.Quantity = 1;
                        quantity--;
                    }
                }


                if (baseDocument.Update() != 0)
                {
                    if (conn.InTransaction)
                        conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                    var err = conn.Company.GetLastErrorDescription();

                    throw new Exception(err, new Exception(err));
                }
            }


        }

    }
}

/*
 * Applies entries from the pick-and-pack service cache to a pick list on a background task. Run
 * uses a flag under _lock so only one pass runs at a time, and it starts another pass if entries
 * are still pending afterwards. StartRunning groups the cached entries into pick line containers
 * with serial or batch sub lines and bin allocations, then updates base objects. It then uses
 * PrepareListWithSerialsRev to split the lines into serial reversals and the rest, and writes both
 * in one transaction. On success it marks the service entries processed; on failure it marks them
 * as errors.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Services.PickAndPack2;
using CylaLia.WMS.API.Tools;
using Force.DeepCloner;
using NLog;
using NLog.Fluent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    internal class PickAndPackRunner
    {
        private readonly Logger _logger = LogManager.GetLogger("WMS");
        /// <summary>
        /// Guards isRunning and is also held while ArePending scans the cache.
        /// </summary>
        private readonly object _lock = new object();

        public PickAndPackRunner(PickPackDocumentService service)
        {
            this.service = service;
        }

        private PickPackDocumentService service;
        /// <summary>
        /// True from the moment Run claims a pass until that pass's finally block clears it.
        /// </summary>
        private bool isRunning;

        private bool IsRunning()
        {
            lock (_lock)
            {
                return isRunning;
            }
        }

        private void SetIsRunning(bool value)
        {
            lock (_lock)
            {
                isRunning = value;
            }
        }

        /// <summary>
        /// True when any cached entry still has Pending sync status; Run checks this after each
        /// pass to decide whether to schedule another.
        /// </summary>
        internal bool ArePending()
        {
            lock (_lock)
            {
                return service.GetCache().Any(k => k.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Pending);
            }
        }

        public void Run(WMSConnection connection, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation)
        {
            // Checking and setting the flag under one lock stops two callers from both starting a
            // pass; a call made during a pass just returns and relies on the pending check at the
            // end.
            lock (_lock)
            {
                if (isRunning)
                    return;
                isRunning = true;
            }

            Task.Run(() =>
            {
                try
                {
                    try
                    {
                        StartRunning(connection, documentTools, allowPickListWithEmptyBinLocation);
                    }
                    finally
                    {
                        // Clearing the flag in finally keeps a failed pass from blocking later
                        // calls, and clearing it before the pending check lets the Run call below
                        // claim it again.
                        SetIsRunning(false);
                    }
                    // Entries left pending get a new pass on a fresh task, and this repeats until
                    // a pass ends with none pending.
                    if (ArePending())
                        Run(connection, documentTools, allowPickListWithEmptyBinLocation);
                }
                catch (Exception ex)
                {
                    // Exceptions escaping the pass are only logged, never surfaced to the caller
                    // of Run.
                    _logger.Error("Run - " + ex.Message + ex.StackTrace);
                }
            });
        }

        private void StartRunning(WMSConnection conn, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation)
        {
            var lines = service.GetCache();
            if (!lines.Any())
                return;
            int ret = 0;
            // Entries that share pick entry, pick line, allocation line, bin, serial, batch and
            // AbsEntry collapse into one sub line whose quantity is the sum of their
            // DeltaQuantity; for example +1, +1 and -1 for the same serial and bin give 1.
            var groupedDocuments = lines
                .GroupBy(k => new
                {
                    k.Value.PickAndPackEntry,
                    k.Value.PickAndPackLineNum,
                    k.Value.Pkl2LinNum,
                    k.Value.BinAbs,
                    k.Value.SerialNumber,
                    k.Value.BatchNumber,
                    k.Value.AbsEntry
                }).GetEnumerator();
            PickLists toBeProcessed = (PickLists)conn.Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oPickLists);
            PickLists_Lines pLines = toBeProcessed.Lines;

            SubBusinessItemContainers pickListLines = new SubBusinessItemContainers();
            while (groupedDocuments.MoveNext())
            {
                // The first entry of a group supplies every descriptive field for the whole group.
                var el = groupedDocuments.Current.FirstOrDefault().Value;
                if (!string.IsNullOrEmpty(el.ItemCode))
                {
                    // Groups with the same pick line number accumulate onto one container.
                    var pickListLine = pickListLines.FirstOrDefault(k => k["PickLineNum"] == el.PickAndPackLineNum);
                    int BinRowLine = 0;
                    int SerNumRowLine = 0;
                    bool newLine = false;
                    if (pickListLine == null)
                    {
                        pickListLine = new SubBusinessItemContainer();
                        pickListLine["PickLineNum"] = el.PickAndPackLineNum;
                        pickListLine["ItemCode"] = el.ItemCode;
                        pickListLine["WhsCode"] = el.WhsCode;
                        pickListLine["Type"] = el.MngMethod;
                        pickListLine["UoM"] = el.UoMCode;
                        pickListLine["NumPerMsr"] = el.NumPerMsr;
                        pickListLine["BaseDocumentType"] = el.BaseDocumentType;
                        pickListLine["BaseDocEntry"] = el.BaseDocEntry;
                        pickListLine["BaseDocLineNum"] = el.BaseDocLineNum;
                        // A line counts as preallocated when it refers to an allocation line
                        // (Pkl2LinNum >= 0) and is not a distribution number change.
                        pickListLine["PreAllocated"] = el.Pkl2LinNum >= 0 && !el.IsChangeDistNumber;
                        pickListLine["DeliveryUseSalesUoMFromBaseDocument"] = el.UseSalesUoMFromBaseDocument;
                        newLine = true;
                    }
                    else
                    {
                        // For an existing line, the next LineId is one past the current maximum;
                        // for example, ids 0 and 1 give 2. A new line starts both counters at 0.
                        if (el.BinAbs > 0)
                            BinRowLine = pickListLine.BinAllocations.Max(k => k["LineId"]) + 1;
                        SerNumRowLine = pickListLine.SubLines.Max(k => k["LineId"]) + 1;
                    }
                    string ItemCode = (string)pickListLine["ItemCode"];
                    string SerialNumber = el.SerialNumber;
                    double Quantity = groupedDocuments.Current.Sum(k => k.Value.DeltaQuantity);
                    SubBusinessItemContainer subLinesSerials = new SubBusinessItemContainer();
                    subLinesSerials["Quantity"] = Quantity;
                    // Serial-managed items ("S") carry the serial here; all others carry the
                    // batch.
                    subLinesSerials["DistNumber"] = el.MngMethod == "S" ? el.SerialNumber : el.BatchNumber;
                    // An explicit SysNumber wins. For a serial without one, it is looked up by
                    // AbsEntry when that is positive, otherwise by item code and serial number.
                    // Batch lines without one get no SysNumber.
                    if (el.SysNumber > 0)
                        subLinesSerials["SysNumber"] = el.SysNumber;
                    else if (el.MngMethod == "S")
                        subLinesSerials["SysNumber"] = el.AbsEntry > 0 ? conn.SysNumberForSerialAbsEntry(ItemCode, el.AbsEntry) : conn.GetSysNumberForItemSerialNumber(ItemCode, SerialNumber);
                    subLinesSerials["Pkl2LinNum"] = el.Pkl2LinNum;
                    subLinesSerials["LineId"] = SerNumRowLine;
                    subLinesSerials["BinAbs"] = el.BinAbs;
                    subLinesSerials["ChangeDistNumber"] = el.IsChangeDistNumber;
                    pickListLine.SubLines.Add(subLinesSerials);
                    // The bin allocation repeats the sub line quantity and is added only for a
                    // positive bin entry.
                    if (el.BinAbs > 0)
                    {
                        SubBusinessItemContainer binLine = new SubBusinessItemContainer();
                        binLine["BinAbsEntry"] = el.BinAbs;
                        binLine["Quantity"] = Quantity;
                        binLine["LineId"] = BinRowLine;
                        pickListLine.BinAllocations.Add(binLine);
                    }

                    if (newLine)
                        pickListLines.Add(pickListLine);
                }
            }
            // All lines are written to the single pick list keyed by the first cached entry's
            // PickAndPackEntry; lines is known to be non-empty here.
            var key = lines.FirstOrDefault().Value.PickAndPackEntry;
            try
            {
                if (pickListLines.Any())
                {
                    // Base objects, pick list lines and serial reversals share this transaction,
                    // which is committed only when ret is 0.
                    conn.StartTransaction();
                    DocumentHelper.UpdateBaseObjectsForPickList(conn, pickListLines, service.GetTranslator(), documentTools);
                    // Distribution number change sub lines are dropped only after the base objects
                    // have been updated with them, so they never reach the pick list itself.
                    pickListLines.ForEach(k => k.SubLines.RemoveAll(ll => ll.GetValue<bool>("ChangeDistNumber")));
                    PrepareListWithSerialsRev(pickListLines, out var withSerialRev, out var withOutSerialRev);
                    toBeProcessed.GetByKey(key);
                    if (withOutSerialRev.Any())
                    {
                        // The header name is read before UpdatePickList and written back
                        // afterwards, so Update keeps it.
                        var name = toBeProcessed.Name;
                        DocumentHelper.UpdatePickList(conn, pLines, withOutSerialRev);
                        toBeProcessed.Name = name;
                        ret = toBeProcessed.Update();
                    }
                    // Runs even when there are no non-reversal lines, in which case ret stays 0.
                    DocumentHelper.UpdateRevSerialsPickList(conn, key, withSerialRev);
                    if (ret == 0)
                    {
                        if (conn.InTransaction)
                            conn.EndTransaction(BoWfTransOpt.wf_Commit);
                        service.UpdateProcessingToProcessed();
                    }
                    else
                    {
                        if (conn.InTransaction)
                            conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                        service.UpdateProcessingToError();
                        // This exception is caught by the handler below, which logs it together
                        // with the pick list XML.
                        throw new Exception("Error when updating pick: " + conn.Company.GetLastErrorCode() + " - " + conn.Company.GetLastErrorDescription());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from lookups or helpers, rolls back an open transaction and marks
                // the entries as errors; nothing is rethrown to Run.
                if (conn.InTransaction)
                    conn.EndTransaction(BoWfTransOpt.wf_RollBack);
                service.UpdateProcessingToError();
                var xml = toBeProcessed.GetAsXML();
                _logger.Error(ex.Message);
                _logger.Error(ex.StackTrace);
                _logger.Trace(xml);
            }
            finally
            {
                // Releases the enumerator and the business object whether the pass succeeded or
                // failed.
                groupedDocuments.Dispose();
                ((IDisposable)toBeProcessed).Dispose();
            }
        }

        /// <summary>
        /// Builds two independent deep copies. Serial lines having a sub line with a bin go into
        /// linesWithSerialRev without their +1 sub lines, and into linesWithOutSerialRev without
        /// their -1 sub lines; for example, sub lines +1 and -1 put -1 in the first list and +1 in
        /// the second. Other lines go only into the second list, unchanged. Deep copies keep the
        /// input and the two outputs from sharing sub lines.
        /// </summary>
        private static void PrepareListWithSerialsRev(SubBusinessItemContainers lines, out List<SubBusinessItemContainer> linesWithSerialRev, out SubBusinessItemContainers linesWithOutSerialRev)
        {
            linesWithSerialRev = lines.DeepClone().Where(k => k["Type"] == "S" && k.SubLines.Any(w => w["BinAbs"] > 0)).ToList();
            linesWithSerialRev.ForEach(k => k.SubLines.RemoveAll(w => w.GetValue<double>("Quantity") == 1));
            // Serial lines left with no sub lines after the filtering are dropped from each list.
            linesWithSerialRev.RemoveAll(k => !k.SubLines.Any());
            linesWithOutSerialRev = lines.DeepClone();
            linesWithOutSerialRev.Where(k => k["Type"] == "S" && k.SubLines.Any(w => w["BinAbs"] > 0)).ToList()
                .ForEach(k => k.SubLines.RemoveAll(w => w.GetValue<double>("Quantity") == -1));
            linesWithOutSerialRev.RemoveAll(k => !k.SubLines.Any());
        }
    }
}

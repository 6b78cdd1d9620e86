/*
 * Compares the lines counted in a counting session against the stock counting rows already stored
 * in SAP, and turns the difference into a list of delta entries that create, update or delete
 * data. GetExistingStockCountingLines reads the stored rows. BuildDelta takes those rows and the
 * cached counted data, runs the add/update pass and then the delete pass, and both passes append
 * to one shared result list. Every match is made on item, warehouse and bin, then on batch or
 * serial, and ignores case. A counted line with an empty bin is compared as "-1".
 */
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    /// <summary>
    /// Stateless helper: every member is static and all data passes in through parameters, so
    /// concurrent callers share nothing.
    /// </summary>
    public class InventoryCountingDeltaBuilder
    {
        /// <summary>
        /// Loads the stored counting rows for one WMS counting code into an in-memory list. The
        /// list is empty when the query returns no records.
        /// </summary>
        public static List<IExistingStockCountingLine> GetExistingStockCountingLines(string token,bool isHana,string inventoryCountingWMSCode)
        {
            var lst = new List<IExistingStockCountingLine>();
            // The recordset is disposed by the using block, so rows must be copied into plain
            // objects before the method returns.
            using (CTRecordset rs = new InventoryCountingQueries(isHana).GetExistingSAPStockCountingData(token,inventoryCountingWMSCode))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                    return lst;
                // Walks the rows by count, advancing the cursor with MoveNext at the end of each
                // pass. Skipping that call would re-read the first row rc times.
                for (int i = 0; i < rc; i++)
                {
                    // BinAbs is turned into a string so it can be compared with the counted bin
                    // text. Quantity is unboxed straight to decimal, so the column must come back
                    // as a boxed decimal or the cast throws.
                    var recordLine = new ExistingStockCountingLine
                    {
                        OINCDocEntry= rs.Fields.Item("OINC_DocEntry").Value,
                        OINCLineNum= rs.Fields.Item("INC1_LineNum").Value,
                        ItemCode= rs.Fields.Item("ItemCode").Value,
                        Whs= rs.Fields.Item("WhsCode").Value,
                        BinAbs = rs.Fields.Item("BinEntry").Value.ToString(),
                        InternalSerialNumber= rs.Fields.Item("SerialNumber").Value,
                        BatchNumber = rs.Fields.Item("BatchNumber").Value,
                        Quantity = (decimal)rs.Fields.Item("Quantity").Value
                    };
                    lst.Add(recordLine);
                    rs.MoveNext();
                }
            }
            return lst;
        }
        /// <summary>
        /// Entry point for the comparison. It returns an empty list when there is neither counted
        /// data nor existing data.
        /// </summary>
        public static List<StockCountingLineDelta> BuildDelta(InventoryCountingCacheObject inData, List<IExistingStockCountingLine> existingLines)
        {
            var resultList = new List<StockCountingLineDelta>();
            // With counted lines present, additions and updates are collected first and deletions
            // are appended after them, in that order, in the same list.
            if (inData != null && inData.DocumentLines != null && inData.DocumentLines.Count > 0)
            {
                LinesToAddOrUpdate(inData, existingLines, resultList);
                LinesToDelete(inData, existingLines, resultList);
            }
            else if (existingLines!=null && existingLines.Count>0)
            {
                StockCountingLineDelta line = null;
                // No counted lines at all means every stored row is removed: each existing row
                // becomes a DeleteExistingLine entry carrying its document entry and line number.
                foreach (var oldLine in existingLines)
                {
                    line = new StockCountingLineDelta();
                    line.ItemCode = oldLine.ItemCode;
                    line.Whs = oldLine.Whs;
                    line.BinAbs = oldLine.BinAbs;
                    line.OINCDocEntry = oldLine.OINCDocEntry;
                    line.OINCLineNum = oldLine.OINCLineNum;
                    line.DeleteExistingLine = true;
                    resultList.Add(line);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Emits one delta per grouped counted line that is new or changed, and skips lines whose
        /// stored state already matches. Batch and serial flags are set on the returned delta after
        /// FillDeltaLine, so they are always passed as false.
        /// </summary>
        private static void LinesToAddOrUpdate(InventoryCountingCacheObject inData, List<IExistingStockCountingLine> existingLines, List<StockCountingLineDelta> resultList)
        {
            // Ignores lines without an item code and merges duplicates by item, warehouse, bin,
            // batch and serial, with null and empty batch or serial treated as equal. Example: two
            // lines for item A, warehouse 01, bin 5, with batch null and batch "", quantities 3
            // and 2, become one line of quantity 5 that keeps the first line's batch value.
            var cacheLines = inData.DocumentLines.Where(l=>!string.IsNullOrEmpty( l .ItemCode)).GroupBy(p =>new {p.ItemCode,p.Whs,p.BinAbs,BN=string.IsNullOrEmpty(p.BatchNumber)?"":p.BatchNumber,IN=string.IsNullOrEmpty(p.InternalSerialNumber)?"": p.InternalSerialNumber }).Select(y => new StockCountingLine { ItemCode = y.First().ItemCode, Whs = y.First().Whs, BinAbs = y.First().BinAbs, BatchNumber = y.First().BatchNumber, InternalSerialNumber = y.First().InternalSerialNumber, Quantity = y.Sum(q => q.Quantity) });
            foreach (var cacheItem in cacheLines)
            {
                bool createHeader = false;
                bool createItem = false;
                bool createBatch = false;
                bool createSerial = false;
                IExistingStockCountingLine foundedLine = null;
                StockCountingLineDelta delta = null;
                // With nothing stored yet, each counted line needs a new header and a new line,
                // and keeps the -1 document entry and line number from FillDeltaLine.
                if (existingLines == null || existingLines.Count == 0)//no existing lines -> we have to add everything
                {
                    createHeader = true;
                    createItem = true;
                    delta = FillDeltaLine(cacheItem, createHeader, createItem, createBatch, createSerial);
                    if (string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && !string.IsNullOrEmpty(cacheItem.BatchNumber))
                    {
                        createBatch = true;
                        delta.CreateNewBatch = createBatch;
                    }
                    if (!string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && string.IsNullOrEmpty(cacheItem.BatchNumber))
                    {
                        createSerial = true;
                        delta.CreateNewSerial = createSerial;
                    }
                    // A line carrying both a batch and a serial aborts the whole build with an
                    // exception, even though the delta was already created.
                    if (!string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && !string.IsNullOrEmpty(cacheItem.BatchNumber))
                    {
                        throw new Exception("Invalid line with batch and serial");
                    }
                }
                else //we have something in the system
                {
                    // Finds the first stored row at the same item, warehouse and bin. A counted
                    // line with no bin matches only a stored row whose BinAbs is "-1".
                    foundedLine = existingLines.Where(e=> e.ItemCode.Equals(cacheItem.ItemCode, StringComparison.InvariantCultureIgnoreCase)&& e.Whs.Equals(cacheItem.Whs, StringComparison.InvariantCultureIgnoreCase) && e.BinAbs.Equals(string.IsNullOrEmpty(cacheItem.BinAbs) ? "-1" : cacheItem.BinAbs, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (foundedLine == null)//new header line, we add everything
                    {
                        createItem = true;
                        delta = FillDeltaLine(cacheItem, createHeader, createItem, createBatch, createSerial);
                        // A location not yet in the document becomes a new line on the existing
                        // document, taken from the first stored row. Its line number stays -1.
                        delta.OINCDocEntry = existingLines.First().OINCDocEntry;
                    }
                    else
                    {
                        // For plain items, an equal quantity means nothing changed. Batch and
                        // serial lines always go on to their own checks below, even when the
                        // quantities are equal.
                        if (foundedLine.Quantity == cacheItem.Quantity &&string.IsNullOrEmpty(cacheItem.InternalSerialNumber)&& string.IsNullOrEmpty(cacheItem.BatchNumber))
                        {
                            //  same line , update not needed
                            continue;
                        }
                        else
                        {
                            // A changed or tracked line updates the matched document line, so it
                            // reuses that row's document entry and line number.
                            delta = FillDeltaLine(cacheItem, createHeader, createItem, createBatch, createSerial);
                            delta.OINCDocEntry = foundedLine.OINCDocEntry;
                            delta.OINCLineNum = foundedLine.OINCLineNum;
                        }
                    }
                    foundedLine = null;
                    if (string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && !string.IsNullOrEmpty(cacheItem.BatchNumber))//catching the batch line which is not in the system
                    {
                        // Looks for a stored row that also has the same batch. If there is none,
                        // the batch must be created. If there is one with the same quantity, the
                        // line is skipped before it is added. Example: stored batch B1 quantity 10
                        // and counted B1 quantity 7 gives an update delta with quantity 7 and no
                        // create flags.
                        foundedLine = existingLines.Where(e=> e.ItemCode.Equals(cacheItem.ItemCode, StringComparison.InvariantCultureIgnoreCase) && e.Whs.Equals(cacheItem.Whs, StringComparison.InvariantCultureIgnoreCase) && e.BinAbs.Equals(string.IsNullOrEmpty(cacheItem.BinAbs) ? "-1" : cacheItem.BinAbs, StringComparison.InvariantCultureIgnoreCase)&&e.BatchNumber.Equals(string.IsNullOrEmpty(cacheItem.BatchNumber) ? "" : cacheItem.BatchNumber, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (foundedLine == null)
                        {
                            createBatch = true;
                            delta.CreateNewBatch = createBatch;
                        }
                        else
                        {
                            if (foundedLine.Quantity == cacheItem.Quantity)
                            {
                                continue;
                            }
                        }
                      
                    }
                    foundedLine = null;
                    if (!string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && string.IsNullOrEmpty(cacheItem.BatchNumber))//catching the serial line which is not in the system
                    {
                        // For a serial, existence alone decides: a stored serial is never re-sent,
                        // and quantity is not compared.
                        foundedLine = existingLines.Where(e=> e.ItemCode.Equals(cacheItem.ItemCode, StringComparison.InvariantCultureIgnoreCase) && e.Whs.Equals(cacheItem.Whs, StringComparison.InvariantCultureIgnoreCase) && e.BinAbs.Equals(string.IsNullOrEmpty(cacheItem.BinAbs) ? "-1" : cacheItem.BinAbs, StringComparison.InvariantCultureIgnoreCase)&&e.InternalSerialNumber.Equals(string.IsNullOrEmpty(cacheItem.InternalSerialNumber) ? "" : cacheItem.InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (foundedLine != null)
                        {
                            //no changes , serial already in the system
                            continue;
                        }
                        else
                        {
                            createSerial = true;
                            delta.CreateNewSerial = createSerial;
                        }

                    }
                    // This check runs last in this branch, so a line with both batch and serial
                    // can still be skipped by an earlier continue before it throws.
                    if (!string.IsNullOrEmpty(cacheItem.InternalSerialNumber) && !string.IsNullOrEmpty(cacheItem.BatchNumber))
                    {
                        throw new Exception("Invalid line with batch and serial");
                    }
                }
                // Only reached when no skip condition fired, so each counted group adds at most
                // one delta.
                resultList.Add(delta);
            }
        }
        /// <summary>
        /// Emits removals for stored rows that have no counted match. Quantity changes are handled
        /// by the add/update pass, not here.
        /// </summary>
        private static void LinesToDelete(InventoryCountingCacheObject inData, List<IExistingStockCountingLine> existingLines, List<StockCountingLineDelta> resultList)
        {
            if (existingLines == null || existingLines.Count == 0)
                return;
            StockCountingLineDelta delta = null;
            foreach (var line in existingLines)
            {
                // Any counted line at the same item, warehouse and bin keeps the stored row's
                // location; an empty counted bin is compared as "-1", as in the add pass.
                var founded = inData.DocumentLines.Where(e => !string.IsNullOrEmpty( e.ItemCode) && e.ItemCode.Equals(line.ItemCode, StringComparison.InvariantCultureIgnoreCase) && e.Whs.Equals(line.Whs, StringComparison.InvariantCultureIgnoreCase)&& (string.IsNullOrEmpty(e.BinAbs) ? "-1" : e.BinAbs).Equals(line.BinAbs, StringComparison.InvariantCultureIgnoreCase));
               // No counted line at the location means the whole line is deleted. Each stored row
               // is handled on its own, so several batch rows of one document line give several
               // delete entries with the same document and line number.
               if (founded == null || founded.FirstOrDefault()==null)
                {
                    //delete line -> not present in the counted data
                    delta = new StockCountingLineDelta();
                    delta.ItemCode = line.ItemCode;
                    delta.Whs = line.Whs;
                    delta.BinAbs = line.BinAbs;
                    delta.OINCDocEntry = line.OINCDocEntry;
                    delta.OINCLineNum = line.OINCLineNum;
                    delta.DeleteExistingLine = true;
                    resultList.Add(delta);
                }
                   else if(!string.IsNullOrEmpty( line.BatchNumber))
                {
                    // When the location is still counted, a stored batch row is removed only if no
                    // counted line names that batch. Batch is checked before serial, so a row with
                    // a batch never reaches the serial check.
                    founded = inData.DocumentLines.Where(e => !string.IsNullOrEmpty(e.ItemCode) && e.ItemCode.Equals(line.ItemCode, StringComparison.InvariantCultureIgnoreCase) && e.Whs.Equals(line.Whs, StringComparison.InvariantCultureIgnoreCase) && (string.IsNullOrEmpty(e.BinAbs) ? "-1" : e.BinAbs).Equals(line.BinAbs, StringComparison.InvariantCultureIgnoreCase)&&!string.IsNullOrEmpty(e.BatchNumber) && e.BatchNumber.Equals(string.IsNullOrEmpty(line.BatchNumber) ? "" : line.BatchNumber, StringComparison.InvariantCultureIgnoreCase));
                    if (founded == null || founded.FirstOrDefault() == null)
                    {
                        //delete batch -> not present in the counted data
                        delta = new StockCountingLineDelta();
                        delta.ItemCode = line.ItemCode;
                        delta.Whs = line.Whs;
                        delta.BinAbs = line.BinAbs;
                        delta.BatchNumber = line.BatchNumber;
                        delta.OINCDocEntry = line.OINCDocEntry;
                        delta.OINCLineNum = line.OINCLineNum;
                        delta.DeleteExistingBatch = true;
                        resultList.Add(delta);
                    }
                }
                else if(!string.IsNullOrEmpty(line.InternalSerialNumber))
                {
                    // The same rule for serial rows: the serial is removed when no counted line at
                    // that location carries it.
                    founded = inData.DocumentLines.Where(e => !string.IsNullOrEmpty(e.ItemCode) && e.ItemCode.Equals(line.ItemCode, StringComparison.InvariantCultureIgnoreCase) && e.Whs.Equals(line.Whs, StringComparison.InvariantCultureIgnoreCase) && (string.IsNullOrEmpty(e.BinAbs) ? "-1" : e.BinAbs).Equals(line.BinAbs, StringComparison.InvariantCultureIgnoreCase)&&!string.IsNullOrEmpty(e.InternalSerialNumber) && e.InternalSerialNumber.Equals(string.IsNullOrEmpty(line.InternalSerialNumber) ? "" : line.InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase));
                    if (founded == null || founded.FirstOrDefault() == null)
                    {
                        //delete serial -> not present in the counted data
                        delta = new StockCountingLineDelta();
                        delta.ItemCode = line.ItemCode;
                        delta.Whs = line.Whs;
                        delta.BinAbs = line.BinAbs;
                        delta.InternalSerialNumber = line.InternalSerialNumber;
                        delta.OINCDocEntry = line.OINCDocEntry;
                        delta.OINCLineNum = line.OINCLineNum;
                        delta.DeleteExistingSerial = true;
                        resultList.Add(delta);
                    }
                }
               
                
            }
           
        }
        /// <summary>
        /// Builds the common shape of an add or update entry from a grouped counted line, with a
        /// fresh Guid on every call.
        /// </summary>
        private static StockCountingLineDelta FillDeltaLine(StockCountingLine cacheItem , bool createHeader , bool createItem, bool createBatch, bool createSerial)
        {
                // A null bin becomes an empty string. Document entry and line number start at -1,
                // and callers overwrite them only when the line matches stored data.
                return new StockCountingLineDelta()
                {
                    AddmisionDate = cacheItem.AddmisionDate,
                    BatchNumber = cacheItem.BatchNumber,
                    BinAbs =string.IsNullOrEmpty(cacheItem.BinAbs)?string.Empty: cacheItem.BinAbs,
                    CatchWeightQuantity = cacheItem.CatchWeightQuantity,
                    Code = cacheItem.Code,
                    DocEntry = cacheItem.DocEntry,
                    EmplID = cacheItem.EmplID,
                    ExpiryDate = cacheItem.ExpiryDate,
                    Guid = Guid.NewGuid(),
                    InternalSerialNumber = cacheItem.InternalSerialNumber,
                    InventoryCountingWMSCode = cacheItem.InventoryCountingWMSCode,
                    ItemCode = cacheItem.ItemCode,
                    ManufactureDate = cacheItem.ManufactureDate,
                    ManufacturerSerialNumber = cacheItem.ManufacturerSerialNumber,
                    Quantity = cacheItem.Quantity,
                    Revision = cacheItem.Revision,
                    SUCode = cacheItem.SUCode,
                    Whs = cacheItem.Whs,
                    UpdatedInSAP = cacheItem.UpdatedInSAP,
                    CreateNewHeader = createHeader,
                    CreateNewLine = createItem,
                    CreateNewSerial = createSerial,
                    CreateNewBatch = createBatch,
                    OINCLineNum = -1,
                    OINCDocEntry = -1
                };
        }
    }
}

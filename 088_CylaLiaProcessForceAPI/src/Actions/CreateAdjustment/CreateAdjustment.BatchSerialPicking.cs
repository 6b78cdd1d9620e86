/*
 * Hands out batch and serial numbers for a document line, drawing on the quantities recorded on a
 * source document. The public Get methods look for a cached list matching the document entry, line
 * and document type. On the first request for a line, they load the rows through
 * GetBatchSerialDocumentInfo and store them in AllBatches or AllSerials. The Pick methods then
 * allocate greedily in list order and subtract what they hand out from the cached entries.
 * Repeated calls for the same line therefore continue from the remaining quantities instead of
 * handing out the same stock again.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        internal sealed partial class BatchSerialNumbers
        {
            /// <summary>
            /// Returns a List of batch numbers that was selected for this specific item in document
            /// </summary>
            public List<BatchNumber> GetBatchCollection(string Token, int docType, int Docentry, int DocLine, string ItemCode, double quantity)
            {
                int DocEntry = Docentry;
                int LId = DocLine;
                int _docType = docType;
                // The cache is searched by field values rather than by key lookup, because
                // LineInfo overrides no equality; ItemCode and MngType play no part in the match.
                if (!AllBatches.Any(p => p.Key.DocEntry == DocEntry && p.Key.LineId == LId && p.Key.DocType == _docType))
                    GetBatchesFromDB(Token, _docType, DocEntry, LId, ItemCode);
                // PickBatch draws down the cached quantities, so a second call for the same line
                // only gets what the first call left over.
                var returnValue = PickBatch(_docType, DocEntry, LId, quantity);
                return returnValue;
            }
            /// <summary>
            /// Return a List of serial numbers that was selected for this specific item in document
            /// </summary>
            public List<SerialNumber> GetSerialCollection(string Token, int docType, int Docentry, int DocLine, string ItemCode, double quantity)
            {
                int DocEntry = Docentry;
                int LId = DocLine;
                int _docType = docType;
                if (!AllSerials.Any(p => p.Key.DocEntry == DocEntry && p.Key.LineId == LId && p.Key.DocType == _docType))
                    GetSerialsFromDB(Token, _docType, DocEntry, LId, ItemCode);
                // As with batches, picking mutates the cached serial list, so later calls for this
                // line see only the serials not yet used up.
                var returnValue = PickSerials(_docType, DocEntry, LId, quantity);
                return returnValue;
            }

            /// <summary>
            /// Return List of batchnumbers that will satiasfies this quantity
            /// </summary>
            private List<BatchNumber> PickBatch(int docType, int Docentry, int DocLine, double quantity)
            {
                List<BatchNumber> OutBatches = new List<BatchNumber>();
                // The remaining quantity is tracked in decimal so that repeated subtraction does
                // not pile up binary rounding error from the double inputs.
                decimal outqty = (decimal)quantity;
                // The Get methods load the line before calling this, so the entry exists; without
                // that, Value would be null and the loop would fail.
                var batches = AllBatches.FirstOrDefault(p => p.Key.DocEntry == Docentry && p.Key.LineId == DocLine && p.Key.DocType == docType).Value;
                // Batches are used up in list order. Example: with cached A=5 and B=3, a request
                // of 6 gives A 5 (A left at 0, 1 still owed), then B 1, with B left at 2. If the
                // cached total falls short, the result totals less than requested.
                foreach (var b in batches)
                {
                    if ((decimal)b.Quantity >= outqty)
                    {
                        // This batch covers the rest, so allocate only what is owed, keep the
                        // remainder in the cache and stop.
                        var batchAllocated = new BatchNumber();
                        batchAllocated.BatchNum = b.BatchNum;
                        batchAllocated.Quantity = (double)outqty;
                        OutBatches.Add(batchAllocated);
                        var tq = ((decimal)b.Quantity - outqty);
                        b.Quantity = (double)tq;
                        break;
                    }
                    else if (b.Quantity != 0)
                    {
                        // This batch is not enough on its own, so take all of it, zero it in the
                        // cache and carry the shortfall to the next batch; batches already at zero
                        // are skipped.
                        var batchAllocated = new BatchNumber();
                        batchAllocated.BatchNum = b.BatchNum;
                        batchAllocated.Quantity = b.Quantity;
                        OutBatches.Add(batchAllocated);
                        outqty -= (decimal)b.Quantity;
                        b.Quantity = 0;
                    }
                }
                return OutBatches;
            }
            /// <summary>
            /// Return List of serial numbers that will satisfies this quantity
            /// </summary>
            private List<SerialNumber> PickSerials(int docType, int Docentry, int DocLine, double quantity)
            {
                List<SerialNumber> OutSerial = new List<SerialNumber>();
                decimal outqty = (decimal)quantity;
                var Serials = AllSerials.FirstOrDefault(p => p.Key.DocEntry == Docentry && p.Key.LineId == DocLine && p.Key.DocType == docType).Value;
                // Serials left at zero by earlier calls are skipped. Each loaded serial holds 1,
                // so a request of 2 takes the first two non-empty serials in order and zeroes
                // both.
                foreach (var s in Serials)
                {
                    if (s.Quantity != 0)
                    {
                        if ((decimal)s.Quantity >= outqty)
                        {
                            var ser = new SerialNumber();
                            ser.BatchID = s.BatchID;
                            ser.ManufacturerSerialNumber = s.ManufacturerSerialNumber;
                            ser.InternalSerialNumber = s.InternalSerialNumber;
                            ser.Quantity = (double)outqty;
                            OutSerial.Add(ser);
                            var tq = ((decimal)s.Quantity - outqty);
                            s.Quantity = (double)tq;
                            break;
                        }
                        else
                        {
                            var ser = new SerialNumber();
                            ser.BatchID = s.BatchID;
                            ser.ManufacturerSerialNumber = s.ManufacturerSerialNumber;
                            ser.InternalSerialNumber = s.InternalSerialNumber;
                            ser.Quantity = s.Quantity;
                            OutSerial.Add(ser);
                            outqty -= (decimal)s.Quantity;
                            s.Quantity = 0;
                        }
                    }
                }
                return OutSerial;
            }
            /// <summary>
            /// Fils the AllBatches variable with the data from original production document
            /// </summary>
            private void GetBatchesFromDB(string token, int docType, int docentry, int docLine, string ItemCode)
            {
                List<BatchNumber> batches = new List<BatchNumber>();
                // Each row returned by the document query becomes one BatchNumber; the recordset
                // is walked using RecordCount and MoveNext and is disposed afterwards.
                using (CTRecordset rs = Queries.Query.SystemQueries.GetBatchSerialDocumentInfo(token, docentry, docType, docLine))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Abs makes negative row quantities count as positive amounts that can be
                        // picked.
                        var q = Math.Abs((double)rs.Fields.Item("Quantity").Value);
                        var batch = (string)rs.Fields.Item("DistNumber").Value;
                        var mfr = (string)rs.Fields.Item("MnfSerial").Value;
                        var intSer = (string)rs.Fields.Item("LotNumber").Value;
                        BatchNumber no = new BatchNumber();
                        no.BatchNum = batch;
                        no.ManufacturerSerialNumber = mfr;
                        no.InternalSerialNumber = intSer;
                        no.Quantity = q;
                        batches.Add(no);
                        rs.MoveNext();
                    }
                }
                LineInfo li = new LineInfo() { DocType = docType, DocEntry = docentry, ItemCode = ItemCode, LineId = docLine, MngType = ManageType.ByBatch };
                // The list is stored under a new key object, which later lookups find by comparing
                // its field values.
                AllBatches.Add(li, batches);
            }
            /// <summary>
            /// Fils the AllSerials variable with the data from original production document
            /// </summary>
            private void GetSerialsFromDB(string token, int docType, int docentry, int docLine, string ItemCode)
            {
                List<SerialNumber> serials = new List<SerialNumber>();
                using (CTRecordset rs = Queries.Query.SystemQueries.GetBatchSerialDocumentInfo(token, docentry, docType, docLine))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // The fields map differently from the batch loader: LotNumber fills
                        // BatchID and DistNumber fills InternalSerialNumber.
                        var batch = (string)rs.Fields.Item("DistNumber").Value;
                        var mfr = (string)rs.Fields.Item("MnfSerial").Value;
                        var intSer = (string)rs.Fields.Item("LotNumber").Value;
                        SerialNumber no = new SerialNumber();
                        no.BatchID = intSer;
                        no.ManufacturerSerialNumber = mfr;
                        no.InternalSerialNumber = batch;
                        // Every serial counts as one unit; the row's Quantity column is not read
                        // here.
                        no.Quantity = 1;
                        serials.Add(no);
                        rs.MoveNext();
                    }
                }
                LineInfo li = new LineInfo() { DocType = docType, DocEntry = docentry, ItemCode = ItemCode, LineId = docLine, MngType = ManageType.BySerial };
                AllSerials.Add(li, serials);
            }

            /// <summary>
            /// Cache key for a document line. Lookups in this class compare only DocEntry, LineId
            /// and DocType, while ItemCode and MngType are stored alongside them.
            /// </summary>
            private class LineInfo
            {
                public int DocEntry { get; set; }
                public int LineId { get; set; }
                public int DocType { get; set; }
                public string ItemCode { get; set; }
                public ManageType MngType { get; set; }
            }
        }
    }
}

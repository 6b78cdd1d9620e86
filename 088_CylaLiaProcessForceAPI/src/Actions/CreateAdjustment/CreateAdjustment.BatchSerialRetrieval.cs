/*
 * Reads back the batch and serial data recorded on one line of an existing goods receipt or goods
 * issue through the SAP Business One DI API, and turns it into BatchNumber and SerialNumber
 * objects for the adjustment action. Both lookups pick the business object type from
 * AdjustmentType, load the document by entry with GetByKey, and then move to the requested line.
 * Batches gain per-bin quantities from a separate query when the line's warehouse uses bins.
 * Serials come first from a query keyed by item, document entry and a type code, and fall back to
 * the line's own serial rows. The company-wide unique serial number setting is also read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.ItemDetails;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using SAPbobsCOM;
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.AdjustmentEnums;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        #region Methods

        /// <summary>
        /// Returns an empty list when adjustmentType is neither GoodsReceipt nor GoodsIssue or when
        /// GetByKey finds no document, because exists then stays false.
        /// </summary>
        protected List<BatchNumber> GetBatchNumbers(int operEntry, int operLine, AdjustmentType adjustmentType)
        {
            List<BatchNumber> result = new List<BatchNumber>();
            SAPbobsCOM.Documents inventoryDoc = null;
            var exists = false;
            if (adjustmentType == AdjustmentType.GoodsReceipt)
            {
                inventoryDoc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                exists = inventoryDoc.GetByKey(operEntry);
            }
            else if (adjustmentType == AdjustmentType.GoodsIssue)
            {
                inventoryDoc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                exists = inventoryDoc.GetByKey(operEntry);
            }
            if (exists)
            {
                // operLine is passed to SetCurrentLine as the line position, while the bin query
                // below uses the LineNum read from that line.
                inventoryDoc.Lines.SetCurrentLine(operLine);
                // Each tuple holds the batch number, the bin absolute entry and the quantity, in
                // that order.
                var dBinBatch = new List<Tuple<string, int, double>>();
                // Only bin-enabled warehouses are queried, so for other warehouses dBinBatch stays
                // empty and no batch gets bins.
                if (CylaLia.Core.DI.Tools.ItemUtils.CkeckBinEbabledWarehouse(this.Token, inventoryDoc.Lines.WarehouseCode))
                {
                    using (var reader = API.Queries.Query.PickAndPackQueries.GetBinLoactionForDocument(this.Token, (int)inventoryDoc.DocObjectCode, operEntry, inventoryDoc.Lines.LineNum))
                    {
                        for (int i = 0; i < reader.RecordCount; i++)
                        {
                            // The sign of the quantity is dropped, so a stored -5 and a stored 5
                            // both become 5.
                            dBinBatch.Add(new Tuple<string, int, double>(reader.Fields.Item("DistNumber").Value, reader.Fields.Item("BinAbs").Value, Math.Abs((double)reader.Fields.Item("Quantity").Value)));
                            reader.MoveNext();
                        }
                    }
                }

                // i captures the batch count once, and j walks the rows 0 to count-1; with no
                // batches, the result stays empty.
                for (int i = inventoryDoc.Lines.BatchNumbers.Count, j = 0; j < i; j++)
                {
                    inventoryDoc.Lines.BatchNumbers.SetCurrentLine(j);
                    var batch = new BatchNumber();
                    batch.AddmisionDate = inventoryDoc.Lines.BatchNumbers.AddmisionDate;
                    batch.BaseLineNumber = inventoryDoc.Lines.BatchNumbers.BaseLineNumber;
                    batch.BatchNum = inventoryDoc.Lines.BatchNumbers.BatchNumber;
                    batch.ExpiryDate = inventoryDoc.Lines.BatchNumbers.ExpiryDate;
                    batch.InternalSerialNumber = inventoryDoc.Lines.BatchNumbers.InternalSerialNumber;
                    batch.Location = inventoryDoc.Lines.BatchNumbers.Location;
                    batch.ManufacturerSerialNumber = inventoryDoc.Lines.BatchNumbers.ManufacturerSerialNumber;
                    batch.ManufacturingDate = inventoryDoc.Lines.BatchNumbers.ManufacturingDate;
                    batch.Notes = inventoryDoc.Lines.BatchNumbers.Notes;
                    batch.Quantity = inventoryDoc.Lines.BatchNumbers.Quantity;
                    if (dBinBatch.Any())
                    {
                        // Bin rows are matched to the current batch by batch number text, and each
                        // match adds its bin entry with its quantity to that batch.
                        foreach (var l in dBinBatch.Where(p => p.Item1 == inventoryDoc.Lines.BatchNumbers.BatchNumber))
                        {
                            batch.Bins.Add(l.Item2, l.Item3);
                        }
                    }
                    result.Add(batch);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the unique serial number setting from the company's admin info and releases both
        /// COM objects before returning the copied enum value.
        /// </summary>
        protected BoUniqueSerialNumber GetUniqueSerialNumType()
        {
            AdminInfo oAdminInfo;
            SAPbobsCOM.CompanyService oComp = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();
            oAdminInfo = oComp.GetAdminInfo();
            BoUniqueSerialNumber result = oAdminInfo.UniqueSerialNo;
            // The value is read into result before the release, so the returned setting does not
            // depend on the released objects.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oComp);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oAdminInfo);
            return result;
        }

        /// <summary>
        /// As with batches, an unknown adjustment type or a missing document yields an empty list.
        /// </summary>
        protected List<SerialNumber> GetSerialNumbers(int operEntry, int operLine, AdjustmentType adjustmentType)
        {
            List<SerialNumber> result = new List<SerialNumber>();
            SAPbobsCOM.Documents inventoryDoc = null;
            var exists = false;
            if (adjustmentType == AdjustmentType.GoodsReceipt)
            {
                inventoryDoc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                exists = inventoryDoc.GetByKey(operEntry);
            }
            else if (adjustmentType == AdjustmentType.GoodsIssue)
            {
                inventoryDoc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                exists = inventoryDoc.GetByKey(operEntry);
            }
            if (exists)
            {
                // Receipts map to "59" and every other path that reaches here maps to "60"; the
                // string is passed to the query as the document type.
                var type = adjustmentType == AdjustmentType.GoodsReceipt ? "59" : "60";
                // The query takes the item code and document entry but no line argument, so its
                // rows are not narrowed to operLine by this call.
                using (var reader = new ItemDetailsBaseQuerties().GetSerialDataByDocumentTypeExtended(Token, this.ItemCode, operEntry, type))
                {
                    // When the query returns rows, each serial gets only SystemSerialNumber and
                    // the method returns early, so the document line's serial rows are read only
                    // when the query returns nothing.
                    if (reader.RecordCount > 0)
                    {
                        for (int i = 0; i < reader.RecordCount; i++)
                        {
                            var serial = new SerialNumber();
                            serial.SystemSerialNumber = reader.Fields.Item("SysNumber").Value;
                            result.Add(serial);
                            reader.MoveNext();
                        }
                        return result;
                    }
                }

                // The fallback copies the full serial details from the line's own serial
                // collection, after selecting the line with SetCurrentLine.
                inventoryDoc.Lines.SetCurrentLine(operLine);
                // The count is captured once before the loop, and each row is selected with
                // SetCurrentLine before its fields are copied.
                for (int i = inventoryDoc.Lines.SerialNumbers.Count, j = 0; j < i; j++)
                {
                    inventoryDoc.Lines.SerialNumbers.SetCurrentLine(j);
                    var serial = new SerialNumber();
                    serial.BaseLineNumber = inventoryDoc.Lines.SerialNumbers.BaseLineNumber;
                    serial.BatchID = inventoryDoc.Lines.SerialNumbers.BatchID;
                    serial.ExpiryDate = inventoryDoc.Lines.SerialNumbers.ExpiryDate;
                    serial.InternalSerialNumber = inventoryDoc.Lines.SerialNumbers.InternalSerialNumber;
                    serial.Location = inventoryDoc.Lines.SerialNumbers.Location;
                    serial.ManufacturingDate = inventoryDoc.Lines.SerialNumbers.ManufactureDate;
                    serial.ManufacturerSerialNumber = inventoryDoc.Lines.SerialNumbers.ManufacturerSerialNumber;
                    serial.Notes = inventoryDoc.Lines.SerialNumbers.Notes;
                    serial.ReceptionDate = inventoryDoc.Lines.SerialNumbers.ReceptionDate;
                    serial.SystemSerialNumber = inventoryDoc.Lines.SerialNumbers.SystemSerialNumber;
                    serial.WarrantyEnd = inventoryDoc.Lines.SerialNumbers.WarrantyEnd;
                    serial.WarrantyStart = inventoryDoc.Lines.SerialNumbers.WarrantyStart;
                    result.Add(serial);
                }
            }
            return result;
        }
        #endregion
    }
}

/*
 * Helpers for filling the current line of an SAP Business One inventory document during an
 * adjustment. GetBatchNumbersForItem splits a requested quantity across a shared batch list,
 * mutating that list. SetBatchNumbers then writes the resulting per-batch amounts in _quantity,
 * with bin allocations, onto the document line. SetSerialNumbers likewise takes serials from the
 * front of a shared list. GetAccountFromBaseDocument reads a CardCode from the OINM inventory
 * journal for a base document line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System.Runtime.InteropServices;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        protected string GetAccountFromBaseDocument(string transType, int docEntry, int lineNum)
        {
            string account = "";
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OINM";
            queryManager.SetSimpleResultFields("CardCode");
            // The where fields are bound positionally to the parameters below, so CreatedBy gets
            // docEntry, TransType gets transType and DocLineNum gets lineNum.
            queryManager.SetSimpleWhereFields("CreatedBy", "TransType", "DocLineNum");
            queryManager.Distinct = true;
            using (var af = queryManager.ExecuteSimpleParameters(Token, docEntry, transType, lineNum))
            {
             // If several distinct codes match, the loop leaves the last one read; with no rows
             // the empty string is returned.
             if (af.RecordCount > 0)
             {
                af.MoveFirst();
                while (!af.EoF)
                {
                    account = (string)af.Fields.Item(0).Value;

                    af.MoveNext();
                }
             }
            }
            return account;
        }

        protected void SetSerialNumbers(ref SAPbobsCOM.Documents inventoryDocument, List<SerialNumber> serialNumbers, double quantity, BoUniqueSerialNumber uniqueSerialNo)
        {
            // Each pass takes one serial, so a fractional quantity rounds up: 2.5 runs for 2.5,
            // 1.5 and 0.5, using three serials.
            for (double quantityPassed = quantity; quantityPassed > 0; quantityPassed--)
            {
                var serialNumber = serialNumbers.First();
                inventoryDocument.Lines.SerialNumbers.SystemSerialNumber = serialNumber.SystemSerialNumber;
                inventoryDocument.Lines.SerialNumbers.Add();
                // Removing the used serial means repeated calls on the same list never assign it
                // twice.
                serialNumbers.Remove(serialNumber);
            }
        }
        protected List<BatchNumber> GetBatchNumbersForItem(List<BatchNumber> batchNumbers, double quantity)
        {
            var _passedBatchNumbers = new List<BatchNumber>();
            int i = 0;
            while (quantity > 0)
            {
                decimal sum = 0;
                // Batches are consumed in list order, and the list must hold enough quantity to
                // cover the request.
                var batchNumber = batchNumbers.First();
                var qpassed = (decimal)quantity;
                var qbatchv = (decimal)batchNumber.Quantity;
                // These three branches always yield the smaller of the two amounts, e.g. request 7
                // against batch 5 gives 5.
                if (qpassed < qbatchv)
                {
                    var qdelta = qbatchv - qpassed;
                    sum = qbatchv - qdelta;
                }
                if (qpassed > qbatchv)
                {
                    var qdelta = qpassed - qbatchv;
                    sum = qpassed - qdelta;
                }
                if (qpassed == qbatchv)
                {
                    sum = qpassed;
                }



                decimal dif = ((decimal)batchNumber.Quantity - (decimal)quantity);
                // Continuing 7 against 5: dif is -2, so 2 remains to distribute and the batch
                // drops to 0, then leaves the list.
                quantity = (double)(Math.Sign(dif) == -1 ? Math.Abs(dif) : 0); // ilosc pozostala do rozkladu
                batchNumber.Quantity = (double)(Math.Sign(dif) == -1 ? 0 : dif); //ilosc pozostala na pozycji


                _passedBatchNumbers.Add(batchNumber);
                if (batchNumber.Quantity == 0)
                    batchNumbers.Remove(batchNumber);

                // The same object stays in the shared list when partly used, so _quantity holds
                // this allocation separately from the remaining Quantity.
                _passedBatchNumbers[i]._quantity = (double)sum;

                i++;

            }
            return _passedBatchNumbers;
        }

        protected void SetBatchNumbers(ref SAPbobsCOM.Documents inventoryDocument, List<BatchNumber> batchNumbers)
        {
            try
            {
                foreach (var batchNumber in batchNumbers)
                {
                    inventoryDocument.Lines.BatchNumbers.BatchNumber = batchNumber.BatchNum;
                    inventoryDocument.Lines.BatchNumbers.Quantity = batchNumber._quantity;
                    foreach (var bin in batchNumber.Bins)
                    {

                        inventoryDocument.Lines.BinAllocations.BinAbsEntry = bin.Key;
                        inventoryDocument.Lines.BinAllocations.Quantity = bin.Value;
                        // Count - 1 links each bin to the batch line being filled, which is only
                        // added after its bins.
                        inventoryDocument.Lines.BinAllocations.SerialAndBatchNumbersBaseLine = inventoryDocument.Lines.BatchNumbers.Count - 1;
                        inventoryDocument.Lines.BinAllocations.Add();
                    }
                    inventoryDocument.Lines.BatchNumbers.Add();
                }
            }
            catch (COMException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

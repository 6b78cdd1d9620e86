/*
 * Flattens the bin allocations of every line of an SAP Business One DI API document into a list of
 * BinLocationTransfer records. Goods receipts are tagged as input, goods issues as output, and
 * other document types as None. Lines and bin allocations are COM collections read by moving a
 * current-line cursor and released in finally blocks. Any error is registered and yields an empty
 * list instead of propagating.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.Inventory;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;

namespace CylaLia.ProcessForce.API.Extensions
{
    public static class Extensions
    {
        public static List<BinLocationTransfer> BinLocationTransfers(this SAPbobsCOM.Documents document)
        {
            var BinLocationTransfers = new List<BinLocationTransfer>();

            try
            {

                // Document types other than the two below keep None as the direction of every
                // transfer.
                var direction = InventoryDirection.None;
                switch (document.DocObjectCode)
                {
                    case BoObjectTypes.oInventoryGenEntry:
                        direction = InventoryDirection.Input;
                        break;
                    case BoObjectTypes.oInventoryGenExit:
                        direction = InventoryDirection.OutPut;
                        break;
                }

                Document_Lines Lines = document.Lines;
                try
                {
                    for (int DocumentLineID = 0; DocumentLineID < Lines.Count; DocumentLineID++)
                    {
                        // The property reads below return values for whichever line SetCurrentLine
                        // selected, so they must come after this call.
                        Lines.SetCurrentLine(DocumentLineID);
                        string warehouseCode = Lines.WarehouseCode;
                        string itemCode = Lines.ItemCode;
                        int uomEntry = Lines.UoMEntry;
                        string uomCode = Lines.UoMCode;
                        DocumentLinesBinAllocations BinAllocations = Lines.BinAllocations;
                        try
                        {
                            for (int binAllocationID = 0; binAllocationID < BinAllocations.Count; binAllocationID++)
                            {
                                BinAllocations.SetCurrentLine(binAllocationID);
                                int binAbsEntry = BinAllocations.BinAbsEntry;
                                double quantity = BinAllocations.Quantity;
                                // Allocations without a bin or with zero quantity are skipped; for
                                // example, BinAbsEntry 12 with quantity 0 adds nothing.
                                if (binAbsEntry != 0 && quantity != 0)
                                {
                                    BinLocationTransfers.Add(new BinLocationTransfer(itemCode, "", uomEntry, uomCode, warehouseCode, binAbsEntry, quantity, direction));
                                }
                            }
                        }
                        finally
                        {
                            // Runs after each line's allocations are read, and also when reading
                            // them throws.
                            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(BinAllocations);
                        }
                    }
                }
                finally
                {
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(Lines);
                }
            }
            catch (Exception ex)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex);
                // Clearing drops transfers gathered before the failure, so callers receive either
                // the full list or an empty one.
                BinLocationTransfers.Clear();
            }

            return BinLocationTransfers;

        }


    }
}

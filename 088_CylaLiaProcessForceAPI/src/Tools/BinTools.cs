/*
 * Spreads a required quantity over warehouse bins in two ways. AllocateBins reads each bin's free
 * quantity for an item, and optionally one batch, from the database. It checks that the total
 * covers the demand, looks up the warehouse's auto-issue method, and writes allocation rows to a
 * pick order object. AllocateByBins instead works on bin and batch lists the caller has built. It
 * sorts them by the same method codes and writes batch rows, with linked bin rows, to DI API
 * document line collections. It also lowers quantities in the caller's lists and advances a
 * caller-held batch line counter, so later calls with the same lists see what was already taken.
 */
using System;
using CylaLia.Core.DI.Database;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// Holds only static methods and no fields; all state comes from the arguments and the
    /// database.
    /// </summary>
    public class BinTools
    {
        /// <summary>
        /// The stock check runs before anything is written, so when the bins' free total is below
        /// Quantity the pick order stays unchanged and AutoAllocateBinsException is thrown. An
        /// allocation method code outside 0-6 writes nothing and raises no error. Every row written
        /// carries LineNum in U_SnAndBnLine.
        /// </summary>
        public static void AllocateBins(string Token, Documents.PickOrder.IPickOrder udo, string ItemCode, string WhsCode, string BnDistNumber, int LineNum, double Quantity)
        {
            // The list holds one entry per bin returned by the query, with Qty already reduced by
            // the open commitments chosen in the config.
            List<BinInfo> bins = GetBins(Token, ItemCode, BnDistNumber, WhsCode, udo.DocEntry);

            if (!ValidateBinQuantity(bins, Quantity))
            {
                throw new Documents.AutoAllocateBinsException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BinQtyToLow", ItemCode));
            }

            // AutoIssMtd of the warehouse selects the strategy. Cases 5 and 6 take the token and
            // item keys again because they query the bin order themselves.
            int method = GetAllocationMethod(Token, WhsCode);
            switch (method)
            {
                case 0://Single Choice
                    SingleChoiceAutAllocatiion(bins, udo, Quantity, LineNum);
                    break;

                case 1://Bin-Location Code Order
                    BinLocCodeOrderAutAllocatiion(bins, udo, Quantity, LineNum);
                    break;

                case 2://Alternative Sort Order
                    AlternativeSortOrderAutAllocatiion(bins, udo, Quantity, LineNum);
                    break;

                case 3://Descending Qty
                    DescendingQtyAutAllocatiion(bins, udo, Quantity, LineNum);
                    break;

                case 4://Ascending Qty
                    AscendingQtyAutAllocatiion(bins, udo, Quantity, LineNum);
                    break;

                case 5://FIFO
                    FIFOAutAllocatiion(Token, ItemCode, WhsCode, BnDistNumber, bins, udo, Quantity, LineNum);
                    break;

                case 6://LIFO
                    LIFOAutAllocatiion(Token, ItemCode, WhsCode, BnDistNumber, bins, udo, Quantity, LineNum);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the bin list from a query picked by the item's manage type. Column 0 gives the
        /// bin AbsEntry and column 1 the raw quantity. Commitments are subtracted per the config
        /// value, and the result is clamped at zero. The recordset is released in the finally block
        /// whether the loop ends normally or throws.
        /// </summary>
        private static List<BinInfo> GetBins(string Token, string ItemCode, string BnDistNumber, string WhsCode, int PODocEntry)
        {
            // Decides which commitments are deducted: "O" subtracts OnPick, "A" subtracts OnPkl,
            // "B" subtracts both, and any other value subtracts neither.
            string distributionMethod = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_AABPOMth");



            List<BinInfo> bins = new List<BinInfo>();
            string itemManageByType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, ItemCode);
            CTRecordset rs = null;
            try
            {
                // The "N" query does not take BnDistNumber; the "B" query restricts the rows to
                // that batch.
                if (itemManageByType == "N")
                {
                    rs = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.BinQtyForitemNotManagedItem(Token, ItemCode, WhsCode, PODocEntry);
                }
                else if (itemManageByType == "B")
                {
                    rs = Queries.Query.PickAndPackQueries.BinQtyForItemManagedByBatches(Token, BnDistNumber, ItemCode, WhsCode, PODocEntry);
                }
                else if (itemManageByType == "S")
                {

                }

                while (!rs.EoF)
                {
                    BinInfo bin = new BinInfo(Token);
                    bin.AbsEntry = rs.Fields.Item(0).Value;
                    double qty = rs.Fields.Item(1).Value;

                    // OnPick and OnPkl are read by column name, so the chosen query must return
                    // those columns whenever the config asks for them.
                    if (distributionMethod == "O" || distributionMethod == "B")
                    {
                        double OnPick = rs.Fields.Item("OnPick").Value;
                        qty = qty - OnPick;
                    }
                    if (distributionMethod == "A" || distributionMethod == "B")
                    {
                        double OnPkl = rs.Fields.Item("OnPkl").Value;
                        qty = qty - OnPkl;
                    }
                    // The clamp stops a bin whose commitments exceed its stock from lowering the
                    // total that ValidateBinQuantity checks. Example with "B": stock 10, OnPick 3
                    // and OnPkl 4 give 3. With "O", stock 10 and OnPick 12 give -2, which is
                    // stored as 0.
                    if (qty < 0)
                    {
                        qty = 0;
                    }
                    bin.Qty = qty;

                    bins.Add(bin);
                    rs.MoveNext();
                }
                return bins;
            }
            catch (Exception e)
            {
                // Rethrows with the same message and keeps the original exception as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, and releases the recordset only if one was
                // created.
                if (rs != null)
                {
                    rs.CleanMemory();
                }
            }
        }

        /// <summary>
        /// True when the summed Qty covers Quantity. An empty list sums to 0, so it passes only
        /// when Quantity is 0 or less.
        /// </summary>
        private static bool ValidateBinQuantity(List<BinInfo> bins, double Quantity)
        {
            if (bins.Sum(p => p.Qty) < Quantity)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same check for the BinElem lists used by AllocateByBins, summing BinQty.
        /// </summary>
        private static bool ValidateBinQuantity(List<BinElem> bins, double Quantity)
        {
            if (bins.Sum(p => p.BinQty) < Quantity)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads AutoIssMtd from the OWHS row whose WhsCode matches Whs.
        /// </summary>
        private static int GetAllocationMethod(string Token, string Whs)
        {
            return QueryManager.ExecuteSimpleQuery<int>(Token, "OWHS", "AutoIssMtd", "WhsCode", Whs);
        }

        /// <summary>
        /// Writes rows in only two cases. With exactly one bin, that bin gets the whole Quantity,
        /// which AllocateBins has already checked it can cover. When the bins' Qty total equals
        /// Quantity exactly, each bin gets its full Qty, including a 0 row for any empty bin.
        /// Several bins holding more than needed in total produce no rows and no error.
        /// </summary>
        private static void SingleChoiceAutAllocatiion(List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            if (bins.Sum(p => p.Qty) == Quantity || bins.Count == 1)
            {
                if (bins.Count == 1)
                {
                    // When IsRowFilled reports the current row as filled, Add is called first, so
                    // the values below are set after that Add. Every write in this file uses the
                    // same guard.
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bins.First().AbsEntry;
                    udo.BinAllocations.U_Quantity = Quantity;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    // The return keeps the loop below from writing the same single bin again.
                    udo.BinAllocations.Add();
                    return;
                }

                foreach (BinInfo bin in bins)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = bin.Qty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                }
            }
        }

        /// <summary>
        /// Walks the bins in BinCode order and takes each bin's whole Qty until one bin can cover
        /// what is left. That bin gets only the remainder, and the method returns. Bins with Qty 0
        /// are skipped. Example: needing 10 from bins holding 4, 0 and 7 in that order gives rows
        /// of 4 and 6. A Quantity of 0 writes a 0 row for the first bin.
        /// </summary>
        private static void BinLocCodeOrderAutAllocatiion(List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            // OrderBy is stable, so bins with equal codes keep the order GetBins produced.
            foreach (BinInfo bin in bins.OrderBy(p => p.BinCode))
            {
                if (bin.Qty >= remainingQty)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = remainingQty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty = 0;
                    return;
                }
                else if (bin.Qty > 0)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = bin.Qty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty -= bin.Qty;
                }
            }
        }

        /// <summary>
        /// Same greedy walk as BinLocCodeOrderAutAllocatiion, keyed on AlternativeBinSortcode
        /// instead of BinCode.
        /// </summary>
        private static void AlternativeSortOrderAutAllocatiion(List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            foreach (BinInfo bin in bins.OrderBy(p => p.AlternativeBinSortcode))
            {
                if (bin.Qty >= remainingQty)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = remainingQty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty = 0;
                    return;
                }
                else if (bin.Qty > 0)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = bin.Qty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty -= bin.Qty;
                }
            }
        }

        /// <summary>
        /// Largest bins first, so the fewest rows are written. Example: needing 10 from bins
        /// holding 3, 8 and 5 sorts them to 8, 5, 3 and writes rows of 8 and 2.
        /// </summary>
        private static void DescendingQtyAutAllocatiion(List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            foreach (BinInfo bin in bins.OrderByDescending(p => p.Qty))
            {
                if (bin.Qty >= remainingQty)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = remainingQty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty = 0;
                    return;
                }
                else if (bin.Qty > 0)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = bin.Qty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty -= bin.Qty;
                }
            }
        }

        /// <summary>
        /// Smallest bins first, so small remainders are emptied. With the same bins 3, 8 and 5 and
        /// a need of 10, the order is 3, 5, 8 and the rows are 3, 5 and 2.
        /// </summary>
        private static void AscendingQtyAutAllocatiion(List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            foreach (BinInfo bin in bins.OrderBy(p => p.Qty))
            {
                if (bin.Qty >= remainingQty)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = remainingQty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty = 0;
                    return;
                }
                else if (bin.Qty > 0)
                {
                    if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                    }

                    udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                    udo.BinAllocations.U_Quantity = bin.Qty;
                    udo.BinAllocations.U_SnAndBnLine = LineNum;
                    udo.BinAllocations.Add();
                    remainingQty -= bin.Qty;
                }
            }
        }

        /// <summary>
        /// The order comes from the AbsEntry list returned by GetItemFIFOBinsWitnOnHandQty. Entries
        /// not in bins are skipped, and bins missing from that list are never used. If the listed
        /// bins cannot cover Quantity, the loop ends with the rest unallocated and nothing is
        /// thrown.
        /// </summary>
        private static void FIFOAutAllocatiion(string Token, string ItemCode, string WhsCode, string batchCode, List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            foreach (int order in CylaLia.Core.DI.Tools.ItemUtils.GetItemFIFOBinsWitnOnHandQty(Token, ItemCode, batchCode, WhsCode))
            {
                // Bins are matched by AbsEntry, and the Qty taken is the net free quantity from
                // GetBins, not the figure the ordering query is based on.
                var bin = bins.FirstOrDefault(p => p.AbsEntry == order);
                if (bin != null)
                {
                    if (bin.Qty >= remainingQty)
                    {
                        if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                        }

                        udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                        udo.BinAllocations.U_Quantity = remainingQty;
                        udo.BinAllocations.U_SnAndBnLine = LineNum;
                        udo.BinAllocations.Add();
                        remainingQty = 0;
                        return;
                    }
                    else if (bin.Qty > 0)
                    {
                        if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                        }

                        udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                        udo.BinAllocations.U_Quantity = bin.Qty;
                        udo.BinAllocations.U_SnAndBnLine = LineNum;
                        udo.BinAllocations.Add();
                        remainingQty -= bin.Qty;
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as FIFOAutAllocatiion, but in the order returned by
        /// GetItemLIFOBinsWitnOnHandQty.
        /// </summary>
        private static void LIFOAutAllocatiion(string Token, string ItemCode, string WhsCode, string batchCode, List<BinInfo> bins, Documents.PickOrder.IPickOrder udo, double Quantity, int LineNum)
        {
            double remainingQty = Quantity;
            foreach (int order in CylaLia.Core.DI.Tools.ItemUtils.GetItemLIFOBinsWitnOnHandQty(Token, ItemCode, batchCode, WhsCode))
            {
                var bin = bins.FirstOrDefault(p => p.AbsEntry == order);
                if (bin != null)
                {
                    if (bin.Qty >= remainingQty)
                    {
                        if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                        }

                        udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                        udo.BinAllocations.U_Quantity = remainingQty;
                        udo.BinAllocations.U_SnAndBnLine = LineNum;
                        udo.BinAllocations.Add();
                        remainingQty = 0;
                        return;
                    }
                    else if (bin.Qty > 0)
                    {
                        if ((udo.BinAllocations as Documents.PickOrder.PickOrderBinAllocations).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                        }

                        udo.BinAllocations.U_BinAbsEntry = bin.AbsEntry;
                        udo.BinAllocations.U_Quantity = bin.Qty;
                        udo.BinAllocations.U_SnAndBnLine = LineNum;
                        udo.BinAllocations.Add();
                        remainingQty -= bin.Qty;
                    }
                }
            }
        }
       /// <summary>
       /// Uses prepared lists instead of querying bins. bins supplies the total and the sort keys,
       /// while availableBatches holds each batch's quantity per bin. A short total throws a plain
       /// Exception with the same translated message. Codes 1-6 only reorder bins and then share
       /// AssignBatchAndBins; FIFO and LIFO sort on EnterOnStockDate here rather than querying.
       /// Unknown codes write nothing. batchLineNumCounter is passed by ref, so the caller's
       /// counter grows by one for each batch row written.
       /// </summary>
       public static void AllocateByBins(string Token, List<BinElem> bins, List<BatchElem> availableBatches, SAPbobsCOM.BatchNumbers docBatches, SAPbobsCOM.DocumentLinesBinAllocations docBinLocations, string whsCode, string itemCode, double Quantity, ref int batchLineNumCounter)
        {
            if (!ValidateBinQuantity(bins, Quantity))
            {
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BinQtyToLow", itemCode));
            }

            int method = GetAllocationMethod(Token, whsCode);
            switch (method)
            {
                case 0://Single Choice
                    SingleChoiceAutAllocation(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 1://Bin-Location Code Order
                    // ToList makes a new sorted list held in the local parameter; the caller's
                    // list keeps its original order.
                    bins = bins.OrderBy(b => b.BinCode).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 2://Alternative Sort Order
                    bins = bins.OrderBy(b => b.AlternativeSortCode).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 3://Descending Qty
                    bins = bins.OrderByDescending(b => b.BinQty).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 4://Ascending Qty
                    bins = bins.OrderBy(b => b.BinQty).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 5://FIFO
                    bins = bins.OrderBy(b => b.EnterOnStockDate).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                case 6://LIFO
                    bins = bins.OrderByDescending(b => b.EnterOnStockDate).ToList();
                    AssignBatchAndBins(bins, availableBatches, docBatches, docBinLocations, Quantity, ref batchLineNumCounter);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Has two paths. If the bins and the batches each sum exactly to Quantity, all of that
        /// stock is written and zeroed. Otherwise it looks for one batch and one of its bins that
        /// can each supply the whole Quantity. If neither applies, nothing is written and no error
        /// is raised.
        /// </summary>
        private static void SingleChoiceAutAllocation(List<BinElem> bins, List<BatchElem> availableBatches, SAPbobsCOM.BatchNumbers docBatches, SAPbobsCOM.DocumentLinesBinAllocations docBinLocations, double Quantity, ref int batchLineNumCounter)
        {
            if (bins.Sum(p => p.BinQty) == Quantity)
            {
                if (availableBatches.Sum(p => p.BatchQty) == Quantity)
                {
                    // Each batch becomes one batch row with its full BatchQty, plus one bin row
                    // for each of its bins.
                    foreach (var batch in availableBatches)
                    {
                        docBatches.BatchNumber = batch.Batch;
                        docBatches.Quantity = batch.BatchQty;

                        foreach (var bin in batch.Bins)
                        {
                            // The bin row points at the batch row that the docBatches.Add below
                            // appends. That is why the counter goes up only after that Add.
                            docBinLocations.SerialAndBatchNumbersBaseLine = batchLineNumCounter;
                            docBinLocations.BinAbsEntry = bin.BinAbsEntry;
                            docBinLocations.Quantity = bin.BinQty;
                            docBinLocations.AllowNegativeQuantity = SAPbobsCOM.BoYesNoEnum.tYES;
                            docBinLocations.Add();
                            // Zeroing marks the stock as used in the caller's objects, so later
                            // calls do not offer it again.
                            bin.BinQty = 0;
                        }

                        docBatches.Add();
                        batchLineNumCounter++;
                        batch.BatchQty = 0;
                    }
                    return;
                }
            }

            // Takes the first batch, in list order, that has at least Quantity in total and in one
            // bin. Example: for Quantity 5, with batch X holding 4 and batch Y holding 9 split as
            // A:3 and B:6, batch Y and bin B are chosen.
            if (availableBatches.Any(b => b.BatchQty >= Quantity && b.Bins.Any(p => p.BinQty >= Quantity)))
            {
                var batch = availableBatches.First(b => b.BatchQty >= Quantity && b.Bins.Any(p => p.BinQty >= Quantity));
                var bin = batch.Bins.First(b => b.BinQty >= Quantity);

                docBatches.BatchNumber = batch.Batch;
                docBatches.Quantity = Quantity;

                docBinLocations.SerialAndBatchNumbersBaseLine = batchLineNumCounter;
                docBinLocations.BinAbsEntry = bin.BinAbsEntry;
                docBinLocations.Quantity = Quantity;
                docBinLocations.AllowNegativeQuantity = SAPbobsCOM.BoYesNoEnum.tYES;
                docBinLocations.Add();

                docBatches.Add();
                batchLineNumCounter++;

                // Looks the batch up again by name and the bin by BinCode, then subtracts Quantity
                // from the stored amounts so the caller's lists reflect the issue.
                var batch_ = availableBatches.Where(b => b.Batch == batch.Batch).FirstOrDefault();
                if (batch_ != null)
                {
                    var bin_ = batch_.Bins.Where(b => b.BinCode == bin.BinCode).FirstOrDefault();
                    if (bin_ != null)
                    {
                        batch_.BatchQty -= Quantity;
                        bin_.BinQty -= Quantity;
                    }
                }
            }
        }
        /// <summary>
        /// Works in two phases. It first collects per-batch allocations while walking bins in the
        /// given order, then writes them. Example, needing 10 with bins A then B: batch X holds A:6
        /// with BatchQty 8, and batch Y holds A:5 and B:4 with BatchQty 9. In bin A, X gives 6 (4
        /// left), then Y gives min(5, 9) = 5 &gt; 4, so only 4. The rows written are X 6 in A and Y
        /// 4 in A.
        /// </summary>
        private static void AssignBatchAndBins(List<BinElem> bins, List<BatchElem> availableBatches, SAPbobsCOM.BatchNumbers docBatches, SAPbobsCOM.DocumentLinesBinAllocations docBinLocations, double Quantity, ref int batchLineNumCounter)
        {

            double remainingQuantity = Quantity;
            List<BatchElem> new_allocatedElements = new List<BatchElem>();

            foreach (var bin in bins)
            {
                // Only batches with stock recorded in this bin are visited, in availableBatches
                // order. The entry updated is the batch's own BinElem, not the one in bins.
                foreach (var batch in availableBatches.Where(p => p.Bins.Any(b => b.BinCode == bin.BinCode)))
                {
                    var currentBin = batch.Bins.FirstOrDefault(b => b.BinCode == bin.BinCode);

                    if (currentBin != null)
                    {
                        // The most this batch can give from this bin is the smaller of its amount
                        // in the bin and its remaining batch total. A value of 0 or less means
                        // earlier bins or earlier calls have used it up.
                        var allocatedQty = currentBin.BinQty < batch.BatchQty ? currentBin.BinQty : batch.BatchQty;
                        if (allocatedQty <= 0)
                            continue;

                        // This batch can give more than is still needed, so only the remainder is
                        // taken and the demand is met.
                        if (allocatedQty > remainingQuantity)
                        {
                            // Keeps one element per batch, so a batch drawn from several bins
                            // still becomes a single batch row with several bin rows.
                            if (new_allocatedElements.Any(b => b.Batch == batch.Batch))
                            {
                                var elem = new_allocatedElements.First(b => b.Batch == batch.Batch);
                                elem.BatchQty += remainingQuantity;
                                elem.Bins.Add(new BinElem() { BinCode = currentBin.BinCode, BinQty = remainingQuantity, BinAbsEntry = currentBin.BinAbsEntry });
                            }
                            else
                            {
                                var newBatchElem = new BatchElem()
                                {
                                    Batch = batch.Batch,
                                    BatchQty = remainingQuantity
                                };
                                newBatchElem.Bins.Add(new BinElem() { BinCode = currentBin.BinCode, BinQty = remainingQuantity, BinAbsEntry = currentBin.BinAbsEntry });
                                new_allocatedElements.Add(newBatchElem);
                            }
                            // Subtracting from the caller's objects keeps later bins and later
                            // calls from taking the same stock.
                            currentBin.BinQty -= remainingQuantity;
                            batch.BatchQty -= remainingQuantity;

                            remainingQuantity = 0;
                        }
                        else
                        {
                            if (new_allocatedElements.Any(b => b.Batch == batch.Batch))
                            {
                                var elem = new_allocatedElements.First(b => b.Batch == batch.Batch);
                                elem.BatchQty += allocatedQty;
                                elem.Bins.Add(new BinElem() { BinCode = currentBin.BinCode, BinQty = allocatedQty, BinAbsEntry = currentBin.BinAbsEntry });
                            }
                            else
                            {
                                var newBatchElem = new BatchElem()
                                {
                                    Batch = batch.Batch,
                                    BatchQty = allocatedQty
                                };
                                newBatchElem.Bins.Add(new BinElem() { BinCode = currentBin.BinCode, BinQty = allocatedQty, BinAbsEntry = currentBin.BinAbsEntry });
                                new_allocatedElements.Add(newBatchElem);
                            }
                            // Here the whole available amount is taken, and the walk goes on to
                            // the next batch or bin for the rest.
                            currentBin.BinQty -= allocatedQty;
                            batch.BatchQty -= allocatedQty;

                            remainingQuantity -= allocatedQty;
                        }
                    }

                    // Stops scanning batches as soon as the demand is met; the check after the
                    // loop then stops scanning bins.
                    if (remainingQuantity <= 0)
                        break;
                }

                if (remainingQuantity <= 0)
                    break;
            }
           
            // Writes whatever was collected, even if remainingQuantity is still above 0. Each
            // batch gets one batch row with its summed quantity, and every bin row under it uses
            // the current counter as its base line before the counter moves on.
            foreach(var batch in new_allocatedElements)
            {
                docBatches.BatchNumber = batch.Batch;
                docBatches.Quantity = batch.BatchQty;

                foreach (var bin in batch.Bins)
                {
                    docBinLocations.SerialAndBatchNumbersBaseLine = batchLineNumCounter;
                    docBinLocations.BinAbsEntry = bin.BinAbsEntry;
                    docBinLocations.Quantity = bin.BinQty;
                    docBinLocations.AllowNegativeQuantity = SAPbobsCOM.BoYesNoEnum.tYES;
                    docBinLocations.Add();
                }

                docBatches.Add();
                batchLineNumCounter++;
            }
        }
    }
}

/*
 * Keeps a pick order's required-item row in step with its item and allocation data. It fills the
 * item name and unit of measure from item details, and totals the bin allocations linked to this
 * row's unissued picked items. For batch-managed items, AutoAllocateBatches clears the row's
 * existing relations and picked items and restores the picked quantity. It then passes a batch
 * query's result to a by-batch or by-bin routine, depending on the issue order and on whether the
 * warehouse uses bins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Tools.Converters;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.ProcessForce.API.Queries.PickAndPack;
using SAPbobsCOM;
// ReSharper disable InconsistentNaming

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems
    {
        void SetItemsUDS()
        {
            // With no item code, the display fields are blanked and no lookup is made;
            // RevisionName is cleared only on this path.
            if (string.IsNullOrEmpty(this.U_ItemCode))
            {
                this.ItemName = string.Empty;
                this.ItemUoM = string.Empty;
                this.RevisionName = string.Empty;
                return;
            }
               // If no details match the code, the previous name and unit of measure are kept.
               var item = DocumentRowStandardFields.GetDocumentDetails(this.Token, new[] { this.U_ItemCode }).FirstOrDefault(p => p.ItemCode == this.U_ItemCode);
            if (item != null)
            {
                this.ItemName = item.ItemName;               
                this.ItemUoM = item.ItemUOM;                
            }
        }
        public string BinAllocations
        {
            get { return this.FieldDictionary["BinAllocations"].Value; }
            set { this.FieldDictionary["BinAllocations"].Value = value; }
        }

        public void SetBinAllocations()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode)) return;
            // The total is recalculated only outside DI mode; in DI mode the field is left
            // unchanged.
            if(!((PickOrder)GetPickOrder()).DIMode)
            {
                if (!IsWarhouseManagedByBins())
                {
                    BinAllocations = "";
                    return;
                }

                // These are the line numbers of unissued picked lines belonging to this required
                // line; bin allocations link to them through U_SnAndBnLine.
                List<int> bnaLinesCustomized = GetPickOrder().PickedItems.Where(pi=>pi.U_Issued!="Y" && pi.U_ReqItmLn==this.U_LineNum).Select(pii => pii.U_LineNum).ToList();
                IEnumerable<IPickOrderBinAllocations> binAllocations = GetPickOrder().BinAllocations.Where(b => bnaLinesCustomized.Contains(b.U_SnAndBnLine));

                if (binAllocations != null)
                {
                    // When no allocations match, the sum is zero, so the field shows the converted
                    // zero.
                    BinAllocations = DoubleConverter.Converter.Convert(binAllocations.Sum(b => b.U_Quantity));

                    return;
                }
                BinAllocations = "0";
            }
        }
        public void AutoAllocateBatches()
        {
            if (this.GetItemManageType() != "B") return;
            var pickOrder = (PickOrder)this.BaseUdo;
            IEnumerable<IPickOrderPickedItems> pikedItems = pickOrder.PickedItems.Where(p => p.U_Issued != "Y" && ((ChildBeans)p).IsRowFilled());
            var picked = 0d;
            // For example, with U_PickedQty 10 and filled unissued picked lines for this row
            // summing 10, nothing changes; if they sum to 6, the row is reallocated.
            if (pikedItems.Any()) picked = (double) pikedItems.Where(r => r.U_ReqItmLn == this.U_LineNum).Sum(p => (decimal) p.U_Quantity);
            if (U_PickedQty - picked == 0) return;
            // The quantity is saved before removal and written back without field handling.
            var temp = U_PickedQty;
            this.RemoveRelationsAndPickedItems();
            base.FieldDictionary.SetValueWithoutHandling("U_PickedQty", temp);
            bool checkForBinLocations = IsWarhouseManagedByBins();
            IssuePrimarilyByEnum orderBy = ItemUtils.GetIssuePrimaryByForItem(string.Empty, this.U_ItemCode);
            string queryBatchForItemCode = PickAndPackBaseQuerties.GetQueryBatchForItemCode(string.Empty, this.U_ItemCode, this.U_SrcWhsCode, orderBy, pickOrder.DocEntry,
                this.U_Revision, checkForBinLocations);
            var queryManager = new QueryManager {CommandText = string.Format(queryBatchForItemCode, string.Empty)};
            // New batch lines start on an empty row: a new line is added only when the last one is
            // already filled.
            pickOrder.PickedItems.SetCurrentLine(pickOrder.PickedItems.Count - 1);
            if (((ChildBeans)pickOrder.PickedItems).IsRowFilled()) pickOrder.PickedItems.Add();

            decimal currentQty = 0;
            decimal totalQtyToPick = (decimal) U_PickedQty;
            using (var queryResult = queryManager.Execute(Token))
            {
                // Items issued by serial and batch number, or warehouses without bins, are
                // allocated by batch; all other cases are allocated by bin.
                if (orderBy == IssuePrimarilyByEnum.ipbSerialAndBatchNumbers || !checkForBinLocations)
                {
                    currentQty = SetUpBathesForByBatch(pickOrder, currentQty, totalQtyToPick, queryResult);
                }
                else
                {
                    currentQty = SetUpBathesForByBin(pickOrder, currentQty, totalQtyToPick, queryResult);
                }
            }
        }
    }
}

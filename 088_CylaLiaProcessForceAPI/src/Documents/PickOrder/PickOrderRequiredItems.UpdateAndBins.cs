/*
 * Handles one required-item line of a pick order. Before an update it clears bin allocations when
 * nothing is picked. It finds the picked-item lines linked to this line, either by querying the
 * stored table or by scanning the in-memory rows, and deletes the linked rows that are not yet
 * issued. It builds bin allocations from the item's default bin and joins the five OcrCode fields
 * into OcrName. Every method reaches the parent document by casting BaseUdo to IPickOrder and
 * moves through its PickedItems and BinAllocations rows by setting the current line.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems
    {
        #region Methods

        #region pastedMethods
        /// <summary>
        /// CheckBins runs before the base update, so a bin-managed line with zero picked quantity
        /// is saved without stale bin allocations. Its boolean result is not used.
        /// </summary>
        public override bool BeforeUpdate()
        {
            try
            {
                CheckBins();

                return base.BeforeUpdate();
            }
            catch
            {
                throw;
            }
        }

        private List<int> GetPickedItemsLineNumbers(int requiredItemLineNumber)
        { 
            // Uses the parent document's DocEntry. The result therefore comes from rows already
            // stored in the database, not from unsaved in-memory picked items.
            return GetPickedItemsLineNumbers(requiredItemLineNumber, ((IPickOrder)BaseUdo).DocEntry);
        }

        private void RemoveRelationsAndPickedItems()
        {
                       
                IPickOrder pickOrder = (IPickOrder)BaseUdo;

                // Collects the U_LineNum of every in-memory picked item whose U_ReqItmLn points at
                // this required line.
                List<int> issuedLine = pickOrder.PickedItems.Where(p => p.U_ReqItmLn == this.U_LineNum).Select(p => p.U_LineNum).ToList();

                // Walks backwards because DelRowAtPos shifts the later rows down, which would skip
                // rows in a forward loop.
                for (int i = pickOrder.PickedItems.Count - 1; i >= 0; i--)
                {
                    pickOrder.PickedItems.SetCurrentLine(i);
                    if (issuedLine.Contains(pickOrder.PickedItems.U_LineNum))
                    {
                        // Issued rows are kept, and their line number is taken out of the list.
                        // For example, with the list {3,4}, if row 4 is issued it stays and 4 is
                        // removed, while row 3 is not issued and is deleted.
                        if (pickOrder.PickedItems.U_Issued=="Y")
                        {
                            issuedLine.Remove(pickOrder.PickedItems.U_LineNum);
                        }
                        else
                        {
                            pickOrder.PickedItems.DelRowAtPos(i);
                        }
                    }
                    
                }
                    
          
        }
        #endregion pastedMethods
        public IPickOrder GetPickOrder()
        {
            try
            {
                IPickOrder pickOrder = (IPickOrder)BaseUdo;

                return pickOrder;
            }
            catch
            {
                throw;
            }
        }
        public List<int> GetPickedItemsLineNumbers(int requiredItemLineNumber, int docEntry)
        {
            try
            {
                var returnValue = new List<int>();            
                // A line number of zero or less returns null instead of an empty list, so callers
                // must check for null.
                if (requiredItemLineNumber > 0)
                {
                    QueryManager qm = new QueryManager
                    {
                        SimpleTableName = "@CT_PF_POR2"
                    };
                    qm.SetSimpleResultFields(new string[] { "U_LineNum" });
                    qm.SetSimpleWhereFields(new string[] { "U_ReqItmLn", "DocEntry" });
                    // The parameters fill the where fields in order: U_ReqItmLn first, then
                    // DocEntry.
                    using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, requiredItemLineNumber, docEntry))
                    {
                        rs.MoveFirst();
                        while (!rs.EoF)
                        {
                            // Each result row gives one int taken from its first and only field,
                            // U_LineNum.
                            returnValue.Add(Convert.ToInt32(rs.Fields.Item(0).Value));
                            rs.MoveNext();
                        }
                    }
                    return returnValue;
                }
                return null;
            }
            catch
            {
                throw;
            }
        }

        public string Branch { get => (string)FieldDictionary["Branch"].Value; set => this.FieldDictionary["Branch"].Value = value; }

        public void CreateDefaultBinAllocation()
        {
            try
            {
                // A result of 0 means no default bin. No rows are built in that case, but
                // SetBinAllocations still runs below.
                int binEntry = ItemUtils.GetDefaultItemBinLocationForWarehouse(Token, U_SrcWhsCode, U_ItemCode);
                if (binEntry != 0)
                {
                    IPickOrder pickOrder = (BaseUdo as IPickOrder);
                    // The query is deferred, so it is evaluated in the foreach, after
                    // RemoveBinAllocations. It takes only the unissued picked items of this line.
                    var pickedItems = (BaseUdo as IPickOrder).PickedItems.Where(pi => pi.U_Issued != "Y" && pi.U_ReqItmLn == this.U_LineNum);
                    RemoveBinAllocations();
                    // Moves to the last allocation row. If that row already holds a bin, a new row
                    // is added so it is not overwritten; an empty last row is reused.
                    pickOrder.BinAllocations.SetCurrentLine(pickOrder.BinAllocations.Count - 1);
                    if (pickOrder.BinAllocations.U_BinAbsEntry != 0)
                        pickOrder.BinAllocations.Add();


                    // Writes one allocation per picked item, all in the same bin. For example,
                    // picked quantities 5 and 3 give two rows with 5 and 3, each linked to its
                    // picked line through U_SnAndBnLine. Add then opens the next row.
                    foreach (var pickedItem in pickedItems)
                    {
                        pickOrder.BinAllocations.U_BinAbsEntry = binEntry;
                        pickOrder.BinAllocations.U_Quantity = pickedItem.U_Quantity;
                        pickOrder.BinAllocations.U_SnAndBnLine = pickedItem.U_LineNum;
                        pickOrder.BinAllocations.Add();
                    }
                }
                SetBinAllocations();
            }
            catch
            {
                throw;
            }
        }

        private bool CheckBins()
        {
            
            // Returns true on every path. Its only effect is removing bin allocations when the
            // item is set, the warehouse uses bins and the picked quantity is 0.
            if (string.IsNullOrEmpty(U_ItemCode))
                return true;
            if (!IsWarhouseManagedByBins())
                return true;
            if (U_PickedQty == 0)
            {
                this.RemoveBinAllocations();
                return true;
            }
            return true;
        }

        internal string GetOcrCodes()
        {
            try
            {
                // Joins the non-empty codes with "; ". For example, "A", empty, "C" gives "A; C",
                // and all empty gives an empty string. The result is also stored in OcrName.
                string result = string.Empty;
                if (!string.IsNullOrEmpty(U_OcrCode))
                {
                    result += U_OcrCode;
                }
                if (!string.IsNullOrEmpty(U_OcrCode2))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "; " + U_OcrCode2;
                    }
                    else
                    {
                        result += U_OcrCode2;
                    }
                }
                if (!string.IsNullOrEmpty(U_OcrCode3))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "; " + U_OcrCode3;
                    }
                    else
                    {
                        result += U_OcrCode3;
                    }
                }
                if (!string.IsNullOrEmpty(U_OcrCode4))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "; " + U_OcrCode4;
                    }
                    else
                    {
                        result += U_OcrCode4;
                    }
                }
                if (!string.IsNullOrEmpty(U_OcrCode5))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "; " + U_OcrCode5;
                    }
                    else
                    {
                        result += U_OcrCode5;
                    }
                }
                OcrName = result;
                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion Methods
    }
}

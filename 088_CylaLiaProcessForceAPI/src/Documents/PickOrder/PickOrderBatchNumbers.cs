using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    /// <summary>
    /// The batches of one required line of a pick order, kept in its picked lines (the pick order
    /// counterpart of PickReceiptBatchNumbers).
    /// </summary>
    class PickOrderBatchNumbers : Core.Functional.BatchNumbersBase
    {
        private PickOrderRequiredItems parent;
        private List<IPickOrderPickedItems> AssosiatedItems;
        private int selectedRowNumber = -1;
        public PickOrderBatchNumbers(PickOrderRequiredItems _parent)
        {
            parent = _parent;
            BuildAssosiatedItems();
        }

        public override bool Locked => AssosiatedItems[selectedRowNumber].U_Issued == "Y";

        public override int Count => AssosiatedItems.Count;

        public override DateTime AddmisionDate { get => base.AddmisionDate; set => base.AddmisionDate = value; }

        public override void Add()
        {            
            try
            {
                // Stamps and links the currently selected batch before the selection moves to the
                // new row, so the batch being left keeps its required-line link.
                AddBatchToReferences();
                IPickOrder pickRcp = parent.GetPickOrder();

                pickRcp.PickedItems.SetCurrentLine(pickRcp.PickedItems.Count - 1);
                //add child row
                pickRcp.PickedItems.Add();
                // The picked-items collection, positioned on its new row, becomes the new batch
                // entry and is selected.
                AssosiatedItems.Add(pickRcp.PickedItems);
                selectedRowNumber = AssosiatedItems.Count - 1;

                AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
                AssosiatedItems[selectedRowNumber].U_Revision = parent.U_Revision;
                AssosiatedItems[selectedRowNumber].U_Issued = "N";
            }
            catch(Exception e)
            {
                throw;
            }
        }

        public override string BatchNumber
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_BnDistNumber;
            }
            set
            {
                // Writes to a issued row are dropped without error.
                if (!Locked)
                {
                    AssosiatedItems[selectedRowNumber].U_BnDistNumber = value;                  
                }
            }
        }

        public override double Quantity
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_Quantity;
            }
            set
            {
                if (!Locked)
                {
                    AssosiatedItems[selectedRowNumber].U_Quantity = value;
                }
            }
        }

        public override void SetCurrentLine(int position)
        {
            try
            {
                // Out-of-range positions are ignored and keep the previous selection.
                if (position >= 0 && position < Count)
                {
                    selectedRowNumber = position;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void BuildAssosiatedItems()
        {
            IPickOrder pickRcp = parent.GetPickOrder();
            AssosiatedItems = pickRcp.PickedItems.Where(p => p.U_ReqItmLn == parent.U_LineNum).ToList();
            // With no linked rows, the last picked row is reused unless it is already filled, so
            // the list always ends up with one entry and a valid selection.
            if (AssosiatedItems.Count == 0)
            {
                pickRcp.PickedItems.SetCurrentLine(pickRcp.PickedItems.Count - 1);
                if (((PickOrderPickedItems)pickRcp.PickedItems).IsRowFilled())
                {
                    pickRcp.PickedItems.Add();
                }
                AssosiatedItems.Add(pickRcp.PickedItems);
                selectedRowNumber = 0;
            }
            else
                selectedRowNumber = AssosiatedItems.Count - 1;
        }

        public void AddBatchToReferences()
        {
            try
            {
                if (AssosiatedItems.Count > 0)
                {
                    AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
                    AssosiatedItems[selectedRowNumber].U_Revision = parent.U_Revision;
                    // Only fills an empty flag, so a row already issued keeps "Y".
                    if (string.IsNullOrEmpty(AssosiatedItems[selectedRowNumber].U_Issued))
                        AssosiatedItems[selectedRowNumber].U_Issued = "N";

                    int assPickRcpLineNum = AssosiatedItems[selectedRowNumber].U_LineNum;
                    IPickOrder rcp = parent.GetPickOrder();
                    for (int i = 0; i < rcp.PickedItems.Count; i++)
                    {
                        rcp.PickedItems.SetCurrentLine(i);
                        if (rcp.PickedItems.U_LineNum == assPickRcpLineNum)
                            rcp.PickedItems.U_ReqItmLn = parent.U_LineNum;
                    }
                }
            }
            catch(Exception e)
            {
                throw;
            }
        }

        public override void Remove()
        {
            try
            {
                IPickOrderPickedItems itm = AssosiatedItems[selectedRowNumber];
                AssosiatedItems.RemoveAt(selectedRowNumber);
                // Selection moves back one entry, so removing index 2 of 3 selects 1; at index 0
                // it stays 0, which is now the next entry.
                if (selectedRowNumber > 0)
                    selectedRowNumber--;
                itm.DelRowAtPos(((itm as Core.ChildBeans).CurrentPos));
            }
            catch (Exception e)
            {                
                throw;
            }
        }

        public override double TotalQuantity()
        {            
            try
            {
                // Issued rows are left out: quantities 4 (Y), 3 and 2 total 5.
                return AssosiatedItems.Where(p => p.U_Issued != "Y").Sum(k => k.U_Quantity);
            }
            catch (Exception e)
            {                
                throw;
            }
        }
        public override double BinAllocated
        {
            get
            {
                // Sums the allocations pointing at the selected batch's line; with no matches the
                // sum is 0.
                var alloc = parent.GetPickOrder().BinAllocations.Where(ba =>
                 ba.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum
                );
                if (alloc != null)
                    return alloc.Sum(ba1 => ba1.U_Quantity);
                return 0;
            }
        }
    }
}

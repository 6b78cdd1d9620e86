/*
 * Presents the picked-item rows of a pick order that belong to one required-item line as a
 * cursor-based list of serial numbers. The constructor collects the rows whose U_ReqItmLn equals
 * the parent line's U_LineNum and creates a blank row when none match. Every property reads or
 * writes the row at selectedRowNumber. Add completes the selected row, links it to the parent
 * line, then appends and selects a fresh row. The bin members find the allocation whose
 * U_SnAndBnLine equals the selected row's U_LineNum.
 */
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Functional;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal class PickOrderSerialNumbers : SerialNumbersBase
    {
        private PickOrderRequiredItems parent;
        /// <summary>
        /// Rows keep their pick order sequence, and rows added by Add go at the end.
        /// </summary>
        private List<IPickOrderPickedItems> AssosiatedItems;

        public override string BatchID
        {
            get => AssosiatedItems[selectedRowNumber].U_SnLotNumber;
            set => AssosiatedItems[selectedRowNumber].U_SnLotNumber = value;
        }

        public override string Revision
        {
            get => AssosiatedItems[selectedRowNumber].U_Revision;
            set => AssosiatedItems[selectedRowNumber].U_Revision=value;
        }

        public override int SystemSerialNumber
        {
            get => AssosiatedItems[selectedRowNumber].U_SnSysNumber;
            set => AssosiatedItems[selectedRowNumber].U_SnSysNumber = value;
        }

        public override string manufacturerSerialNumber
        {
            get => AssosiatedItems[selectedRowNumber].U_SnMnfNumber;

            set => AssosiatedItems[selectedRowNumber].U_SnMnfNumber = value;
        }

        public override string InterialSerialNumber
        {
            get => AssosiatedItems[selectedRowNumber].U_SnDistNumber;

            set => AssosiatedItems[selectedRowNumber].U_SnDistNumber = value;
        }

        /// <summary>
        /// True only when U_Issued is exactly "Y"; "N", empty or null all give false.
        /// </summary>
        public override bool Locked => AssosiatedItems[selectedRowNumber].U_Issued == "Y" ? true : false;

        public override int Count => AssosiatedItems.Count;

        /// <summary>
        /// Stays -1 only until the constructor's BuildAssosiatedItems call, which always sets a
        /// valid index.
        /// </summary>
        private int selectedRowNumber = -1;

        public PickOrderSerialNumbers(IPickOrderRequiredItems _parent)
        {
            parent = (PickOrderRequiredItems)_parent;
            BuildAssosiatedItems();
        }

        public override void Add()
        {

            // U_Issued is defaulted to "N" only when empty, so a row already marked "Y" keeps that
            // value.
            AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
            if (string.IsNullOrEmpty(AssosiatedItems[selectedRowNumber].U_Issued))
            {
                AssosiatedItems[selectedRowNumber].U_Issued = "N";
            }
            AssosiatedItems[selectedRowNumber].U_Quantity = 1;
            // The parent link is written through the pick order rows, found by U_LineNum, before
            // the cursor is moved for the new row.
            AddBatchToReferences();
            IPickOrder pickOrder = parent.GetPickOrder();
            // Moving the cursor to the last row makes the following Add append at the end of the
            // pick order rows.
            pickOrder.PickedItems.SetCurrentLine(pickOrder.PickedItems.Count - 1);
            pickOrder.PickedItems.Add();
            AssosiatedItems.Add(pickOrder.PickedItems);
            selectedRowNumber = AssosiatedItems.Count - 1;
            AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
            AssosiatedItems[selectedRowNumber].U_Issued = "N";
            AssosiatedItems[selectedRowNumber].U_Quantity = 1;

        }



        private void BuildAssosiatedItems()
        {
            IPickOrder pickOrder = parent.GetPickOrder();
            // Rows for other required lines are left out, so Count and TotalCount cover only this
            // parent line.
            AssosiatedItems = pickOrder.PickedItems.Where(p => p.U_ReqItmLn == parent.U_LineNum).ToList();
            // With no matching row, one blank row is created so that index 0 is valid for the
            // property accessors.
            if (AssosiatedItems.Count == 0)
            {
                pickOrder.PickedItems.SetCurrentLine(pickOrder.PickedItems.Count - 1);
                pickOrder.PickedItems.Add();
                AssosiatedItems.Add(pickOrder.PickedItems);
                selectedRowNumber = 0;
            }
            else selectedRowNumber = AssosiatedItems.Count - 1;
        }

        public override void SetCurrentLine(int position)
        {
            // Out-of-range positions are ignored and the previous selection stays; with Count 3,
            // position 3 changes nothing.
            if (position >= 0 && position < Count) { selectedRowNumber = position; }
        }

        private void AddBatchToReferences()
        {
            // The loop visits every pick order row and leaves the pick order cursor on the last
            // row.
            int batchRowNum = AssosiatedItems[selectedRowNumber].U_LineNum;
            IPickOrder pickOrder = parent.GetPickOrder();
            for (int i = 0; i < pickOrder.PickedItems.Count; i++)
            {
                pickOrder.PickedItems.SetCurrentLine(i);
                if (pickOrder.PickedItems.U_LineNum == batchRowNum)
                {
                    pickOrder.PickedItems.U_ReqItmLn = parent.U_LineNum;
                }
            }
        }

        public override int TotalCount()
        {

            // Counts unissued rows that have a system serial number; rows (N,5), (Y,7) and (N,0)
            // give 1.
            return AssosiatedItems.Count(p => p.U_Issued != "Y" && p.U_SnSysNumber>0); 

        }

        public override void Remove()
        {
            IPickOrderPickedItems pickOrderPickedItems = AssosiatedItems[selectedRowNumber];
            AssosiatedItems.RemoveAt(selectedRowNumber);
            // Steps back one unless already at 0, so removing the first row selects the former
            // second row.
            if (selectedRowNumber > 0) selectedRowNumber--;
            ((ChildBeans)pickOrderPickedItems).DelRowAtPos(((ChildBeans)pickOrderPickedItems).CurrentPos);
            // Rebuilding keeps at least one row in the list, so the accessors still have a row to
            // use.
            if (AssosiatedItems.Count == 0) BuildAssosiatedItems();
        }

        public override int BinAbsEntry
        {
            get
            {
                IPickOrderBinAllocations binAllocation = parent.GetPickOrder().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                if (binAllocation != null) return binAllocation.U_BinAbsEntry;
                else
                    return 0;
            }
            set
            {
                IPickOrderBinAllocations binAllocation = parent.GetPickOrder().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                if (binAllocation == null)
                {
                    // Setting 0 when no allocation exists creates nothing.
                    if (value == 0) return;
                    IPickOrder pickOrder = parent.GetPickOrder();
                    pickOrder.BinAllocations.SetCurrentLine(pickOrder.BinAllocations.Count - 1);
                    // A last allocation row with bin 0 is reused; otherwise a new row is appended
                    // first.
                    if (pickOrder.BinAllocations.U_BinAbsEntry != 0) pickOrder.BinAllocations.Add();
                    pickOrder.BinAllocations.U_BinAbsEntry = value;
                    pickOrder.BinAllocations.U_Quantity = 1;
                    pickOrder.BinAllocations.U_SnAndBnLine = AssosiatedItems[selectedRowNumber].U_LineNum;
                    // This Add leaves a further row after the filled one, which the bin-0 check
                    // can reuse on the next assignment.
                    pickOrder.BinAllocations.Add();
                }
                else
                    binAllocation.U_BinAbsEntry = value;
            }
        }

        public override string BinCode
        {
            get
            {
                IPickOrderBinAllocations binAllocation=parent.GetPickOrder().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                // An empty string means no bin allocation matches the selected row.
                if (binAllocation != null) return binAllocation.BinCode;
                else return "";
            }
        }
    }
}

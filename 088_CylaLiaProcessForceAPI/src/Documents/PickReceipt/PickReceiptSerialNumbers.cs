/*
 * Presents the pick receipt's picked-item rows that belong to one required-item line as a
 * cursor-based serial number list. The constructor collects the rows whose U_ReqItmLn matches the
 * parent's U_LineNum, or appends one blank row if there are none. The properties then read and
 * write the row at selectedRowNumber, which SetCurrentLine, Add and Remove move. Bin properties
 * find the bin allocation whose U_SnAndBnLine equals the current row's U_LineNum.
 */
using CylaLia.ProcessForce.API.Core.Functional;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    internal class PickReceiptSerialNumbers : CylaLia.ProcessForce.API.Core.Functional.SerialNumbersBase
    {
        /// <summary>
        /// Concrete required-item line that owns these rows; supplies the item code, revision, line
        /// number and the pick receipt.
        /// </summary>
        PickReceiptRequiredItems parent;
        /// <summary>
        /// Rows of pr.PickedItems tied to the parent line, in the order they were collected or
        /// appended; selectedRowNumber indexes into this list.
        /// </summary>
        List<IPickReceiptPickedItems> AssosiatedItems;
        public override string BatchID
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_SnLotNumber;
            }
            set
            {

                AssosiatedItems[selectedRowNumber].U_SnLotNumber = value;
            }
        }
        public override int SystemSerialNumber
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_SnSysNumber;
            }
            set
            {
                AssosiatedItems[selectedRowNumber].U_SnSysNumber = value;
            }
        }
        public override string manufacturerSerialNumber
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_SnMnfNumber;
            }
            set
            {
                AssosiatedItems[selectedRowNumber].U_SnMnfNumber = value;
            }
        }
        public override string InterialSerialNumber
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_SnDistNumber;
            }
            set
            {
                AssosiatedItems[selectedRowNumber].U_SnDistNumber = value;
            }
        }
        /// <summary>
        /// A row counts as locked once its U_Receipted flag is exactly "Y"; any other value,
        /// including null, leaves it editable.
        /// </summary>
        public override bool Locked
        {
            get
            {
                return AssosiatedItems[selectedRowNumber].U_Receipted == "Y";
            }
        }
        public override int Count
        {
            get
            {
                return AssosiatedItems.Count;
            }
        }
        public PickReceiptSerialNumbers(IPickReceiptRequiredItems _parent) : base()
        {
            // The constructor casts the interface to the concrete class, so any other
            // implementation throws an InvalidCastException here.
            this.parent = (PickReceiptRequiredItems)_parent;
             
            BuildAssosiatedItems();
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so BuildAssosiatedItems sets the
        /// real cursor afterwards and the -1 is not kept.
        /// </summary>
        int selectedRowNumber = -1;
        public override void Add()
        {
            try
            {

                // The current row gets its final item data and its reference link before a new row
                // is appended after it.
                if (this.AssosiatedItems.Count > 0)
                {
                    AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
                    AssosiatedItems[selectedRowNumber].U_Revision = parent.U_RevisionCode;
                    if(string.IsNullOrEmpty(AssosiatedItems[selectedRowNumber].U_Receipted))
                        AssosiatedItems[selectedRowNumber].U_Receipted = "N";
                    AssosiatedItems[selectedRowNumber].U_Quantity = 1;
                    AddBatchToReferences();
                }
                var pr=parent.GetPickReceipt();

                // The picked items are positioned on their last line before Add, so the new row is
                // appended at the end of the document.
                pr.PickedItems.SetCurrentLine(pr.PickedItems.Count - 1);
                pr.PickedItems.Add();
                // The entry stored is the PickedItems collection object itself, now positioned on
                // the new row.
                AssosiatedItems.Add(pr.PickedItems);
                selectedRowNumber = AssosiatedItems.Count - 1;
                AssosiatedItems[selectedRowNumber].U_ItemCode = parent.U_ItemCode;
                AssosiatedItems[selectedRowNumber].U_Revision = parent.U_RevisionCode;
                AssosiatedItems[selectedRowNumber].U_Receipted = "N";
                AssosiatedItems[selectedRowNumber].U_Quantity= 1;
            }
            catch(System.Exception ex)
            {
                throw;

            }

        }

 

        public override void SetCurrentLine(int position)
        {
            try
            {

                // Positions outside 0..Count-1 are ignored and the cursor stays where it was; with
                // three rows, position 3 changes nothing.
                if (position >= 0 && position < this.Count)
                {
                    this.selectedRowNumber = position;                         
                }
            }
            catch (System.Exception ex)
            {
                throw;

            }
        }

        private void BuildAssosiatedItems()
        {
            var pr = parent.GetPickReceipt();
            this.AssosiatedItems = pr.PickedItems.Where(p => p.U_ReqItmLn== parent.U_LineNum).ToList();
            
            // When no row is linked yet, one empty row is appended so that the properties always
            // have a row to index.
            if(this.AssosiatedItems.Count==0)
            {
                
  
                pr.PickedItems.SetCurrentLine(pr.PickedItems.Count - 1);
                pr.PickedItems.Add();
                AssosiatedItems.Add(pr.PickedItems);
                selectedRowNumber = 0;
                

            }
            else
            {
                // With existing rows the cursor starts on the last one; three linked rows give
                // selectedRowNumber 2.
                selectedRowNumber = AssosiatedItems.Count - 1;
            }
        }


        /// <summary>
        /// Links the current row to the parent line by scanning every picked item and setting
        /// U_ReqItmLn on each whose U_LineNum equals the current row's.
        /// </summary>
        public void AddBatchToReferences()
        {
            try
            {


                int targetPathLineNumber = AssosiatedItems[selectedRowNumber].U_LineNum;
                var pr = parent.GetPickReceipt();
                for (int i = 0; i < pr.PickedItems.Count; i++)
                {
                    pr.PickedItems.SetCurrentLine(i);
                    if (pr.PickedItems.U_LineNum == targetPathLineNumber)
                    {
                        pr.PickedItems.U_ReqItmLn = parent.U_LineNum;
                    }
                }
               
                    }
            catch (System.Exception ex)
            {
                throw;

            }
        }
        public override void Remove()
        {
            try
            {


                var docToRemove = AssosiatedItems[selectedRowNumber];
                // After removal the cursor moves back one place so it stays inside the shorter
                // list. At index 0 it stays 0 and now points at the row that followed.
                AssosiatedItems.RemoveAt(selectedRowNumber);
                if (selectedRowNumber > 0)
                    selectedRowNumber--;
                // The document row is deleted at the position the entry's underlying bean
                // currently holds.
                docToRemove.DelRowAtPos(((CylaLia.ProcessForce.API.Core.ChildBeans)docToRemove).CurrentPos);
              
            }
            catch (System.Exception ex)
            {
                throw;

            }
        }


        public override int TotalCount()
        {
            try
            {

          
            // Counts only rows that are not yet receipted and have a non-empty U_SnDistNumber. For
            // example, rows with (N, "A1"), (Y, "A2") and (N, "") give 1.
            return AssosiatedItems.Count(p => p.U_Receipted != "Y" && !string.IsNullOrEmpty(p.U_SnDistNumber)) ;
                }
            catch (System.Exception ex)
            {
                throw;

            }
        }



        public override int BinAbsEntry
        {

            get
            {
                // Only the first allocation matching the current row's U_LineNum is used; 0 is
                // returned when none exists.
                var dest= parent.GetPickReceipt().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                if (dest!=null)
                    return dest.U_BinAbsEntry;
                return 0;
                
            }
            set
            {
                // An existing allocation is overwritten in place. Only a missing one leads to a
                // new allocation line.
                var target = parent.GetPickReceipt().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                if (target == null)
                {
                    
                        // Setting 0 when no allocation exists creates nothing.
                        if (value == 0)
                            return;
                        var binAlloc = parent.GetPickReceipt().BinAllocations;
                        binAlloc.SetCurrentLine(binAlloc.Count - 1);
                        // The last allocation line is reused only while its U_BinAbsEntry is still
                        // 0; otherwise a fresh line is appended before it is filled.
                        if(binAlloc.U_BinAbsEntry!=0)
                        binAlloc.Add();
                        binAlloc.U_BinAbsEntry = value;
                        binAlloc.U_Quantity = 1;

                        binAlloc.U_SnAndBnLine = AssosiatedItems[selectedRowNumber].U_LineNum;
                        binAlloc.Add();

                }
                else
                {
                    target.U_BinAbsEntry = value;
                }
            }
        }
        public override string BinCode
        {

            get
            {
                // Returns an empty string, not null, when the current row has no bin allocation.
                var dest = parent.GetPickReceipt().BinAllocations.Where(b => b.U_SnAndBnLine == AssosiatedItems[selectedRowNumber].U_LineNum).FirstOrDefault();
                if (dest != null)
                    return dest.BinCode;
                return "";

            }
       
        }

    }
}

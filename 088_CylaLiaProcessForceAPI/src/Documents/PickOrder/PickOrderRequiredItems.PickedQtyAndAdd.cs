/*
 * Manages one required-item row of a pick order. InitChild declares the row's display-only UDS
 * fields and routes every field change through one ValueChanged handler. In UI mode that handler
 * refreshes display values such as names and warehouse quantity. In any mode it also keeps the
 * order's picked-item lines in step with the picked quantity. The class also computes the
 * remaining planned quantity from @CT_PF_MOR3, decides when a row counts as filled, and checks
 * bins before a row is added.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems
    {
        #region methods
        #region helpers
        public double GetPlannedQtyFromMor()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_MOR3";
            qm.SetSimpleWhereFields("U_LineNum", "DocEntry");
            qm.SetSimpleResultFields("U_Result", "U_ActualQty");
            // The parameters pair with the where fields in order, so U_BaseLineNo is matched
            // against U_LineNum and U_BaseEntry against DocEntry.
            using (CTRecordset record = qm.ExecuteSimpleParameters(Token, U_BaseLineNo, U_BaseEntry))
                if (record.RecordCount == 1)
                {
                    double result = record.Fields.Item("U_Result").Value;
                    double actualQty = record.Fields.Item("U_ActualQty").Value;
                    double quantity = result - actualQty >= 0 ? result - actualQty : 0;
                    return quantity;
                }

            return 0;
        }


        /// <summary>
        /// Nothing happens for an empty item code. A zero picked quantity clears this row's
        /// unissued picked lines and bin allocations and stops. Picked lines are otherwise rebuilt
        /// only for manage type "N"; for other types this handler changes no picked lines.
        /// </summary>
        private void PickOrderRequiredItems_U_PickedQtyChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.U_ItemCode))
            {
                if (this.U_PickedQty == 0)
                {
                    RemovePickedItemsThatAreNotIssued();
                    RemoveBinAllocations();
                    return;
                }
                if (GetItemManageType() == "N")// no batch no serial
                {
                    PickOrder po = (PickOrder)this.BaseUdo;
                    // Collects the unissued picked lines linked back to this row through
                    // U_ReqItmLn; the count decides whether to add, update or replace.
                    List<int> PickedLineNums = po.PickedItems
                        .Where(p => p.U_Issued != "Y" && p.U_ReqItmLn == this.U_LineNum).Select(k => k.U_LineNum).ToList();
                    if (PickedLineNums.Count == 0)
                    {
                        //Update PickedList
                        po.PickedItems.SetCurrentLine(po.PickedItems.Count - 1);
                        if ((po.PickedItems as PickOrderPickedItems).IsRowFilled())
                            po.PickedItems.Add();
                        po.PickedItems.U_ItemCode = this.U_ItemCode;
                        po.PickedItems.U_Revision = this.U_Revision;
                        po.PickedItems.U_Quantity = this.U_PickedQty;
                        po.PickedItems.U_Issued = "N";
                        po.PickedItems.U_ReqItmLn = this.U_LineNum;
                        (po.PickedItems as PickOrderPickedItems).AutoAllocateBins();
                        po.PickedItems.Add();
                    }
                    else if (PickedLineNums.Count == 1)
                    {
                        // The line number comes from the same collection, so a match exists here.
                        IPickOrderPickedItems item =po.PickedItems
                            .FirstOrDefault(p => p.U_LineNum == PickedLineNums.First());
                        item.U_Quantity = this.U_PickedQty;
                        (item as PickOrderPickedItems).AutoAllocateBins();
                    }
                    else
                    {
                        // Several unissued lines are collapsed into one. For example, lines of 3
                        // and 2 with a new picked quantity of 7 are both removed, and a single
                        // line of 7 is written.
                        RemovePickedItemsThatAreNotIssued();
                        po.PickedItems.SetCurrentLine(po.PickedItems.Count - 1);
                        if ((po.PickedItems as PickOrderPickedItems).IsRowFilled())
                            po.PickedItems.Add();
                        po.PickedItems.U_ItemCode = this.U_ItemCode;
                        po.PickedItems.U_Revision = this.U_Revision;
                        po.PickedItems.U_Quantity = this.U_PickedQty;
                        po.PickedItems.U_Issued = "N";
                        po.PickedItems.U_ReqItmLn = this.U_LineNum;
                        (po.PickedItems as PickOrderPickedItems).AutoAllocateBins();
                        po.PickedItems.Add();
                    }

                }

            }
        }


        #endregion
        #region overrides
        public override void InitChild()
        {
            base.InitChild();
            // Names the UDS that holds this row's row number.
            this.RowNumUDS = "RowNoDs";
            #region udffields

            // Each declaration pairs two names with a value type; WhsQty is the only numeric one,
            // and the rest hold strings.
            UDSDeclaration acctUds = new UDSDeclaration("ItemName", "ItmNameDs", typeof(String));
            this.UDSDeclaration.Add(acctUds);

            UDSDeclaration uomUds = new UDSDeclaration("ItemUoM", "ItmUomDs", typeof(String));
            this.UDSDeclaration.Add(uomUds);

            UDSDeclaration bpUds = new UDSDeclaration("BPName", "BPNameDs", typeof(String));
            this.UDSDeclaration.Add(bpUds);

            UDSDeclaration occSpels = new UDSDeclaration("OcrCodes", "OcrNameDs", typeof(String));
            this.UDSDeclaration.Add(occSpels);

            UDSDeclaration acctNameDs = new UDSDeclaration("AccName", "AccNameDs", typeof(String));
            this.UDSDeclaration.Add(acctNameDs);

            UDSDeclaration WhsQtyDs = new UDSDeclaration("WhsQty", "WhsQtyDs", typeof(double));
            this.UDSDeclaration.Add(WhsQtyDs);

            UDSDeclaration BinAllocDs = new UDSDeclaration("BinAllocations", "BinAllocDs", typeof(String));
            this.UDSDeclaration.Add(BinAllocDs);

            UDSDeclaration OpeNAme = new UDSDeclaration("DS_OprName", "OprName", typeof(String));
            this.UDSDeclaration.Add(OpeNAme);

            UDSDeclaration BranchUds = new UDSDeclaration("Branch", "branch", typeof(String));
            this.UDSDeclaration.Add(BranchUds);
            UDSDeclaration AccCodeDSUds = new UDSDeclaration("AccCodeDS", "AccCodeDS", typeof(String));
            this.UDSDeclaration.Add(AccCodeDSUds);

            #endregion

            // Subscribed after base initialisation and the UDS declarations, so every later field
            // change on this row is handled by the dispatcher below.
            this.ValueChanged += PickOrderRequiredItems_ValueChanged;

        }

        /// <summary>
        /// Display lookups run only when the data manager mode is "UI". The revision, item-code and
        /// picked-quantity handlers run in every mode.
        /// </summary>
        private void PickOrderRequiredItems_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_Revision":
                    PickOrderRequiredItems_U_RevisionChanged(sender, eventArgs);
                    break;
                case "U_SrcWhsCode":
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                        SetWhsQty();
                    break;
                case "U_ItemCode":
                    // The item-code handler runs before the UDS and warehouse-quantity refresh, so
                    // those refreshes see its effects.
                    PickOrderRequiredItems_U_ItemCodeChanged(sender, eventArgs);
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                    {
                        SetItemsUDS();
                        SetWhsQty();
                    }
                    break;
                case "U_AccCode":
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                    {
                        SetAcctName();
                        SetAccCodeDS();
                    }
                    break;
                case "U_BPCode":
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                        SetBPName();
                    break;
                case "U_OcrCode":
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                        SetOCCName();
                    break;
                case "U_OprCode":
                    if (this.FieldDictionary.DataManager.GetMode() == "UI")
                        this.DS_OprName = Technology.GetOperationName(this.Token, U_OprCode);
                    break;
                case "U_PickedQty":
                    PickOrderRequiredItems_U_PickedQtyChanged(sender, eventArgs);
                    // Runs after the picked-quantity handler, including on the zero path where
                    // allocations were just removed.
                    SetBinAllocations();
                    break;
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when both the item code and the source warehouse are
            // set; either one alone is not enough.
            if (!String.IsNullOrEmpty(U_ItemCode) && !String.IsNullOrEmpty(U_SrcWhsCode))
            {
                return true;
            }
            return false;
        }

        public override bool BeforeAdd()
        {
            // Bins are checked before base validation, and the base result alone decides whether
            // the add proceeds.
            CheckBins();
            return base.BeforeAdd();
        }

        #endregion
        #endregion
    }
}

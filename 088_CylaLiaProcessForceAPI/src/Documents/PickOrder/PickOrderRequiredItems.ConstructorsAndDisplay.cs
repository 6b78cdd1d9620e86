/*
 * Exposes a pick order's required-item row as typed properties stored in FieldDictionary, and
 * handles changes to the row's item and revision. When the item changes, the handler drops this
 * line's unissued picked items and its bin allocations, and resets the previous batch and serial
 * values. If the parent PickOrder reports OriginalEvent, the handler also reads the source item
 * and revision from the @CT_PF_MOR3 line named by U_BaseEntry and U_BaseLineNo and picks a
 * substitute revision. The revision handler reuses that lookup to set U_SubRatio and recompute
 * U_PlannedQty.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems, IRequiredItems, IEnumerable<IRequiredItems>
    {
        public string ItemName
        {
            get { return FieldDictionary["ItemName"].Value; }
            set
            {
                FieldDictionary["ItemName"].Value = value;
            }
        }

        public string ItemUoM
        {
            get { return FieldDictionary["ItemUoM"].Value; }
            set
            {
                FieldDictionary["ItemUoM"].Value = value;
            }
        }

        public string RevisionName
        {
            get { return FieldDictionary["RevisionName"].Value; }
            set
            {
                FieldDictionary["RevisionName"].Value = value;
            }
        }

        public string BPName
        {
            get { return FieldDictionary["BPName"].Value; }
            set
            {
                FieldDictionary["BPName"].Value = value;
            }
        }

        /// <summary>
        /// Stored under the "OcrCodes" key, not "OcrName", for both get and set.
        /// </summary>
        public string OcrName
        {
            get { return FieldDictionary["OcrCodes"].Value; }
            set
            {
                FieldDictionary["OcrCodes"].Value = value;
            }
        }

        public string AccName
        {
            get { return FieldDictionary["AccName"].Value; }
            set
            {
                FieldDictionary["AccName"].Value = value;
            }
        }

        /// <summary>
        /// An empty or null U_AccCode sets an empty name and skips the query. Otherwise AcctName is
        /// read from OACT where AcctCode equals U_AccCode.
        /// </summary>
        public void SetAcctName()
        {
            if (string.IsNullOrEmpty(U_AccCode))
            {
                AccName = string.Empty;
            }
            else
            {
                AccName = QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "AcctName", "AcctCode", (object)U_AccCode);
            }
        }

        /// <summary>
        /// Works like SetAcctName, but reads FormatCode from OACT into AccCodeDS.
        /// </summary>
        public void SetAccCodeDS()
        {
            if (string.IsNullOrEmpty(U_AccCode))
            {
                AccCodeDS = string.Empty;
            }
            else
            {
                AccCodeDS = QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "FormatCode", "AcctCode", (object)U_AccCode);
            }
        }

        public double WhsQty
        {
            get { return FieldDictionary["WhsQty"].Value; }
            set
            {
                FieldDictionary["WhsQty"].Value = value;
            }
        }

        /// <summary>
        /// Filled only by GetOriginalItemCodeAndRevision, and compared with U_ItemCode to tell
        /// whether this line uses a substitute item.
        /// </summary>
        private string originalItemCode = string.Empty;
        private string OriginalRevision = string.Empty;

        public string DS_OprName
        {
            get { return FieldDictionary["DS_OprName"].Value; }
            set
            {
                FieldDictionary["DS_OprName"].Value = value;
            }
        }
        public PickOrderRequiredItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        public PickOrderRequiredItems(bool master) : base(master)
        {
        }

        public PickOrderRequiredItems(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        private void GetOriginalItemCodeAndRevision()
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_MOR3";
            queryManager.SetSimpleWhereFields(new string[]
            {
                "U_LineNum",
                "DocEntry"
            });
            queryManager.SetSimpleResultFields(new string[]
            {
                "U_ItemCode",
                "U_Revision"
            });
            // Cleared before the query, so if no row or more than one row matches, both values end
            // up empty and no earlier line's values are left over.
            this.originalItemCode = string.Empty;
            this.OriginalRevision = string.Empty;
            using (CTRecordset recordSet = queryManager.ExecuteSimpleParameters(Token, new object[]
            {
                this.U_BaseLineNo,
                this.U_BaseEntry
            }))
            {
                if (recordSet.RecordCount == 1)
                {
                    this.originalItemCode = recordSet.Fields.Item("U_ItemCode").Value;
                    this.OriginalRevision = recordSet.Fields.Item("U_Revision").Value;
                }
            }
        }


        /// <summary>
        /// Hides the base enumerator so that foreach yields IPickOrderRequiredItems over the same
        /// rows.
        /// </summary>
        public new IEnumerator<IPickOrderRequiredItems> GetEnumerator()
        {
            return new ChildBeansEnum<IPickOrderRequiredItems>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gives the same rows as IRequiredItems for code that uses the general interface.
        /// </summary>
        IEnumerator<IRequiredItems> IEnumerable<IRequiredItems>.GetEnumerator()
        {
            return new ChildBeansEnum<IRequiredItems>(this);
        }

        /// <summary>
        /// Deletes picked rows whose U_ReqItmLn points at this line and whose U_Issued is not "Y".
        /// Issued picks are kept.
        /// </summary>
        private void RemovePickedItemsThatAreNotIssued()
        {
            IPickOrder _order = BaseUdo as IPickOrder;

            List<int> itemsToRemove = _order.PickedItems
                .Where(p => p.U_ReqItmLn.Equals(this.U_LineNum) && p.U_Issued != "Y")
                .Select(k => k.U_LineNum).ToList();
            // The loop runs from the last row back because each deletion shifts the rows after it.
            // For example, with four rows where positions 1 and 3 match, it deletes 3 and then 1,
            // and rows 0 and 2 keep their positions while the loop runs.
            for (int i = (_order.PickedItems.Count - 1); i >= 0; i--)
            {
                _order.PickedItems.SetCurrentLine(i);
                if (itemsToRemove.Contains(_order.PickedItems.U_LineNum))
                {
                    _order.PickedItems.DelRowAtPos(i);
                }
            }
        }

        /// <summary>
        /// Picks, bin allocations, batch and serial selections and the manage type all belong to
        /// the old item, so they are reset before anything else.
        /// </summary>
        private void PickOrderRequiredItems_U_ItemCodeChanged(object sender, EventArgs e)
        {
            ItemManageType = null;
            RemovePickedItemsThatAreNotIssued();
            RemoveBinAllocations();
            _prvBatchNum = null;
            _prvSetialNum = null;
            // The substitute revision is looked up only when the parent reports OriginalEvent.
            if ((this.BaseUdo as PickOrder).OriginalEvent)
            {
                this.GetOriginalItemCodeAndRevision();
                using (CTRecordset revision = Query.SystemQueries.GetSubstituteRevision(this.Token,
                    this.originalItemCode, this.OriginalRevision, this.U_ItemCode))
                {
                    this.U_Revision = string.Empty;
                    // Takes the first column of the substitute-revision result for the source item
                    // and revision and the new U_ItemCode.
                    this.U_Revision = revision.Fields.Item(0).Value;
                }
            }
        }

        private void PickOrderRequiredItems_U_RevisionChanged(object sender, EventArgs e)
        {
            if ((this.BaseUdo as PickOrder).OriginalEvent)
            {
                // Once any quantity has been issued, the ratio and planned quantity are left as
                // they are.
                if (this.U_IssuedQty > 0)
                    return;
                // The original is read again for this line's own MOR line, as the row object may
                // hold the values of another line.
                this.GetOriginalItemCodeAndRevision();

                double quantityFromMor = GetPlannedQtyFromMor();

                // If the item still matches the source item, there is no substitution and the
                // ratio is 1. Otherwise the ratio comes from the substitute definition. When no
                // definition is found, an existing positive ratio is kept, and a zero or negative
                // one becomes 1.
                if (this.originalItemCode != this.U_ItemCode)
                {
                    using (CTRecordset ratio = Query.SystemQueries.GetSubstituteRatio(this.Token,
                        this.originalItemCode, this.OriginalRevision, this.U_ItemCode, this.U_Revision))
                    {

                        if (ratio.RecordCount == 0)
                        {
                            if (this.U_SubRatio <= 0)
                                this.U_SubRatio = 1;
                        }
                        else
                        {
                            this.U_SubRatio = ratio.Fields.Item(0).Value;
                        }
                    }
                }
                else
                {
                    this.U_SubRatio = 1;
                }
                // Example: a planned quantity of 10 from the MOR line with a ratio of 2.5 gives
                // U_PlannedQty = 25.
                this.U_PlannedQty = quantityFromMor * this.U_SubRatio;

            }
        }
    }
}

/*
 * Holds one picked-item row of a pick order and exposes its stored fields as typed properties over
 * FieldDictionary, plus display-only values for the UI. Each row is tied to a required-items line
 * of the parent pick order through U_ReqItmLn. When that number changes, the row copies the item
 * code and revision from the matching line. The same link decides which completeness rule applies
 * and which source warehouse is used for bin allocation. Automatic bin allocation first checks
 * that the warehouse has bin management enabled. It then deletes this row's existing allocation
 * rows in the parent's BinAllocations collection and asks BinTools to allocate new ones.
 */
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;
using System.Data;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal class PickOrderPickedItems : ChildBeans, IPickOrderPickedItems, IUDOChildBean, IPickedItems
    {
        #region Properties
        #region Database Properties
        /// <summary>
        /// Each database property below reads or writes the FieldDictionary entry of the same name,
        /// so the value lives in the bean's field storage rather than in a backing field.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }
        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
        }
        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        public string U_Revision
        {
            get
            {
                return FieldDictionary["U_Revision"].Value;
            }
            set
            {
                FieldDictionary["U_Revision"].Value = value;
            }
        }
        public int U_LicPlateItemCode
        {
            get
            {
                return FieldDictionary["U_LicPlateItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_LicPlateItemCode"].Value = value;
            }
        }
        public int U_SnSysNumber
        {
            get
            {
                return FieldDictionary["U_SnSysNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SnSysNumber"].Value = value;
            }
        }
        public string U_SnDistNumber
        {
            get
            {
                return FieldDictionary["U_SnDistNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SnDistNumber"].Value = value;
            }
        }
        public string U_SnMnfNumber
        {
            get
            {
                return FieldDictionary["U_SnMnfNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SnMnfNumber"].Value = value;
            }
        }
        public string U_SnLotNumber
        {
            get
            {
                return FieldDictionary["U_SnLotNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SnLotNumber"].Value = value;
            }
        }
        public string U_BnDistNumber
        {
            get
            {
                return FieldDictionary["U_BnDistNumber"].Value;
            }
            set
            {
                FieldDictionary["U_BnDistNumber"].Value = value;
            }
        }
        public double U_Quantity
        {
            get
            {
                return FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                FieldDictionary["U_Quantity"].Value = value;
            }
        }
        
        public string U_Receipted
        {
            get
            {
                return FieldDictionary["U_Issued"].Value;
            }
            set
            {
                FieldDictionary["U_Issued"].Value = value;
            }
        }

        /// <summary>
        /// The attribute declares "N" as the default value for the issued flag.
        /// </summary>
        [System.ComponentModel.DefaultValue("N")]
        public string U_Issued
        {
            get
            {
                return FieldDictionary["U_Issued"].Value;
            }
            set
            {
                FieldDictionary["U_Issued"].Value = value;
            }
        }

        public string U_LplCode
        {
            get
            {
                return FieldDictionary["U_LplCode"].Value;
            }
            set
            {
                FieldDictionary["U_LplCode"].Value = value;
            }
        }
        public string U_LplsPath
        {
            get
            {
                return FieldDictionary["U_LplsPath"].Value;
            }
            set
            {
                FieldDictionary["U_LplsPath"].Value = value;
            }
        }
        public int U_ReqItmLn
        {
            get
            {
                return FieldDictionary["U_ReqItmLn"].Value;
            }
            set
            {
                FieldDictionary["U_ReqItmLn"].Value = value;
            }
        }
        public double U_ReceiptedQty
        {
            get
            {
                return FieldDictionary["U_ReceiptedQty"].Value;
            }
            set
            {
                FieldDictionary["U_ReceiptedQty"].Value = value;
            }
        }


        #endregion

        #region Custom Fields
        /// <summary>
        /// Enumerating through IPickedItems uses the same ChildBeansEnum over this collection as
        /// the public enumerator, only typed to the other interface.
        /// </summary>
        IEnumerator<IPickedItems> IEnumerable<IPickedItems>.GetEnumerator()
        {
            return new ChildBeansEnum<IPickedItems>(this);
        }
        #endregion

        #region Display Strings
        //for UI purposes.
        public string DS_RowNumber
        {
            get
            {
                // CurrentPos is offset by one for display, so a row at position 0 shows as "1".
                return (CurrentPos + 1).ToString();
            }
        }

        public string DS_ItemName
        {
            get
            {
                // With no item code there is nothing to look up, so an empty name is returned
                // instead of calling ItemUtils.
                if (string.IsNullOrEmpty(U_ItemCode))
                    return string.Empty;
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            }
        }
        public bool DS_IsLicensePlate
        {
            get
            {
                // Only the exact value -100 yields false; every other value, including 0, reports
                // a license plate.
                if (U_LicPlateItemCode == -100)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #endregion

        #region Methods
        public new IEnumerator<IPickOrderPickedItems> GetEnumerator()
        {
            return new ChildBeansEnum<IPickOrderPickedItems>(this);
        }
        /// <summary>
        /// The non-generic enumerator delegates to the public IPickOrderPickedItems enumerator, so
        /// both walk the rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public PickOrderPickedItems(ChildBeans childBeans) : base(childBeans)
        {
        }
        public PickOrderPickedItems(bool master) : base(master)
        {
        }
        public PickOrderPickedItems(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }
        public override void InitChild()
        {


            // The two display properties are registered as dynamic fields under their short names
            // before the base initialization runs.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_ItemName", "ItmNameDs");
            base.InitChild();
            // The change handler is attached after base initialization, so it reacts to value
            // changes that happen from then on.
            ValueChanged += PickOrderPickedItems_ValueChanged;
        }

        private void PickOrderPickedItems_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string PropertyName = eventArgs.PropertyName;
            // Only U_ReqItmLn triggers extra work; changes to every other property fall through to
            // the empty default branch.
            switch (PropertyName)
            {
                case nameof(U_ReqItmLn):
                    PickOrderPickedItems_U_ReqItmLnChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

        private void PickOrderPickedItems_U_ReqItmLnChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            PickOrder pickOrder = BaseUdo as PickOrder;
            // Both checks are needed: zero or a negative number means no link, and a line number
            // with no matching required line leaves the item code and revision untouched.
            if (U_ReqItmLn > 0 && pickOrder.RequiredItems.Any(p => p.U_LineNum == U_ReqItmLn))
            {
                // If several required lines share the number, the first one supplies the item code
                // and revision.
                IPickOrderRequiredItems itemLine = (pickOrder.RequiredItems.First(p => p.U_LineNum == U_ReqItmLn) as IPickOrderRequiredItems);
                U_ItemCode = itemLine.U_ItemCode;
                U_Revision = itemLine.U_Revision;
            }

        }
        public override bool IsRowFilled()
        {
            bool result;
            try
            {
                // A row without an item code never counts as filled, whatever its quantity.
                if (string.IsNullOrEmpty(this.U_ItemCode))
                    return false;
                // The manage type of the linked required line picks the rule: "N" needs only a
                // positive quantity, "B" also needs a batch number, and "S" also needs a positive
                // serial system number. For example, a "B" row with quantity 5 and an empty
                // U_BnDistNumber is not filled.
                switch ((GetAssosiatedPickedLine() as PickOrderRequiredItems).GetItemManageType())
                {
                    case "N":
                        result=U_Quantity>0;
                        break;
                    case "B":
                        result = U_Quantity>0 && !string.IsNullOrEmpty(U_BnDistNumber);
                        break;
                    case "S":
                        result= U_Quantity > 0 && U_SnSysNumber > 0;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            catch
            {
                // Any exception is reported as an unfilled row rather than passed on, including
                // the one thrown when no required line matches U_ReqItmLn.
                result=false;
            }
            return result;
        }

        private IPickOrderRequiredItems GetAssosiatedPickedLine()
        {
            IPickOrder p = BaseUdo as IPickOrder;

            // A missing link is an error here, unlike in the change handler, which silently skips
            // it.
            if (!p.RequiredItems.Any(x => x.U_LineNum == U_ReqItmLn))
                throw new Exception($"This Line is not Assigned To Required Items Line. Please check relations");
            // When line numbers repeat, the first matching required line is returned.
            return p.RequiredItems.Where(x => x.U_LineNum == U_ReqItmLn).First();
        }
        private bool BInMngEnabled(string whsCode)
        {
            // Looks up the BinActivat column of OWHS for the given warehouse code through a
            // one-table parameterized query.
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OWHS";

            qm.SetSimpleResultFields("BinActivat");
            qm.SetSimpleWhereFields("WhsCode");

            using (var rs = qm.ExecuteSimpleParameters(Token, whsCode))
            {
                // An unknown warehouse code returns no rows and is treated as having bin
                // management off.
                if (rs.RecordCount == 0)
                {
                    return false;
                }

                // Only the exact value "Y" enables bin management; the recordset is disposed by
                // the using block either way.
                return rs.Fields.Item("BinActivat").Value == "Y";
            }
        }
        #region Auto Allocation
        public bool CanAutoAllocate(string whsCode)
        {
            // A row qualifies only with a positive quantity and a U_Receipted value of exactly
            // "N". An empty or null value does not qualify.
            return U_Quantity > 0 && this.U_Receipted == "N";
        }
        public void AutoAllocateBins()
        {
            // This throws when the row is not linked to a required line, before any warehouse
            // query or deletion happens.
            var assosiatedLine = GetAssosiatedPickedLine();

            // The source warehouse of the linked required line is the one checked and allocated
            // from.
            if (BInMngEnabled(assosiatedLine.U_SrcWhsCode) && CanAutoAllocate(assosiatedLine.U_SrcWhsCode))
            {
                // Existing allocations for this row are removed first, so the call to BinTools
                // starts from no allocation rows for this line.
                RemoveAssignedBins();
                BinTools.AllocateBins(Token, BaseUdo as IPickOrder, U_ItemCode, assosiatedLine.U_SrcWhsCode, U_BnDistNumber, U_LineNum, U_Quantity);
            }
        }
        #region Helpers
        internal void RemoveAssignedBins()
        {
            IPickOrder pickOrder = BaseUdo as IPickOrder;
            List<int> toDelRow = new List<int>();
            // Iterating moves the BinAllocations current line as a side effect, so after this
            // method its current line is not where the caller left it.
            for (int i = 0; i < pickOrder.BinAllocations.Count; i++)
            {
                pickOrder.BinAllocations.SetCurrentLine(i);
                if (pickOrder.BinAllocations.U_SnAndBnLine == this.U_LineNum)
                {
                    toDelRow.Add(i);
                }
            }
            // Deleting from the highest index down keeps the remaining indices valid. For example,
            // with matches at 1 and 3, row 3 is removed before row 1, so row 1 has not shifted.
            toDelRow.Reverse();

            foreach (int i in toDelRow)
                pickOrder.BinAllocations.DelRowAtPos(i);
        }
        #endregion
        #endregion
        #endregion
    }
}

/*
 * Exposes one picked-item row of a pick receipt as typed properties, each reading or writing a
 * named entry in the inherited FieldDictionary. The row set can be enumerated as
 * IPickReceiptPickedItems, as IPickedItems or untyped, and every route goes through ChildBeansEnum
 * over this object. Two read-only display values are computed rather than stored: a 1-based row
 * number from CurrentPos and a license-plate flag from U_LicPlateItemCode. InitChild registers
 * display-field mappings and then subscribes to ValueChanged, so that a change to U_ReqItmLn
 * copies item code and revision from the matching required-item line of the owning PickReceipt.
 * IsRowFilled uses the same required-item lookup to decide whether a row counts as complete.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    /// <summary>
    /// The same class serves as both the row and the enumerable collection of rows, which is why it
    /// implements the typed and untyped GetEnumerator variants below.
    /// </summary>
    internal class PickReceiptPickedItems : ChildBeans, IPickReceiptPickedItems, IPickedItems
    {
        /// <summary>
        /// DocEntry, LineId, VisOrder and Object have getters only, so callers cannot assign them
        /// through this class.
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
        /// <summary>
        /// DS_IsLicensePlate reads this value and returns false only when it equals -100.
        /// </summary>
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
        /// <summary>
        /// DefaultValue comes from System.ComponentModel and is metadata only; it does not assign
        /// the field. IsRowFilled requires a quantity above 0, so a row whose quantity is still 0
        /// counts as unfilled.
        /// </summary>
        [DefaultValue(0)]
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
                return FieldDictionary["U_Receipted"].Value;
            }
            set
            {
                FieldDictionary["U_Receipted"].Value = value;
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
        /// <summary>
        /// When ValueChanged reports this property, PickReceiptPickedItems_U_ReqItmLnChanged
        /// overwrites U_ItemCode and U_Revision from the required-item line whose U_LineNum equals
        /// this value.
        /// </summary>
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
        /// <summary>
        /// Explicit implementation, so it is used only when the object is viewed as
        /// IEnumerable&lt;IPickedItems&gt;. It builds a ChildBeansEnum typed to IPickedItems over
        /// this same object.
        /// </summary>
        IEnumerator<IPickedItems> IEnumerable<IPickedItems>.GetEnumerator()
        {
            return new ChildBeansEnum<IPickedItems>(this);
        }
        public string U_BnMnfSerial
        {
            get
            {
                return FieldDictionary["U_BnMnfSerial"].Value;
            }
            set
            {
                FieldDictionary["U_BnMnfSerial"].Value = value;
            }
        }
        public string U_BnLotNumber
        {
            get
            {
                return FieldDictionary["U_BnLotNumber"].Value;
            }
            set
            {
                FieldDictionary["U_BnLotNumber"].Value = value;
            }
        }
        public DateTime U_BnInDate
        {
            get
            {
                return FieldDictionary["U_BnInDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnInDate"].Value = value;
            }
        }
        public DateTime U_BnMnfDate
        {
            get
            {
                return FieldDictionary["U_BnMnfDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnMnfDate"].Value = value;
            }
        }
        /// <summary>
        /// The int array and the string array have the same length and are listed in matching
        /// order, so keep both in step if BatchStatus gains a member.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "R", "A", "L" }, 1)]
        public BatchStatus U_BnStatus
        {
            get
            {
                return FieldDictionary["U_BnStatus"].Value;
            }
            set
            {
                FieldDictionary["U_BnStatus"].Value = value;
            }
        }
        /// <summary>
        /// Six values are paired with six strings here, so as with U_BnStatus, both arrays must
        /// change together.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "F", "H", "I", "P", "T", "D" }, 4)]
        public QCStatus U_BnQCStatus
        {
            get
            {
                return FieldDictionary["U_BnQCStatus"].Value;
            }
            set
            {
                FieldDictionary["U_BnQCStatus"].Value = value;
            }
        }
        public DateTime U_BnExpDate
        {
            get
            {
                return FieldDictionary["U_BnExpDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnExpDate"].Value = value;
            }
        }
        public DateTime U_BnWExpDate
        {
            get
            {
                return FieldDictionary["U_BnWExpDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnWExpDate"].Value = value;
            }
        }
        [TimeType]
        public DateTime U_BnExpTime
        {
            get
            {
                return FieldDictionary["U_BnExpTime"].Value;
            }
            set
            {
                FieldDictionary["U_BnExpTime"].Value = value;
            }
        }
        public DateTime U_BnConsDate
        {
            get
            {
                return FieldDictionary["U_BnConsDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnConsDate"].Value = value;
            }
        }
        public DateTime U_BnWConsDate
        {
            get
            {
                return FieldDictionary["U_BnWConsDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnWConsDate"].Value = value;
            }
        }
        public DateTime U_BnInspDate
        {
            get
            {
                return FieldDictionary["U_BnInspDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnInspDate"].Value = value;
            }
        }
        public DateTime U_BnLInspDate
        {
            get
            {
                return FieldDictionary["U_BnLInspDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnLInspDate"].Value = value;
            }
        }
        public DateTime U_BnNInspDate
        {
            get
            {
                return FieldDictionary["U_BnNInspDate"].Value;
            }
            set
            {
                FieldDictionary["U_BnNInspDate"].Value = value;
            }
        }
        public string U_BnNotes
        {
            get
            {
                return FieldDictionary["U_BnNotes"].Value;
            }
            set
            {
                FieldDictionary["U_BnNotes"].Value = value;
            }
        }
        public string U_Location
        {
            get
            {
                return FieldDictionary["U_Location"].Value;
            }
            set
            {
                FieldDictionary["U_Location"].Value = value;
            }
        }
        public string U_SupNumber
        {
            get
            {
                return FieldDictionary["U_SupNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SupNumber"].Value = value;
            }
        }
        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }
        public DateTime U_BestBefDate
        {
            get
            {
                return FieldDictionary["U_BestBefDate"].Value;
            }
            set
            {
                FieldDictionary["U_BestBefDate"].Value = value;
            }
        }
        public string U_Origin
        {
            get
            {
                return FieldDictionary["U_Origin"].Value;
            }
            set
            {
                FieldDictionary["U_Origin"].Value = value;
            }
        }
        /// <summary>
        /// Computed from CurrentPos and never read from FieldDictionary. For example, a CurrentPos
        /// of 0 gives "1" and a CurrentPos of 4 gives "5". InitChild maps it to the display field
        /// "RowNoDs".
        /// </summary>
        public string DS_RowNumber
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }
        /// <summary>
        /// Any value other than -100 counts as a license plate, including 0 and other negatives;
        /// for example, -100 gives false and 0 gives true.
        /// </summary>
        public bool DS_IsLicensePlate
        {
            get
            {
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
        /// <summary>
        /// The new keyword hides the base GetEnumerator, so the typed enumerator is used only when
        /// the static type is this class or IPickReceiptPickedItems. [Log] is the PostSharp
        /// diagnostics aspect and logs each call.
        /// </summary>
        [Log]
        public new IEnumerator<IPickReceiptPickedItems> GetEnumerator()
        {
            return new ChildBeansEnum<IPickReceiptPickedItems>(this);
        }

        /// <summary>
        /// Forwards to the typed GetEnumerator, so a foreach over the untyped IEnumerable walks the
        /// same ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// All three constructors pass their arguments straight to the matching ChildBeans
        /// constructor and add no setup of their own. Per-row initialisation happens in InitChild.
        /// </summary>
        public PickReceiptPickedItems(ChildBeans childBeans) : base(childBeans) { }
        public PickReceiptPickedItems(bool master) : base(master) { }
        public PickReceiptPickedItems(bool master, IUDOBean masterbean) : base(master, masterbean) { }
        /// <summary>
        /// Adds the two display-field mappings before base.InitChild runs, then attaches the change
        /// handler. Because += adds a new subscription on each call, calling this twice on one
        /// instance would run the handler twice per change.
        /// </summary>
        [Log]
        public override void InitChild()
        {
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_ItemName", "ItmNameDs");
            base.InitChild();
            ValueChanged += PickReceiptPickedItems_ValueChanged;
        }

        /// <summary>
        /// Only U_ReqItmLn is acted on. Every other property name falls through the switch and is
        /// ignored.
        /// </summary>
        private void PickReceiptPickedItems_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ReqItmLn":
                    PickReceiptPickedItems_U_ReqItmLnChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Looks up the owning document through BaseUdo and copies from the first required item
        /// whose U_LineNum matches. For example, with U_ReqItmLn = 3 and a required line numbered 3
        /// holding item "A" with revision "R1", U_ItemCode becomes "A" and U_Revision becomes "R1".
        /// A value of 0 or below, or a number with no matching line, leaves both fields unchanged.
        /// If the two assignments raise ValueChanged in turn, the switch ignores them, so this
        /// handler does not re-enter.
        /// </summary>
        private void PickReceiptPickedItems_U_ReqItmLnChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            PickReceipt oPR = this.BaseUdo as PickReceipt;
            // The > 0 test comes first, so RequiredItems is not scanned for non-positive line
            // numbers. Any is checked before First so that First never runs without a match and
            // cannot throw for that reason.
            if (U_ReqItmLn > 0 && oPR.RequiredItems.Any(p => p.U_LineNum == U_ReqItmLn))
            {
                // If several required items share the same U_LineNum, First takes the earliest in
                // enumeration order.
                IPickReceiptRequiredItems oReqIt = oPR.RequiredItems.First(p => p.U_LineNum == U_ReqItmLn);
                U_ItemCode = oReqIt.U_ItemCode;
                U_Revision = oReqIt.U_RevisionCode;
            }
        }
        /// <summary>
        /// A row is filled only when all three conditions hold: a non-empty item code, a quantity
        /// above 0, and a U_ReqItmLn that matches some required item's U_LineNum. For example, item
        /// "A" with quantity 2 and U_ReqItmLn = 5 returns false when no required line numbered 5
        /// exists. Unlike the change handler there is no &gt; 0 test, so a line number of 0 passes
        /// if a required item has U_LineNum 0.
        /// </summary>
        [Log]
        public override bool IsRowFilled()
        {
            PickReceipt oPR = this.BaseUdo as PickReceipt;
            return (!string.IsNullOrEmpty(U_ItemCode) && U_Quantity > 0 && oPR.RequiredItems.Any(p => p.U_LineNum == U_ReqItmLn));
        }
    }
}

/*
 * Represents one tool line of a maintenance order as a child row whose values all live in the
 * inherited FieldDictionary. InitChild must run first: it registers a one-based row number field
 * and subscribes OnValueChanged, which turns changes to three columns into dependent updates.
 * Setting an item code fills its name, revision, default warehouse, unit of measure and issue
 * type. Setting a maintainable item code loads that item and copies its details into the row.
 * Setting an equipment card is rejected when the item and card already belong to a different
 * maintainable item.
 */
using System.Collections.Generic;
using System.Collections;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using PF = CylaLia.ProcessForce.API;
using Queries = CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI;
using CylaLia.Core;
using CylaLia.Core.Translations;
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around the methods of this class.
    /// </summary>
    [Log]
    internal class Tool : ChildBeans, ITool
    {
        public Tool(bool master, IUDOBean bean) : base(master, bean) { }
        public Tool(bool master) : base(master) { }
        public Tool(ChildBeans b) : base(b) { }

        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based string, so the first row (CurrentPos
        /// 0) reports "1"; InitChild maps this property to the MTR4_RowNo column.
        /// </summary>
        public string UdsRowNo { get => (this.CurrentPos + 1).ToString(); }

        /// <summary>
        /// Hides the base enumerator so that foreach over a Tool yields ITool rows through
        /// ChildBeansEnum.
        /// </summary>
        public new IEnumerator<ITool> GetEnumerator()
        {
            return new ChildBeansEnum<ITool>(this);
        }
        /// <summary>
        /// The non-generic form delegates to the typed enumerator, so both enumeration paths walk
        /// the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Registers the dynamic row number field, sets RowNumUDS to that column and subscribes the
        /// change handler; the dependent-field logic below does nothing until this has run.
        /// </summary>
        public override void InitChild()
        {
            this.List_DynamicFields.Add("UdsRowNo", "MTR4_RowNo");
            this.RowNumUDS = "MTR4_RowNo";
            ValueChanged += new Core.Structures.PropertyChangedEventHandler(OnValueChanged);
        }

        private void OnValueChanged(object sender
            , Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Matches only the ColumnName.Tool keys that the U_ItemCode, U_EquipmentCard and
            // U_MICode setters write to, and ignores changes to any other column.
            switch (eventArgs.PropertyName)
            {
                case ColumnName.Tool.ItemCode:
                    OnItemCodeChanged(sender, eventArgs);
                    break;
                case ColumnName.Tool.EquipmentCard:
                    OnEquipmentCardChanged(sender, eventArgs);
                    break;
                case ColumnName.Tool.MICode:
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnItemCodeChanged(object sender
            , Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // A null or empty item code returns at once, so clearing the code leaves the name,
            // warehouse and other filled values as they were.
            if (string.IsNullOrEmpty(U_ItemCode))
            {
                return;
            }

            U_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            U_RevisionCode = PlantMaintenance.Common.MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);
            // The result is read by position: index 0 is the warehouse and index 1 is the unit of
            // measure.
            var defautResult = PlantMaintenance.Common.MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);
            U_WhsCode = defautResult[0];
            U_UoM = defautResult[1];
            // The issue type is overwritten with "M" on every non-empty item code change.
            U_IssueType = "M";
        }

        private void OnEquipmentCardChanged(object sender
            , Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // A null or empty card skips the assignment check.
            if (string.IsNullOrEmpty(U_EquipmentCard))
            {
                return;
            }
            // Fails only when the item and card are already assigned and the owning maintainable
            // item differs from this row's. For example, if item A on card E belongs to MI1 while
            // the row holds MI2, the change is rejected; if the row also holds MI1, it is allowed.
            if (MaintainableItemTools.IsItemAlreadyAssigned(Token, U_ItemCode, U_EquipmentCard, out var TempMICode) &&
                TempMICode != U_MICode)
            {
                // The finally block clears the card before the exception leaves the handler, so
                // the row never keeps a rejected card while the error still reaches the caller.
                try
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SelectedItemIsAlreadyAssignedToAnotherMaintainableItemError", U_ItemCode, U_EquipmentCard, TempMICode), "");
                }
                finally
                {
                    U_EquipmentCard = "";
                }
            }
        }

        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode))
            {
                return;
            }

            try
            {
                // The as-cast gives null if the created document is not an IMaintainableItem; the
                // GetByKey call would then throw, and the catch below handles it.
                var factory = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                int result = factory.GetByKey(U_MICode);

                // Details are copied only when GetByKey returns 0. Any other code leaves the row's
                // fields unchanged and keeps the entered maintainable item code.
                if (result == 0)
                {
                    U_MIName = factory.U_Description;
                    U_ItemCode = factory.U_ItemCode;
                    U_ItemName = factory.U_ItemName;
                    U_RevisionCode = factory.U_RevisionCode;
                    U_EquipmentCard = factory.U_EquipmentCard;
                    // The quantity is reset to 1 whenever a maintainable item is loaded, replacing
                    // any earlier quantity.
                    U_Quantity = 1;
                }
            }
            catch (Exception)
            {
                // Any failure during the lookup is swallowed and the maintainable item code is
                // cleared instead of being reported.
                U_MICode = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only by its item code; a row that has just a maintainable
            // item or a description is treated as empty.
            return !string.IsNullOrEmpty(U_ItemCode);
        }

        #region Properties

        /// <summary> Document Number </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }

        /// <summary> Line ID </summary>
        public int LineId { get { return FieldDictionary["LineId"].Value; } }

        /// <summary> Line number for the object </summary>
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }

        /// <summary> Object Type </summary>
        public string Object { get { return FieldDictionary["Object"].Value; } }

        /// <summary> Log Instance No. </summary>
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        /// <summary> Code of the item. This item was defined in the maintainable item, or equipment card, or tool set </summary>
        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary[ColumnName.Tool.ItemCode].Value = value; } }

        /// <summary> Name of the item. This item was defined in the maintainable item, or equipment card, or tool set. </summary>
        public string U_ItemName { get { return FieldDictionary["U_ItemName"].Value; } set { FieldDictionary["U_ItemName"].Value = value; } }

        /// <summary> Item's revision code </summary>
        public string U_RevisionCode { get { return FieldDictionary["U_RevisionCode"].Value; } set { FieldDictionary["U_RevisionCode"].Value = value; } }

        /// <summary> Maintainable Item No. </summary>
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary[ColumnName.Tool.MICode].Value = value; } }

        /// <summary> Maintainable Item description. </summary>
        public string U_MIName { get { return FieldDictionary["U_MIName"].Value; } set { FieldDictionary["U_MIName"].Value = value; } }

        /// <summary> Serial number of the component </summary>
        public string U_SerialNo { get { return FieldDictionary["U_SerialNo"].Value; } set { FieldDictionary["U_SerialNo"].Value = value; } }

        /// <summary> Code of the Equipment card </summary>
        public string U_EquipmentCard { get { return FieldDictionary["U_EquipmentCard"].Value; } set { FieldDictionary[ColumnName.Tool.EquipmentCard].Value = value; } }

        /// <summary> Description </summary>
        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }

        /// <summary> Quantity of replaced/required item </summary>
        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }

        /// <summary> Code of the UoM </summary>
        public string U_UoM { get { return FieldDictionary["U_UoM"].Value; } set { FieldDictionary["U_UoM"].Value = value; } }

        /// <summary> Inventory item's warehouse code </summary>
        public string U_WhsCode { get { return FieldDictionary["U_WhsCode"].Value; } set { FieldDictionary["U_WhsCode"].Value = value; } }

        /// <summary> Issue Type </summary>
        public string U_IssueType { get { return FieldDictionary["U_IssueType"].Value; } set { FieldDictionary["U_IssueType"].Value = value; } }

        /// <summary> Hours </summary>
        public double U_Hours { get { return FieldDictionary["U_Hours"].Value; } set { FieldDictionary["U_Hours"].Value = value; } }

        /// <summary> Total hours </summary>
        public double U_TotalHours { get { return FieldDictionary["U_TotalHours"].Value; } set { FieldDictionary["U_TotalHours"].Value = value; } }

        /// <summary> MO No. </summary>
        public string U_MO { get { return FieldDictionary["U_MO"].Value; } set { FieldDictionary["U_MO"].Value = value; } }
        /// <summary>
        /// TimeSpanType marks the duration field so that it is handled as a TimeSpan rather than a
        /// plain number or string.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_Duration { get { return FieldDictionary["U_Duration"].Value; } set { FieldDictionary["U_Duration"].Value = value; } }
        /// <summary>
        /// Stores YesNoType.Yes as "Y" and No as "N", with No as the fallback; the DefaultValue
        /// attribute also names No.
        /// </summary>
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_Safety { get { return FieldDictionary["U_Safety"].Value; } set { FieldDictionary["U_Safety"].Value = value; } }
        #endregion
    }
}

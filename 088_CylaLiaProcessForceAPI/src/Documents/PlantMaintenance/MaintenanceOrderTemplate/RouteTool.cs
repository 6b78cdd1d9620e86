/*
 * Represents one row of a child collection of the maintenance order template and keeps every
 * column in the inherited FieldDictionary, keyed by column name. InitChild binds the computed row
 * number to the MOT10RowNo column and subscribes to value changes. After that, setting a non-empty
 * item code or maintainable item code fills dependent columns from lookups that use the shared
 * Token. A row counts as filled only when it has both a positive template line number and an item
 * code. Enumeration walks the same collection but yields typed IRouteTool rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    internal class RouteTool : ChildBeans, IRouteTool
    {
        public RouteTool(bool master, IUDOBean bean)
            : base(master, bean) { }

        public RouteTool(bool master)
            : base(master) { }

        public RouteTool(ChildBeans b)
            : base(b) { }

        /// <summary>
        /// One-based text form of the current position, so CurrentPos 0 gives "1" and CurrentPos 4
        /// gives "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Declared with new to hide the base enumerator, so a foreach over a RouteTool yields
        /// IRouteTool items from ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IRouteTool> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTool>(this);
        }

        /// <summary>
        /// The non-generic interface path delegates to the typed enumerator, so both kinds of
        /// enumeration visit the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo as a dynamic field backed by MOT10RowNo, and RowNumUDS names the
            // same column. Both strings must change together if the column is renamed.
            List_DynamicFields.Add("UdsRowNo", "MOT10RowNo");
            RowNumUDS = "MOT10RowNo";

            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Dispatches on the changed column name. Changes to any other column are ignored here.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnItemCodeChanged(sender, eventArgs);
                    break;
                case "U_MICode":
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // A null or empty item code returns early, so clearing the item leaves name, revision,
            // warehouse, UoM and issue type unchanged.
            if (string.IsNullOrEmpty(U_ItemCode)) return;
            U_ItemName = ItemUtils.GetItemName(Token, U_ItemCode);
            U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);
            // The result is read by position: index 0 holds the warehouse and index 1 holds the
            // unit of measure.
            var defaults = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);

            U_WhsCode = defaults[0];
            U_UoM = defaults[1];

            // Every change to a non-empty item code resets the issue type to "M", which overwrites
            // any value set earlier on the row.
            U_IssueType = "M";
        }

        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode)) return;
            try
            {
                var docMI =
                    UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                // Any non-zero result from GetByKey is treated as a failed lookup. The row then
                // keeps its current fields, and the entered code stays in place.
                if (docMI.GetByKey(U_MICode) != 0)
                {
                    return;
                }

                U_MIName = docMI.U_Description;
                // Item name and revision are assigned after the item code, so once this method
                // finishes they hold the maintainable item's values.
                U_ItemCode = docMI.U_ItemCode;
                U_ItemName = docMI.U_ItemName;
                U_RevisionCode = docMI.U_RevisionCode;
                U_EquipmentCard = docMI.U_EquipmentCard;
                // Quantity is set to 1 on every successful lookup, replacing any quantity entered
                // earlier.
                U_Quantity = 1;
            }
            catch (Exception)
            {
                // On any exception the code is cleared. Fields assigned before the failure keep
                // the values they had at that point.
                U_MICode = "";
            }
        }

        public override bool IsRowFilled()
        {
            // Both conditions are required. A row with line number 0 and an item code is not
            // filled, and neither is a row with line number 3 and an empty item code.
            return U_TemplateLineNo > 0 && !string.IsNullOrEmpty(U_ItemCode);
        }

        #region Properties

        /// <summary>ID</summary>
        public string Code
        {
            // Each property reads and writes FieldDictionary under its own column name, and the
            // stored Value converts to the property's declared type. A misspelled key affects only
            // that property.
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        /// <summary>ID</summary>
        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        /// <summary>SAP Code for Object</summary>
        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        /// <summary>Log number</summary>
        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        /// <summary>
        /// Used by IsRowFilled, where only values above zero count.
        /// </summary>
        public int U_TemplateLineNo
        {
            get => FieldDictionary["U_TemplateLineNo"].Value;
            set => FieldDictionary["U_TemplateLineNo"].Value = value;
        }

        /// <summary>Item No.</summary>
        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }

        /// <summary>Item Name</summary>
        public string U_ItemName
        {
            get => FieldDictionary["U_ItemName"].Value;
            set => FieldDictionary["U_ItemName"].Value = value;
        }

        /// <summary>Revision</summary>
        public string U_RevisionCode
        {
            get => FieldDictionary["U_RevisionCode"].Value;
            set => FieldDictionary["U_RevisionCode"].Value = value;
        }

        /// <summary>Maintainable Item</summary>
        public string U_MICode
        {
            get => FieldDictionary["U_MICode"].Value;
            set => FieldDictionary["U_MICode"].Value = value;
        }

        /// <summary>Maintainable Item Name</summary>
        public string U_MIName
        {
            get => FieldDictionary["U_MIName"].Value;
            set => FieldDictionary["U_MIName"].Value = value;
        }

        /// <summary>Serial No.</summary>
        public string U_SerialNo
        {
            get => FieldDictionary["U_SerialNo"].Value;
            set => FieldDictionary["U_SerialNo"].Value = value;
        }

        /// <summary>Equipment Card No.</summary>
        public string U_EquipmentCard
        {
            get => FieldDictionary["U_EquipmentCard"].Value;
            set => FieldDictionary["U_EquipmentCard"].Value = value;
        }

        /// <summary>Description</summary>
        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => FieldDictionary["U_Description"].Value = value;
        }

        /// <summary>Quantity</summary>
        public double U_Quantity
        {
            // Set to 1 when a maintainable item is loaded.
            get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value;
        }

        /// <summary>UoM</summary>
        public string U_UoM
        {
            get => FieldDictionary["U_UoM"].Value;
            set => FieldDictionary["U_UoM"].Value = value;
        }

        /// <summary>Warehouse</summary>
        public string U_WhsCode
        {
            get => FieldDictionary["U_WhsCode"].Value;
            set => FieldDictionary["U_WhsCode"].Value = value;
        }

        /// <summary>Issue Type</summary>
        public string U_IssueType
        {
            // Set to "M" whenever a non-empty item code is entered.
            get => FieldDictionary["U_IssueType"].Value;
            set => FieldDictionary["U_IssueType"].Value = value;
        }

        /// <summary>Hours</summary>
        public double U_Hours
        {
            get => FieldDictionary["U_Hours"].Value;
            set => FieldDictionary["U_Hours"].Value = value;
        }

        public double U_TotalHours
        {
            get => FieldDictionary["U_TotalHours"].Value;
            set => FieldDictionary["U_TotalHours"].Value = value;
        }

        /// <summary>Maintenance Order</summary>
        public string U_MO
        {
            get => FieldDictionary["U_MO"].Value;
            set => FieldDictionary["U_MO"].Value = value;
        }

        /// <summary>Duration</summary>
        [TimeSpanType]
        public TimeSpan U_Duration
        {
            // Marked with TimeSpanType so the stored value is handled as a time span.
            get => FieldDictionary["U_Duration"].Value;
            set => FieldDictionary["U_Duration"].Value = value;
        }

        /// <summary>Safety Operation</summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new[] { 0x1, 0x2 }, new[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_Safety
        {
            // EnumType pairs 0x1 with "Y" and 0x2 with "N", with No as the default, which matches
            // the DefaultValue attribute above.
            get => FieldDictionary["U_Safety"].Value;
            set => FieldDictionary["U_Safety"].Value = value;
        }

        #endregion
    }
}

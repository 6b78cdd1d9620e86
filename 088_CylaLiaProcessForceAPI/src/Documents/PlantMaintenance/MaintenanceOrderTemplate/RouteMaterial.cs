/*
 * Represents the material rows of a maintenance order template route as a child collection of
 * beans whose column values live in FieldDictionary. InitChild sets up the row-number column and
 * subscribes to ValueChanged. OnValueChanged then routes edits of the item code or the
 * maintainable item code to handlers that fill dependent columns. Choosing an item pulls its name,
 * default revision, warehouse and unit of measure. Choosing a maintainable item loads that
 * document and copies its item, revision and equipment data into the row.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    internal class RouteMaterial : ChildBeans, IRouteMaterial
    {
        public RouteMaterial(bool master, IUDOBean bean) : base(master, bean) { }
        public RouteMaterial(bool master) : base(master) { }
        public RouteMaterial(ChildBeans b) : base(b) { }
        /// <summary>
        /// Converts the zero-based CurrentPos into a one-based display number, so position 0 gives
        /// "1".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hides the base enumerator so that foreach yields typed IRouteMaterial rows through
        /// ChildBeansEnum over this collection.
        /// </summary>
        public new IEnumerator<IRouteMaterial> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteMaterial>(this);
        }

        /// <summary>
        /// The non-generic interface method delegates to the typed enumerator, so both iterate the
        /// same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to the MOT9_RowNo column, and RowNumUDS names
            // that same column as the row-number field.
            List_DynamicFields.Add("UdsRowNo", "MOT9_RowNo");
            RowNumUDS = "MOT9_RowNo";
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Properties other than these two fall through with no effect.
            switch (eventArgs.PropertyName)
            {
                case nameof(U_ItemCode):
                    OnItemCodeChanged(sender, eventArgs);
                    break;

                case nameof(U_MICode):
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // A null or empty item code leaves the dependent columns as they were rather than
            // clearing them.
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                U_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
                U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);

                // Index 0 is read as the warehouse and index 1 as the unit of measure; a list with
                // fewer entries would throw ArgumentOutOfRangeException here.
                List<string> itemWhAndUom = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);
                U_WhsCode = itemWhAndUom[0];
                U_UoM = itemWhAndUom[1];
                // Issue type is reset to "M" each time a non-empty item code is set, overwriting
                // any earlier choice.
                U_IssueType = "M";
            }
        }

        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(U_MICode))
            {
                try
                {
                    // A fresh maintainable item document is created on every change; if the cast
                    // yields null, the GetByKey call throws and the catch below clears the code.
                    IMaintainableItem mi = (CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem);
                    // Only a zero return is treated as found; any other result leaves the row
                    // unchanged and keeps the entered code.
                    if (mi.GetByKey(U_MICode) == 0)
                    {
                        U_MIName = mi.U_Description;
                        U_ItemCode = mi.U_ItemCode;
                        U_ItemName = mi.U_ItemName;
                        U_RevisionCode = mi.U_RevisionCode;
                        U_EquipmentCard = mi.U_EquipmentCard;
                        // Quantity is reset to 1 whenever a maintainable item is loaded.
                        U_Quantity = 1;
                    }
                }
                catch (Exception)
                {
                    // Any failure clears the code; if this assignment raises ValueChanged again,
                    // the empty check above ends the handler at once.
                    U_MICode = "";
                }
            }
        }

        public override bool IsRowFilled()
        {
            return (this.U_TemplateLineNo > 0) && !string.IsNullOrEmpty(this.U_ItemCode);
        }

        #region UDF
        /// <summary>
        /// Each property casts the stored FieldDictionary value, so a stored value of a different
        /// type makes the getter throw.
        /// </summary>
        public string Code { get => (string)FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => (int)FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public string Object { get => (string)FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => (int)FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_TemplateLineNo { get => (int)FieldDictionary["U_TemplateLineNo"].Value; set => FieldDictionary["U_TemplateLineNo"].Value = value; }
        public string U_MaterialListCode { get => (string)FieldDictionary["U_MaterialListCode"].Value; set => FieldDictionary["U_MaterialListCode"].Value = value; }
        public string U_MaterialListDesc { get => (string)FieldDictionary["U_MaterialListDesc"].Value; set => FieldDictionary["U_MaterialListDesc"].Value = value; }
        public string U_MaterialListClass { get => (string)FieldDictionary["U_MaterialListClass"].Value; set => FieldDictionary["U_MaterialListClass"].Value = value; }
        public string U_ItemCode { get => (string)FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_ItemName { get => (string)FieldDictionary["U_ItemName"].Value; set => FieldDictionary["U_ItemName"].Value = value; }
        public string U_RevisionCode { get => (string)FieldDictionary["U_RevisionCode"].Value; set => FieldDictionary["U_RevisionCode"].Value = value; }
        public string U_MICode { get => (string)FieldDictionary["U_MICode"].Value; set => FieldDictionary["U_MICode"].Value = value; }
        public string U_MIName { get => (string)FieldDictionary["U_MIName"].Value; set => FieldDictionary["U_MIName"].Value = value; }
        public string U_SerialNo { get => (string)FieldDictionary["U_SerialNo"].Value; set => FieldDictionary["U_SerialNo"].Value = value; }
        public string U_EquipmentCard { get => (string)FieldDictionary["U_EquipmentCard"].Value; set => FieldDictionary["U_EquipmentCard"].Value = value; }
        public double U_Quantity { get => (double)FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public string U_UoM { get => (string)FieldDictionary["U_UoM"].Value; set => FieldDictionary["U_UoM"].Value = value; }
        public string U_WhsCode { get => (string)FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_IssueType { get => (string)FieldDictionary["U_IssueType"].Value; set => FieldDictionary["U_IssueType"].Value = value; }
        public double U_Hours { get => (double)FieldDictionary["U_Hours"].Value; set => FieldDictionary["U_Hours"].Value = value; }
        public double U_TotalHours { get => (double)FieldDictionary["U_TotalHours"].Value; set => FieldDictionary["U_TotalHours"].Value = value; }

        /// <summary>
        /// The attribute pairs the numeric values 1 and 2 with the stored codes "Y" and "N" for
        /// this enum column.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(
            new int[] { 1, 2 },
            new string[] { "Y", "N" },
            2)]
        public YesNoType U_Safety { get => (YesNoType)FieldDictionary["U_Safety"].Value; set => FieldDictionary["U_Safety"].Value = value; }
        #endregion UDF
    }
}

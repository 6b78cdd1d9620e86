/*
 * Holds the material rows of a maintenance order template as a child collection, where each
 * property reads and writes a named entry in the inherited FieldDictionary. InitChild registers a
 * one-based row-number field and subscribes OnValueChanged. From then on, changes to U_ItemCode,
 * U_EquipmentCard or U_MICode run lookups that fill in the row's related fields. An item code
 * brings in name, revision, warehouse and unit of measure. An equipment card is checked against
 * other maintainable items. A maintainable item code copies that item's data into the row.
 * Enumeration yields rows as IMaterial, and IsRowFilled counts a row as filled only when it has an
 * item code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Enumerators;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    internal class Material : ChildBeans, IMaterial
    {
        #region Properties

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_ItemName
        {
            get { return FieldDictionary["U_ItemName"].Value; }
            set { FieldDictionary["U_ItemName"].Value = value; }
        }

        public string U_RevisionCode
        {
            get { return FieldDictionary["U_RevisionCode"].Value; }
            set { FieldDictionary["U_RevisionCode"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_MIName
        {
            get { return FieldDictionary["U_MIName"].Value; }
            set { FieldDictionary["U_MIName"].Value = value; }
        }

        public string U_SerialNo
        {
            get { return FieldDictionary["U_SerialNo"].Value; }
            set { FieldDictionary["U_SerialNo"].Value = value; }
        }

        public string U_EquipmentCard
        {
            get { return FieldDictionary["U_EquipmentCard"].Value; }
            set { FieldDictionary["U_EquipmentCard"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public string U_UoM
        {
            get { return FieldDictionary["U_UoM"].Value; }
            set { FieldDictionary["U_UoM"].Value = value; }
        }

        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        public string U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }

        public double U_Hours
        {
            get { return FieldDictionary["U_Hours"].Value; }
            set { FieldDictionary["U_Hours"].Value = value; }
        }

        public double U_TotalHours
        {
            get { return FieldDictionary["U_TotalHours"].Value; }
            set { FieldDictionary["U_TotalHours"].Value = value; }
        }

        /// <summary>
        /// U_Safety defaults to No, and the EnumType attribute pairs the values 1 and 2 with the
        /// stored strings "Y" and "N".
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Safety
        {
            get { return FieldDictionary["U_Safety"].Value; }
            set { FieldDictionary["U_Safety"].Value = value; }
        }
        #endregion

        public Material(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Material(bool master) : base(master)
        {
        }

        public Material(ChildBeans b) : base(b)
        {
        }

        #region Properties

        /// <summary>
        /// Derived from the cursor position and made one-based, so the row at CurrentPos 0 reports
        /// "1".
        /// </summary>
        public string UdsRowNo { get { return (CurrentPos + 1).ToString(); } }

        #endregion Properties

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields IMaterial rows
        /// through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IMaterial> GetEnumerator()
        {
            return new ChildBeansEnum<IMaterial>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both walk the rows the same
        /// way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Methods

        /// <summary>
        /// Maps the computed UdsRowNo property to the MOT3_RowNo field and names that field as the
        /// row-number column, then subscribes the change handler that the lookups below depend on.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MOT3_RowNo");
            RowNumUDS = "MOT3_RowNo";
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Routes a change by property name to its handler; changes to any other property are
        /// ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnItemCodeChanged(sender, eventArgs);
                    break;
                case "U_EquipmentCard":
                    OnEquipmentCardChanged(sender, eventArgs);
                    break;
                case "U_MICode":
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

        private void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Clearing the item code returns early, so name, revision, warehouse and unit of
            // measure keep their old values.
            if (string.IsNullOrEmpty(U_ItemCode))
                return;
            U_ItemName = ItemUtils.GetItemName(Token, U_ItemCode);

            U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);
            // The returned list is read by position: index 0 is the warehouse and index 1 is the
            // unit of measure.
            List<string> itemWhsCodeAndUoMCode = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);
            U_WhsCode = itemWhsCodeAndUoMCode[0];
            U_UoM = itemWhsCodeAndUoMCode[1];
            // The issue type is overwritten with "M" on every non-empty item code change,
            // replacing any value set earlier.
            U_IssueType = "M";
        }

        private void OnEquipmentCardChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty card skips the check, which also covers the blank value written when a
            // conflicting card is rejected.
            if (string.IsNullOrEmpty(U_EquipmentCard))
                return;
            string miCode;
            // A conflict arises only when this item and card pair is already assigned to a
            // maintainable item whose code differs from U_MICode. A pair assigned to this row's
            // own maintainable item passes.
            if (MaintainableItemTools.IsItemAlreadyAssigned(Token, U_ItemCode, U_EquipmentCard, out miCode) &&
                miCode != U_MICode)
            {
                // The finally block clears the rejected card before the exception reaches the
                // caller, so the row never keeps a card that belongs to another maintainable item.
                try
                {
                    // The translated message is filled with the item code, the card and the
                    // conflicting maintainable item code, in that order.
                    Exception e = new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage(
                        "CT_PF_MaintainableItem_SelectedItemIsAlreadyAssignedToAnotherMaintainableItemError",
                        new object[] { U_ItemCode, U_EquipmentCard, miCode }), "");
                    throw e;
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
                return;
            try
            {
                // Loads the maintainable item as a separate document created through the factory.
                var maintainableItem = (UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem)) as IMaintainableItem;
                // Fields are copied only when GetByKey returns 0. Any other result leaves the row
                // unchanged.
                if (((IUDOBean)maintainableItem).GetByKey(U_MICode) == 0)
                {
                    U_MIName = maintainableItem.U_Description;
                    U_ItemCode = maintainableItem.U_ItemCode;
                    U_ItemName = maintainableItem.U_ItemName;
                    U_RevisionCode = maintainableItem.U_RevisionCode;
                    U_EquipmentCard = maintainableItem.U_EquipmentCard;
                    // Quantity is reset to 1 on every successful load, replacing any quantity
                    // entered before.
                    U_Quantity = 1;
                }
            }
            catch (Exception)
            {
                U_MICode = "";
            }
        }

        /// <summary>
        /// Only the item code decides whether a row counts as filled. A row with just an equipment
        /// card or hours is treated as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_ItemCode))
                return true;

            return false;
        }

        #endregion Methods
    }
}

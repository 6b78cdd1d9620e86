/*
 * Represents one route-material row of a maintenance order, storing every value in a field
 * dictionary keyed by column name. InitChild must run before edits, because it registers the
 * row-number column and subscribes the change handler. From then on, a change to the item code or
 * the maintainable-item code fills dependent columns through lookups that use the row's Token.
 * IsRowFilled decides whether the row counts as filled in.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal class RouteMaterial : ChildBeans, IRouteMaterial
    {
        public RouteMaterial(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public RouteMaterial(bool master)
            : base(master)
        {
        }

        public RouteMaterial(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// CurrentPos is zero-based, so the first row (CurrentPos 0) yields "1" and the third
        /// yields "3".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields rows typed as
        /// IRouteMaterial, walked by ChildBeansEnum over this instance.
        /// </summary>
        public new IEnumerator<IRouteMaterial> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteMaterial>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both kinds of loop walk the
        /// rows in the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to its column, and RowNumUDS names the same
            // column as the row-number field.
            List_DynamicFields.Add(nameof(UdsRowNo), "MTR11RowNo");
            RowNumUDS = "MTR11RowNo";
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only the item code and the maintainable-item code have follow-up logic; changes to
            // any other property are ignored.
            switch (eventArgs.PropertyName)
            {
                case nameof(U_ItemCode):
                    OnItemCodeChanged(sender, eventArgs);
                    break;

                case nameof(U_MICode):
                    OnU_MICodeChanged(sender, eventArgs);
                    break;

                default: return;
            }
        }

        private void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty code returns early, so clearing the item code leaves the name, revision,
            // warehouse and unit of measure as they were.
            if (string.IsNullOrEmpty(U_ItemCode)) return;
            U_ItemName = ItemUtils.GetItemName(Token, U_ItemCode);
            U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);

            // The list is read by position: warehouse at index 0, unit of measure at index 1, so
            // it must hold at least two entries.
            List<string> list = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);
            U_WhsCode = list[0];
            U_UoM = list[1];
            // The issue type is reset to "M" on every non-empty item-code change, overwriting any
            // value set earlier.
            U_IssueType = "M";
        }

        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode))
            {
                return;
            }
            try
            {
                // A new maintainable-item document is created through the factory for each change,
                // using this row's Token.
                IMaintainableItem maintainableItem =
                    UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;

                // Only a return value of 0 from GetByKey is treated as success; any other value
                // leaves the row's fields untouched.
                if (maintainableItem.GetByKey(U_MICode) == 0)
                {
                    U_MIName = maintainableItem.U_Description;
                    // The item code, name and revision are copied from the maintainable item
                    // rather than looked up by item code as in OnItemCodeChanged.
                    U_ItemCode = maintainableItem.U_ItemCode;
                    U_ItemName = maintainableItem.U_ItemName;
                    U_RevisionCode = maintainableItem.U_RevisionCode;
                    U_EquipmentCard = maintainableItem.U_EquipmentCard;
                    // Quantity is set to 1 on every successful lookup, replacing any quantity
                    // already entered.
                    U_Quantity = 1;
                }
            }
            catch (System.Exception)
            {
                // Any exception clears the code, but fields already copied before the failure keep
                // their new values.
                U_MICode = "";
            }
        }

        public override bool IsRowFilled()
        {
            if (U_MainOrderLineNo > 0 && !string.IsNullOrEmpty(U_ItemCode))
            {
                return true;
            }

            return false;
        }

        #region Properties

        /// <summary>
        /// These read-only members hide the base members with new and read their values from the
        /// field dictionary.
        /// </summary>
        public new int DocEntry => FieldDictionary["DocEntry"].Value;

        public new int LineId => FieldDictionary["LineId"].Value;

        public new int VisOrder => FieldDictionary["VisOrder"].Value;

        public new string Object => FieldDictionary["Object"].Value;

        public new int LogInst => FieldDictionary["LogInst"].Value;

        /// <summary>
        /// Each editable property reads and writes the dictionary entry of the same name, so that
        /// key must be present in FieldDictionary.
        /// </summary>
        public int U_MainOrderLineNo
        {
            get { return FieldDictionary["U_MainOrderLineNo"].Value; }
            set { FieldDictionary["U_MainOrderLineNo"].Value = value; }
        }

        public string U_MaterialListCode
        {
            get { return FieldDictionary["U_MaterialListCode"].Value; }
            set { FieldDictionary["U_MaterialListCode"].Value = value; }
        }

        public string U_MaterialListDesc
        {
            get { return FieldDictionary["U_MaterialListDesc"].Value; }
            set { FieldDictionary["U_MaterialListDesc"].Value = value; }
        }

        public string U_MaterialListClass
        {
            get { return FieldDictionary["U_MaterialListClass"].Value; }
            set { FieldDictionary["U_MaterialListClass"].Value = value; }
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

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Safety
        {
            get { return FieldDictionary["U_Safety"].Value; }
            set { FieldDictionary["U_Safety"].Value = value; }
        }

        #endregion Properties
    }
}

/*
 * Holds the material rows of a maintenance order as a child-bean collection. Each row reads and
 * writes its values through a field dictionary keyed by property name. InitChild maps the
 * row-number property to its column and subscribes OnValueChanged, which routes changes of the
 * item code, equipment card and maintainable item code to handlers that fill dependent fields or
 * reject the value. The maintainable item handler itself assigns the item code and equipment card,
 * which are two of the dispatched names. A row counts as filled only once it has an item code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using static CylaLia.Core.Translations.Translation;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    class Material : ChildBeans, IMaterial
    {
        public Material(bool master, IUDOBean bean) : base(master, bean) { }
        public Material(bool master) : base(master) { }
        public Material(ChildBeans b) : base(b) { }

        /// <summary>
        /// One-based display number: a CurrentPos of 0 gives "1", and 4 gives "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields IMaterial rows;
        /// the non-generic interface below goes through the same enumerator.
        /// </summary>
        public new IEnumerator<IMaterial> GetEnumerator() => new ChildBeansEnum<IMaterial>(this);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override void InitChild()
        {
            // Binds the computed UdsRowNo property to the MTR3_RowNo column and names that same
            // column as the row-number field. Without this subscription in InitChild, none of the
            // auto-fill handlers below run.
            List_DynamicFields.Add("UdsRowNo", "MTR3_RowNo");
            RowNumUDS = "MTR3_RowNo";
            this.ValueChanged += new PropertyChangedEventHandler(this.OnValueChanged);
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Property names are matched as exact strings. Changes to any other field are ignored.
            switch (eventArgs.PropertyName)
            {
                case("U_ItemCode"):
                    this.OnItemCodeChanged(sender, eventArgs);
                    break;
                case ("U_EquipmentCard"):
                    this.OnEquipmentCardChanged(sender, eventArgs);
                    break;
                case ("U_MICode"):
                    this.OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty code returns early, so the name, revision, warehouse and unit filled for an
            // earlier code stay as they were.
            if (string.IsNullOrEmpty(this.U_ItemCode)) return;
            this.U_ItemName = ItemUtils.GetItemName(this.Token, this.U_ItemCode);
            this.U_RevisionCode = MaintainableItemTools.GetDefaultRevision(this.Token, this.U_ItemCode);

            // The result is read positionally, with the warehouse at index 0 and the unit of
            // measure at index 1. A list with fewer than two entries throws
            // ArgumentOutOfRangeException here.
            List<string> itemDefaultWhsCodeAndUoM = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(this.Token, this.U_ItemCode);
            this.U_WhsCode = itemDefaultWhsCodeAndUoM[0];
            this.U_UoM = itemDefaultWhsCodeAndUoM[1];
            // Each non-empty item code resets the issue type to "M", overwriting any value chosen
            // earlier.
            this.U_IssueType = "M";
        }

        private void OnEquipmentCardChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_EquipmentCard)) return;
            string equipmentCard;
            // The out value is compared only when the call reports an existing assignment. A card
            // already assigned to this row's own maintainable item is accepted; only a different
            // owner is rejected.
            if (MaintainableItemTools.IsItemAlreadyAssigned(this.Token, this.U_ItemCode, this.U_EquipmentCard, out equipmentCard) && 
                equipmentCard != this.U_MICode)
            {
                // The finally block clears the card before the exception leaves the handler, so
                // the rejected value is not kept on the row.
                try
                {
                    throw new UDOException(GetTranslatedMessage("CT_PF_MaintainableItem_SelectedItemIsAlreadyAssignedToAnotherMaintainableItemError", this.U_ItemCode, this.U_EquipmentCard, equipmentCard), "");
                }
                finally
                {
                    this.U_EquipmentCard = "";
                }
            }
        }
        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MICode)) return;
            try
            {
                IMaintainableItem maintainableItem = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.MaintainableItem) as IMaintainableItem;

                // A return of 0 is treated as "found". Any other result leaves every field
                // untouched.
                if (maintainableItem.GetByKey(this.U_MICode) == 0)
                {
                    this.U_MIName = maintainableItem.U_Description;
                    this.U_ItemCode = maintainableItem.U_ItemCode;
                    this.U_ItemName = maintainableItem.U_ItemName;
                    this.U_RevisionCode = maintainableItem.U_RevisionCode;
                    this.U_EquipmentCard = maintainableItem.U_EquipmentCard;
                    // Overwrites any quantity entered earlier with 1.
                    this.U_Quantity = 1;
                }
            }
            catch (Exception)
            {
                // Any exception from creating the document, the lookup or the assignments is
                // swallowed and only the code is cleared. Fields assigned before the failure keep
                // their new values.
                this.U_MICode = "";
            }
        }

        /// <summary>
        /// A row holding only a maintainable item code or a quantity, with no item code, is not
        /// considered filled.
        /// </summary>
        public override bool IsRowFilled() => !string.IsNullOrEmpty(this.U_ItemCode);

        #region IMaterial

        /// <summary>
        /// Getter-only system fields: these can be read from the dictionary but not set through
        /// this interface.
        /// </summary>
        public int DocEntry => this.FieldDictionary[nameof(DocEntry)].Value;

        public int LineId => this.FieldDictionary[nameof(LineId)].Value;

        public int VisOrder => this.FieldDictionary[nameof(VisOrder)].Value;

        public string Object => this.FieldDictionary[nameof(Object)].Value;

        public int LogInst => this.FieldDictionary[nameof(LogInst)].Value;

        /// <summary>
        /// Each property uses its own name, via nameof, as the dictionary key, so renaming a
        /// property changes the field it reads and writes.
        /// </summary>
        public string U_ItemCode
        {
            get { return this.FieldDictionary[nameof(U_ItemCode)].Value; }
            set { this.FieldDictionary[nameof(U_ItemCode)].Value = value; }
        }

        public string U_ItemName
        {
            get { return this.FieldDictionary[nameof(U_ItemName)].Value; }
            set { this.FieldDictionary[nameof(U_ItemName)].Value = value; }
        }

        public string U_RevisionCode
        {
            get { return this.FieldDictionary[nameof(U_RevisionCode)].Value; }
            set { this.FieldDictionary[nameof(U_RevisionCode)].Value = value; }
        }

        public string U_MICode
        {
            get { return this.FieldDictionary[nameof(U_MICode)].Value; }
            set { this.FieldDictionary[nameof(U_MICode)].Value = value; }
        }

        public string U_MIName
        {
            get { return this.FieldDictionary[nameof(U_MIName)].Value; }
            set { this.FieldDictionary[nameof(U_MIName)].Value = value; }
        }

        public string U_SerialNo
        {
            get { return this.FieldDictionary[nameof(U_SerialNo)].Value; }
            set { this.FieldDictionary[nameof(U_SerialNo)].Value = value; }
        }

        public string U_EquipmentCard
        {
            get { return this.FieldDictionary[nameof(U_EquipmentCard)].Value; }
            set { this.FieldDictionary[nameof(U_EquipmentCard)].Value = value; }
        }

        public double U_Quantity
        {
            get { return this.FieldDictionary[nameof(U_Quantity)].Value; }
            set { this.FieldDictionary[nameof(U_Quantity)].Value = value; }
        }

        public double U_ActualQty
        {
            get { return this.FieldDictionary[nameof(U_ActualQty)].Value; }
            set { this.FieldDictionary[nameof(U_ActualQty)].Value = value; }
        }

        public double U_ResidualQty
        {
            get { return this.FieldDictionary[nameof(U_ResidualQty)].Value; }
            set { this.FieldDictionary[nameof(U_ResidualQty)].Value = value; }
        }

        public string U_UoM
        {
            get { return this.FieldDictionary[nameof(U_UoM)].Value; }
            set { this.FieldDictionary[nameof(U_UoM)].Value = value; }
        }

        public string U_WhsCode
        {
            get { return this.FieldDictionary[nameof(U_WhsCode)].Value; }
            set { this.FieldDictionary[nameof(U_WhsCode)].Value = value; }
        }

        public string U_IssueType
        {
            get { return this.FieldDictionary[nameof(U_IssueType)].Value; }
            set { this.FieldDictionary[nameof(U_IssueType)].Value = value; }
        }

        public double U_Hours
        {
            get { return this.FieldDictionary[nameof(U_Hours)].Value; }
            set { this.FieldDictionary[nameof(U_Hours)].Value = value; }
        }

        public double U_TotalHours
        {
            get { return this.FieldDictionary[nameof(U_TotalHours)].Value; }
            set { this.FieldDictionary[nameof(U_TotalHours)].Value = value; }
        }

        /// <summary>
        /// Pairs the enum integers 1 and 2 with the stored codes "Y" and "N", with No as the
        /// default when no value is set.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_Safety
        {
            get { return this.FieldDictionary[nameof(U_Safety)].Value; }
            set { this.FieldDictionary[nameof(U_Safety)].Value = value; }
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_Locked
        {
            get
            {
                return this.FieldDictionary[nameof(U_Locked)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_Locked)].Value = value;
            }
        }

        #endregion
    }
}

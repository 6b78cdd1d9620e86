/*
 * Holds one tool row of a child collection, with each field property reading or writing the
 * FieldDictionary entry of the same name. InitChild maps the row-number property to the MOT4_RowNo
 * field and subscribes OnValueChanged to ValueChanged, so the dependent-field logic only runs once
 * InitChild has been called. Changes to U_ItemCode, U_EquipmentCard or U_MICode are routed to
 * handlers. These fill related fields from item and maintainable-item lookups made with the row's
 * Token, or reject a conflicting equipment card.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    /// <summary>
    /// Row type behind ITool; its constructors pass straight through to ChildBeans.
    /// </summary>
    internal class Tool : ChildBeans, ITool
    {
        public Tool(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Tool(bool master) : base(master)
        {
        }

        public Tool(ChildBeans b) : base(b)
        {
        }

        public string UdsRowNo
        {
            get
            {
                // CurrentPos is zero-based, so the first row (CurrentPos 0) reports "1".
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// Hides the base enumerator so that enumerating the collection yields ITool rows.
        /// </summary>
        public new IEnumerator<ITool> GetEnumerator()
        {
            return new ChildBeansEnum<ITool>(this);
        }
        /// <summary>
        /// The non-generic form forwards to the typed enumerator, so both paths behave the same.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo as a dynamic field backed by MOT4_RowNo, the same name given to
            // RowNumUDS on the next line.
            this.List_DynamicFields.Add("UdsRowNo", "MOT4_RowNo");
            RowNumUDS = "MOT4_RowNo";
            this.ValueChanged += OnValueChanged;
        }

        void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Property names not listed here are ignored, so other field edits trigger no
            // follow-up work.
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
            }
        }
        void OnItemCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty item code returns at once and leaves the previously filled name, warehouse
            // and UoM in place.
            if (string.IsNullOrEmpty(this.U_ItemCode))
                return;
            this.U_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(this.Token, this.U_ItemCode);
            this.U_RevisionCode = MaintainableItemTools.GetDefaultRevision(this.Token, this.U_ItemCode);
            // The list is read by position: index 0 is the warehouse and index 1 is the UoM, so a
            // list with fewer than two entries makes the indexers below throw.
            List<string> list = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(this.Token, this.U_ItemCode);
            this.U_WhsCode = list[0];
            this.U_UoM = list[1];
            this.U_IssueType = "M";
        }

        void OnEquipmentCardChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_EquipmentCard))
                return;
            string part;
            // The out value part receives the maintainable item code that already holds this item
            // and equipment card pair when the call returns true.
            if (MaintainableItemTools.IsItemAlreadyAssigned(this.Token, this.U_ItemCode, this.U_EquipmentCard, out part))
            {
                // The pair being held by this row's own maintainable item is not a conflict.
                if (part != this.U_MICode)
                {
                    // The finally clears the equipment card before the exception leaves the
                    // handler, so the row never keeps a card that was rejected. If that assignment
                    // raises ValueChanged again, the empty check above returns at once.
                    try
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SelectedItemIsAlreadyAssignedToAnotherMaintainableItemError", this.U_ItemCode, this.U_EquipmentCard, part), "");
                    }
                    finally
                    {
                        this.U_EquipmentCard = "";
                    }
                }
            }
        }

        void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MICode))
                return;
            try
            {
                MaintainableItem.IMaintainableItem maintainableItem = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as MaintainableItem.IMaintainableItem;
                // Fields are copied only when GetByKey returns 0; any other result leaves the row
                // unchanged.
                if (maintainableItem.GetByKey(this.U_MICode) == 0)
                {
                    this.U_MIName = maintainableItem.U_Description;

                    // These assignments go through the same property setters as user edits, so
                    // they may in turn run the item-code and equipment-card handlers.
                    this.U_ItemCode = maintainableItem.U_ItemCode;
                    this.U_ItemName = maintainableItem.U_ItemName;
                    this.U_RevisionCode = maintainableItem.U_RevisionCode;
                    this.U_EquipmentCard = maintainableItem.U_EquipmentCard;
                    // Selecting a maintainable item resets the quantity to 1, whatever value it
                    // had before.
                    this.U_Quantity = 1;
                }
            }
            catch (Exception)
            {
               // Any failure in the lookup is absorbed by clearing the code, unlike the
               // equipment-card handler, which rethrows to the caller.
               this.U_MICode = "";
            }
        }

        public override bool IsRowFilled()
        {
            // Only the item code decides whether the row counts as filled; a row with other fields
            // set but no item code is treated as empty.
            if (!string.IsNullOrEmpty(this.U_ItemCode))
                return true;
            return false;
        }

        /// <summary>
        /// Each property from here on is a thin accessor over the FieldDictionary entry named
        /// exactly like the property, so renaming a property without renaming its key breaks the
        /// mapping.
        /// </summary>
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }
        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }
        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }
        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }
        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }
        public string U_ItemName
        {
            get => FieldDictionary["U_ItemName"].Value;
            set => FieldDictionary["U_ItemName"].Value = value;
        }
        public string U_RevisionCode
        {
            get => FieldDictionary["U_RevisionCode"].Value;
            set => FieldDictionary["U_RevisionCode"].Value = value;
        }
        public string U_MICode
        {
            get => FieldDictionary["U_MICode"].Value;
            set => FieldDictionary["U_MICode"].Value = value;
        }
        public string U_MIName
        {
            get => FieldDictionary["U_MIName"].Value;
            set => FieldDictionary["U_MIName"].Value = value;
        }
        public string U_SerialNo
        {
            get => FieldDictionary["U_SerialNo"].Value;
            set => FieldDictionary["U_SerialNo"].Value = value;
        }
        public string U_EquipmentCard
        {
            get => FieldDictionary["U_EquipmentCard"].Value;
            set => FieldDictionary["U_EquipmentCard"].Value = value;
        }
        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => FieldDictionary["U_Description"].Value = value;
        }
        /// <summary>
        /// U_Quantity is also written by the maintainable-item handler, which sets it to 1.
        /// </summary>
        public Double U_Quantity
        {
            get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value;
        }
        public string U_UoM
        {
            get => FieldDictionary["U_UoM"].Value;
            set => FieldDictionary["U_UoM"].Value = value;
        }
        public string U_WhsCode
        {
            get => FieldDictionary["U_WhsCode"].Value;
            set => FieldDictionary["U_WhsCode"].Value = value;
        }
        public string U_IssueType
        {
            get => FieldDictionary["U_IssueType"].Value;
            set => FieldDictionary["U_IssueType"].Value = value;
        }
        public Double U_Hours
        {
            get => FieldDictionary["U_Hours"].Value;
            set => FieldDictionary["U_Hours"].Value = value;
        }
        public Double U_TotalHours
        {
            get => FieldDictionary["U_TotalHours"].Value;
            set => FieldDictionary["U_TotalHours"].Value = value;
        }
        public string U_MO
        {
            get => FieldDictionary["U_MO"].Value;
            set => FieldDictionary["U_MO"].Value = value;
        }

        [TimeSpanType]
        public TimeSpan U_Duration
        {
            get => FieldDictionary["U_Duration"].Value;
            set => FieldDictionary["U_Duration"].Value = value;
        }

        /// <summary>
        /// The EnumType attribute pairs code 1 with "Y" and code 2 with "N". The trailing 2 is the
        /// code that maps to "N", which agrees with the No default.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Safety
        {
            get => FieldDictionary["U_Safety"].Value;
            set => FieldDictionary["U_Safety"].Value = value;
        }

    }
}

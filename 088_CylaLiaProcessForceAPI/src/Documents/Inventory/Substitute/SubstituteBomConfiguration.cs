/*
 * Models one row of a substitute's BOM configuration child table. Each property reads or writes a
 * named entry in the inherited FieldDictionary. A row can be built on its own, attached to a
 * parent Substitute, or from another ChildBeans. InitChild registers the BItemName declaration,
 * the row-number mapping and the change handler. Changing U_BomCode resets the dependent revision,
 * validity dates and ratio, and IsRowFilled decides whether the row counts as complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
    class SubstituteBomConfiguration : ChildBeans, ISubstituteBomConfiguration
    {
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        /// <summary>
        /// LineId, Object and LogInst have no setter, so this type only exposes them for reading.
        /// </summary>
        public int LineId => FieldDictionary["LineId"].Value;

        public string Object => FieldDictionary["Object"].Value;

        public int LogInst => FieldDictionary["LogInst"].Value;

        public string U_ParentLineNo
        {
            get => FieldDictionary["U_ParentLineNo"].Value;
            set => FieldDictionary["U_ParentLineNo"].Value = value;
        }

        public string U_ParentRevCode
        {
            get => FieldDictionary["U_ParentRevCode"].Value;
            set => FieldDictionary["U_ParentRevCode"].Value = value;
        }

        public string U_BomCode
        {
            get => FieldDictionary["U_BomCode"].Value;
            set => FieldDictionary["U_BomCode"].Value = value;
        }

        public string U_BomRevCode
        {
            get => FieldDictionary["U_BomRevCode"].Value;
            set => FieldDictionary["U_BomRevCode"].Value = value;
        }

        public YesNoType U_DisableSubs
        {
            get => FieldDictionary["U_DisableSubs"].Value;
            set => FieldDictionary["U_DisableSubs"].Value = value;
        }

        public DateTime U_ValidFrom
        {
            get => FieldDictionary["U_ValidFrom"].Value;
            set => FieldDictionary["U_ValidFrom"].Value = value;
        }

        public DateTime U_ValidTo
        {
            get => FieldDictionary["U_ValidTo"].Value;
            set => FieldDictionary["U_ValidTo"].Value = value;
        }

        public double U_Ratio
        {
            get => FieldDictionary["U_Ratio"].Value;
            set => FieldDictionary["U_Ratio"].Value = value;
        }

        public string U_BomRemarks
        {
            get => FieldDictionary["U_BomRemarks"].Value;
            set => FieldDictionary["U_BomRemarks"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        public string BItemName
        {
            get => FieldDictionary["BItemName"].Value;
            set => FieldDictionary["BItemName"].Value = value;
        }

        public SubstituteBomConfiguration(bool master):base(master)
        {
        }

        public SubstituteBomConfiguration(bool master, Substitute substitute):base(master, substitute)
        {
        }

        public SubstituteBomConfiguration(ChildBeans childBeans):base(childBeans)
        {
        }

        /// <summary>
        /// Gives a one-based display number, so CurrentPos 0 yields "1". InitChild maps it to
        /// SIT2_RowNo.
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hiding the base enumerator with new makes foreach over this type yield
        /// ISubstituteBomConfiguration items.
        /// </summary>
        public new IEnumerator<ISubstituteBomConfiguration> GetEnumerator()
        {
            return new ChildBeansEnum<ISubstituteBomConfiguration>(this);
        }

        /// <summary>
        /// Sends the non-generic IEnumerable path to the typed enumerator, so both paths walk rows
        /// the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // The declarations, handler and row-number mapping are added before base.InitChild
            // runs, so the base initialization can use them.
            var D_BItemName = new Core.Structures.UDSDeclaration("BItemName", "BItemName", typeof(string));
            UDSDeclaration.Add(D_BItemName);
            ValueChanged += FieldDictionary_ValueChanged;
            List_DynamicFields.Add("DS_RowNo", "SIT2_RowNo");
            RowNumUDS = "SIT2_RowNo";

            base.InitChild();
        }
        public override bool IsRowFilled()
        {
            // All four key fields must be non-empty; then the row counts as filled only if
            // substitution is disabled or the ratio is positive. For example, ratio 0 with
            // U_DisableSubs No gives false.
            if (!string.IsNullOrEmpty(U_ParentLineNo) &&
                !string.IsNullOrEmpty(U_ParentRevCode) && 
                !string.IsNullOrEmpty(U_BomCode) && 
                !string.IsNullOrEmpty(U_BomRevCode))
            {
                return (U_DisableSubs == YesNoType.Yes || U_Ratio > 0);
            }

            return false;
        }


        private void FieldDictionary_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only a U_BomCode change starts the reset. nameof matches the property name, which is
            // also its dictionary key.
            if (eventArgs.PropertyName == nameof(U_BomCode))
                OnBomItemCodeChanged();
        }

        internal void OnBomItemCodeChanged()
        {
            // The setters below touch no U_BomCode field, so the reset does not call itself again.
            // A ratio of 1 keeps the row fillable once a revision is chosen.
            U_BomRevCode = "";
            U_ValidFrom = DateTime.MinValue;
            U_ValidTo = DateTime.MinValue;
            U_Ratio = 1;
        }

    }
}

/*
 * Models one substitute revision row as a child collection entry, where every property reads or
 * writes a keyed entry in the inherited FieldDictionary. InitChild registers the extra SItemName
 * field and the row-number mapping, and hooks ValueChanged so that editing U_SItemCode resets the
 * dependent fields to defaults. The object also enumerates its rows through ChildBeansEnum over
 * itself.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections;
using System.Collections.Generic;
using System;

namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
    internal class SubstituteRevision : ChildBeans, ISubstituteRevision, IUDOChildBean, IEnumerable<ISubstituteRevision>, IEnumerable
    {
        public string Code
        {
            // Reads and writes go through the string key, so a key missing from FieldDictionary
            // shows up only at run time, not at compile time.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        /// <summary>
        /// LineId, Object and LogInst have getters only, so callers can read them but cannot assign
        /// them through this type.
        /// </summary>
        public int LineId { get { return FieldDictionary["LineId"].Value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        public string U_Revision
        {
            get { return FieldDictionary["U_Revision"].Value; }
            set { FieldDictionary["U_Revision"].Value = value; }
        }

        public string U_SItemCode
        {
            get { return FieldDictionary["U_SItemCode"].Value; }
            set { FieldDictionary["U_SItemCode"].Value = value; }
        }
        public string U_SRevision
        {
            get { return FieldDictionary["U_SRevision"].Value; }
            set { FieldDictionary["U_SRevision"].Value = value; }
        }
        public YesNoType U_IsDefault
        {
            get { return FieldDictionary["U_IsDefault"].Value; }
            set { FieldDictionary["U_IsDefault"].Value = value; }
        }
        public DateTime U_ValidFrom
        {
            get { return FieldDictionary["U_ValidFrom"].Value; }
            set { FieldDictionary["U_ValidFrom"].Value = value; }
        }
        public DateTime U_ValidTo
        {
            get { return FieldDictionary["U_ValidTo"].Value; }
            set { FieldDictionary["U_ValidTo"].Value = value; }
        }
        public double U_Ratio
        {
            get { return FieldDictionary["U_Ratio"].Value; }
            set { FieldDictionary["U_Ratio"].Value = value; }
        }
        public YesNoType U_RplItm
        {
            get { return FieldDictionary["U_RplItm"].Value; }
            set { FieldDictionary["U_RplItm"].Value = value; }
        }
        public YesNoType U_RplCp
        {
            get { return FieldDictionary["U_RplCp"].Value; }
            set { FieldDictionary["U_RplCp"].Value = value; }
        }
        public YesNoType U_RplSc
        {
            get { return FieldDictionary["U_RplSc"].Value; }
            set { FieldDictionary["U_RplSc"].Value = value; }
        }
        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public string SItemName
        {
            get { return FieldDictionary["SItemName"].Value; }
            set { FieldDictionary["SItemName"].Value = value; }
        }
        /// <summary>
        /// The three constructors pass their arguments straight to ChildBeans and add no setup of
        /// their own.
        /// </summary>
        public SubstituteRevision(bool master) : base(master) { }
        public SubstituteRevision(bool master, Substitute substitute) : base(master, substitute) { }
        public SubstituteRevision(ChildBeans childBeans) : base(childBeans) { }
        public string DS_RowNo
        {
            get
            {
                // Turns the position into a one-based row label, e.g. CurrentPos 2 gives "3".
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// The same object serves as both the row and the collection, because ChildBeansEnum is
        /// built over this instance.
        /// </summary>
        public IEnumerator<ISubstituteRevision> GetEnumerator() => new ChildBeansEnum<ISubstituteRevision>(this);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override void InitChild()
        {
            // Declares SItemName under the name "SIName" with type string, which lets the
            // SItemName property resolve its FieldDictionary entry.
            UDSDeclaration.Add(new UDSDeclaration("SItemName", "SIName", typeof(string)));
            ValueChanged += FieldDictionary_ValueChanged;
            // DS_RowNo is mapped to "SIT1_RowNo", the same name assigned to RowNumUDS below, so
            // the row-number field and the row label refer to one column.
            List_DynamicFields.Add("DS_RowNo", "SIT1_RowNo");
            this.RowNumUDS = "SIT1_RowNo";
            base.InitChild();
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a revision and a ratio above zero, e.g.
            // revision "A" with ratio 0 gives false.
            return !string.IsNullOrEmpty(U_Revision) && U_Ratio > 0;
        }

        private void FieldDictionary_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only U_SItemCode triggers the reset, and the reset never sets U_SItemCode, so its
            // own writes do not call it again.
            if (eventArgs.PropertyName == "U_SItemCode")
                OnSubstituteItemCodeChanged();
        }

        [PostSharp.Patterns.Diagnostics.Log("detailed")]
        internal void OnSubstituteItemCodeChanged()
        {
            // A new substitute item invalidates the old name and revision, and U_Ratio returns to
            // 1 so the ratio condition in IsRowFilled holds again.
            SItemName = "";
            U_SRevision = "";
            U_IsDefault = YesNoType.Yes;
            U_ValidFrom = DateTime.MinValue;
            U_ValidTo = DateTime.MinValue;
            U_Ratio = 1;
        }

    }
}

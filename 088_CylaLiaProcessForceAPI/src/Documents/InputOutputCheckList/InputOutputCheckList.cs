/*
 * Holds one record of the user-defined object "CT_PF_IOCheckList" as a bean whose typed properties
 * each read and write one entry of the inherited FieldDictionary, keyed by the column name. The
 * constructor binds the bean to its object code and table and starts it with no child tables.
 * Before the record is added, a missing Code is generated and copied into Name, and then the base
 * class's own pre-add checks run.
 */
using CylaLia.ProcessForce.API.Enumerators;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.InputOutputCheckList
{
    internal class InputOutputCheckList : Core.UDOBean, IInputOutputCheckList
    {
        /// <summary>
        /// Each property below is only a pass-through to FieldDictionary under the same key, so
        /// renaming a property without changing its key string leaves it reading the old column.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_RscCode
        {
            get { return FieldDictionary["U_RscCode"].Value; }
            set { FieldDictionary["U_RscCode"].Value = value; }
        }

        public string U_OprCode
        {
            get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public string U_RtgCode
        {
            get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }

        public string U_PrpCode
        {
            get { return FieldDictionary["U_PrpCode"].Value; }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }

        /// <summary>
        /// The int, double and enum properties return Value directly, so they rely on the stored
        /// value converting to the declared type when it is read.
        /// </summary>
        public int U_MorEntry
        {
            get { return FieldDictionary["U_MorEntry"].Value; }
            set { FieldDictionary["U_MorEntry"].Value = value; }
        }

        public int U_RtgOprCode
        {
            get { return FieldDictionary["U_RtgOprCode"].Value; }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public int U_RtopRscCode
        {
            get { return FieldDictionary["U_RtopRscCode"].Value; }
            set { FieldDictionary["U_RtopRscCode"].Value = value; }
        }

        public double U_Value
        {
            get { return FieldDictionary["U_Value"].Value; }
            set { FieldDictionary["U_Value"].Value = value; }
        }

        public string U_WordCode
        {
            get { return FieldDictionary["U_WordCode"].Value; }
            set { FieldDictionary["U_WordCode"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public string U_CurrentWordCode
        {
            get { return FieldDictionary["U_CurrentWordCode"].Value; }
            set { FieldDictionary["U_CurrentWordCode"].Value = value; }
        }

        public string U_CurrentRemarks
        {
            get { return FieldDictionary["U_CurrentRemarks"].Value; }
            set { FieldDictionary["U_CurrentRemarks"].Value = value; }
        }

        /// <summary>
        /// The attribute only records Yes as a default in metadata; the getter still returns
        /// whatever the field currently holds.
        /// </summary>
        [DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)]
        public YesNoType U_Checked
        {
            get { return FieldDictionary["U_Checked"].Value; }
            set { FieldDictionary["U_Checked"].Value = value; }
        }

        public int U_EmplID
        {
            get { return FieldDictionary["U_EmplID"].Value; }
            set { FieldDictionary["U_EmplID"].Value = value; }
        }

        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_Direction
        {
            get { return FieldDictionary["U_Direction"].Value; }
            set { FieldDictionary["U_Direction"].Value = value; }
        }

        public InputOutputCheckList()
        {
            this.NewMechanism = true;
            UDOCode = "CT_PF_IOCheckList";
            TableName = "CT_PF_OIOCH";
            // Both maps are empty, so this object is handled as a single header record with no
            // child lines.
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            Childs = new System.Collections.Generic.Dictionary<string, Core.ChildBeans>();
        }

        protected override bool BeforeAdd()
        {
            // A code the caller set beforehand is kept, and in that case Name is left as the
            // caller set it.
            if (string.IsNullOrEmpty(this.Code))
            {
                var coder = new Core.UDOCodeGeneratorEx(this, false, "Code");
                this.Code = coder.NextCode();
                // With an empty Code, both Code and Name end up holding the same generated value.
                this.Name = this.Code;
            }

            // The base result is passed through, so if the base check returns false the add can
            // still be refused after the code has been assigned.
            return base.BeforeAdd();
        }
    }
}

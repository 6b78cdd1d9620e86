/*
 * Exposes one user-defined-object record as typed properties, each reading and writing a single
 * entry of the inherited FieldDictionary under its own string key. The constructor names the
 * object code and table this bean works against and starts it with empty child maps. Before an
 * add, BeforeAdd fills an empty Code from a code generator built over this object and copies it
 * into Name, then hands control to the base class's add check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Documents.ResourceCheckList
{
    internal class ResourceCheckList : UDOBean, IResourceCheckList
    {
        #region Fields

        /// <summary>
        /// Field [Code]
        /// </summary>
        public  string Code
        {
            // Each property looks up FieldDictionary by a literal key, so the key must match an
            // entry in the dictionary; every property below repeats this pattern with its own key.
            get { return FieldDictionary["Code"].Value; }
            // Setters write straight into the dictionary entry, so the value is what the base
            // class later sees when the record is saved.
            set { FieldDictionary["Code"].Value = value; }
        }
        /// <summary>
        /// Field [Name]
        /// </summary>
        public  string Name
        {
            get { return FieldDictionary["Name"].Value; }
            // The int, double and YesNoType properties below return the same Value member, so the
            // stored value must convert to each property's declared type.
            set { FieldDictionary["Name"].Value = value; }
        }
        /// <summary>
        /// Field [U_RscCode]
        /// </summary>
        public string U_RscCode { get { return FieldDictionary["U_RscCode"].Value; } set { FieldDictionary["U_RscCode"].Value = value; } }

        /// <summary>
        /// Field [U_OprCode]
        /// </summary>
        public string U_OprCode { get { return FieldDictionary["U_OprCode"].Value; } set { FieldDictionary["U_OprCode"].Value = value; } }

        /// <summary>
        /// Field [U_RtgCode]
        /// </summary>
        public string U_RtgCode { get { return FieldDictionary["U_RtgCode"].Value; } set { FieldDictionary["U_RtgCode"].Value = value; } }

        /// <summary>
        /// Field [U_PrpCode]
        /// </summary>
        public string U_PrpCode { get { return FieldDictionary["U_PrpCode"].Value; } set { FieldDictionary["U_PrpCode"].Value = value; } }

        /// <summary>
        /// Field [U_MorEntry]
        /// </summary>
        public int U_MorEntry { get { return FieldDictionary["U_MorEntry"].Value; } set { FieldDictionary["U_MorEntry"].Value = value; } }

        /// <summary>
        /// Field [U_RtgOprCode]
        /// </summary>
        public int U_RtgOprCode { get { return FieldDictionary["U_RtgOprCode"].Value; } set { FieldDictionary["U_RtgOprCode"].Value = value; } }

        /// <summary>
        /// Field [U_RtopRscCode]
        /// </summary>
        public int U_RtopRscCode { get { return FieldDictionary["U_RtopRscCode"].Value; } set { FieldDictionary["U_RtopRscCode"].Value = value; } }

        /// <summary>
        /// Field [U_Value]
        /// </summary>
        public double U_Value { get { return FieldDictionary["U_Value"].Value; } set { FieldDictionary["U_Value"].Value = value; } }

        /// <summary>
        /// Field [U_WordCode]
        /// </summary>
        public string U_WordCode { get { return FieldDictionary["U_WordCode"].Value; } set { FieldDictionary["U_WordCode"].Value = value; } }

        /// <summary>
        /// Field [U_Remarks]
        /// </summary>
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        /// <summary>
        /// Field [U_CurrentWordCode]
        /// </summary>
        public string U_CurrentWordCode { get { return FieldDictionary["U_CurrentWordCode"].Value; } set { FieldDictionary["U_CurrentWordCode"].Value = value; } }

        /// <summary>
        /// Field [U_CurrentRemarks]
        /// </summary>
        public string U_CurrentRemarks { get { return FieldDictionary["U_CurrentRemarks"].Value; } set { FieldDictionary["U_CurrentRemarks"].Value = value; } }

        /// <summary>
        /// Field [U_Checked]
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_Checked { get { return FieldDictionary["U_Checked"].Value; } set { FieldDictionary["U_Checked"].Value = value; } }

        /// <summary>
        /// Field [U_EmplID]
        /// </summary>
        public int U_EmplID { get { return FieldDictionary["U_EmplID"].Value; } set { FieldDictionary["U_EmplID"].Value = value; } }

        #endregion

        #region ResourceCheckList class()
        public ResourceCheckList()
        {
            // Set before the codes below, alongside the other base-class settings that control how
            // this bean is handled.
            NewMechanism = true;
            // UDOCode and TableName tie this bean to one object code and one table.
            UDOCode = "CT_PF_RscCheckList";
            TableName = "CT_PF_ORCH";
            // Both child maps start empty, so no child tables are attached to this record.
            ChildDictionary = new Dictionary<string, string>();
            Childs = new Dictionary<string, ChildBeans>();
        }

        #endregion
        protected override bool BeforeAdd()
        {
            // A generated code is only assigned when the caller left Code null or empty; a
            // caller-supplied Code is kept as is.
            if (string.IsNullOrEmpty(Code))
            {
                // This local shadows the inherited UDOCode property inside the block; the
                // generator gets this bean, false, and the field name "Code".
                UDOCodeGeneratorEx UDOCode = new UDOCodeGeneratorEx(this, false, "Code");
                // NextCode's result is cast to string, and Name then takes the same value, so both
                // fields end up equal for generated records.
                Code = (string)UDOCode.NextCode();
                Name = Code;
            }
            // The base result is returned unchanged, so the base class can still refuse the add
            // after a code is generated.
            return base.BeforeAdd();
        }
    }
}

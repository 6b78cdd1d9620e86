/*
 * Maps one record of the CT_PF_IPRCheckList user-defined object, stored in table CT_PF_OICH, onto
 * typed properties. Each header property reads and writes the FieldDictionary entry whose key
 * matches its own name, so the bean holds no values outside that dictionary. Before a new record
 * is added, BeforeAdd fills in a generated Code when none was given and then hands control to the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList
{
    class ItemPropertyCheckList : UDOBean, IItemPropertyCheckList
    {
        /// <summary>
        /// Both child dictionaries start out empty, so this object is set up with no child
        /// collections.
        /// </summary>
        public ItemPropertyCheckList()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_IPRCheckList";
            TableName = "CT_PF_OICH";
            ChildDictionary = new Dictionary<string, string>();
            Childs = new Dictionary<string, ChildBeans>();
        }
        #region Header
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
        public string U_OprCode
        {
            get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public string U_RscCode
        {
            get { return FieldDictionary["U_RscCode"].Value; }
            set { FieldDictionary["U_RscCode"].Value = value; }
        }
        public string U_PrpCode
        {
            get { return FieldDictionary["U_PrpCode"].Value; }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }
        /// <summary>
        /// Integer, double and YesNoType properties return the dictionary value directly, so it
        /// must be convertible to the declared type when it is read.
        /// </summary>
        public int U_MorEntry
        {
            get { return FieldDictionary["U_MorEntry"].Value; }
            set { FieldDictionary["U_MorEntry"].Value = value; }
        }
        public int U_RscLine
        {
            get { return FieldDictionary["U_RscLine"].Value; }
            set { FieldDictionary["U_RscLine"].Value = value; }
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
        public int U_EmplID
        {
            get { return FieldDictionary["U_EmplID"].Value; }
            set { FieldDictionary["U_EmplID"].Value = value; }
        }
        /// <summary>
        /// DefaultValueAttribute is descriptive metadata only; it does not assign Yes to the field
        /// itself.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_Checked { get { return FieldDictionary["U_Checked"].Value; } set { FieldDictionary["U_Checked"].Value = value; } }
        #endregion
        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            // A Code already set by the caller is kept; generation only runs when Code is null or
            // empty.
            if (String.IsNullOrEmpty(Code))
            {
                // The generator fills the "Code" field of this object.
                UDOCodeGeneratorEx gen = new UDOCodeGeneratorEx(this, false, "Code");
                Code = gen.NextCode();
                // Name is overwritten with the generated Code, so any Name set earlier is lost in
                // this branch.
                Name = Code;
            }

            // Code is filled in before the base add logic runs, and the base result decides
            // whether the add goes ahead.
            return base.BeforeAdd();
        }
    }
}

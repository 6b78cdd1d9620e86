/*
 * Represents one record of the CT_PF_OOCH table as an object whose properties are all stored in
 * the inherited FieldDictionary, keyed by column name. The constructor fixes the UDO code and
 * table name and starts with empty child maps, so the record carries no child collections. Before
 * the record is added, BeforeAdd fills in a missing Code from a generator and copies it into Name,
 * then returns whatever the base class check returns.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationCheckList
{
    internal class OperationCheckList : UDOBean, IOperationCheckList
    {
        #region automatically generated part

        /// <summary>
        /// Each property reads and writes the Value of the FieldDictionary entry named by its
        /// string key, so the object keeps no separate copy; the key string, not the property name,
        /// decides which stored field is used.
        /// </summary>
        public string Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return this.FieldDictionary["Name"].Value;
            }
            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }
        public string U_OprCode
        {
            get
            {
                return this.FieldDictionary["U_OprCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_OprCode"].Value = value;
            }
        }
        
        public string U_RtgCode
        {
            get
            {
                return this.FieldDictionary["U_RtgCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RtgCode"].Value = value;
            }
        }
        
        public string U_PrpCode
        {
            get
            {
                return this.FieldDictionary["U_PrpCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_PrpCode"].Value = value;
            }
        }
        
        /// <summary>
        /// The int, double and YesNoType properties hand Value back as that type, so the stored
        /// entry has to hold a value that fits it.
        /// </summary>
        public int U_MorEntry
        {
            get
            {
                return this.FieldDictionary["U_MorEntry"].Value;
            }
            set
            {
                this.FieldDictionary["U_MorEntry"].Value = value;
            }
        }
        
        public int U_RtgOprCode
        {
            get
            {
                return this.FieldDictionary["U_RtgOprCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RtgOprCode"].Value = value;
            }
        }
        
        public double U_Value
        {
            get
            {
                return this.FieldDictionary["U_Value"].Value;
            }
            set
            {
                this.FieldDictionary["U_Value"].Value = value;
            }
        }
        
        public string U_WordCode
        {
            get
            {
                return this.FieldDictionary["U_WordCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_WordCode"].Value = value;
            }
        }
        
        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }
        
        public string U_CurrentWordCode
        {
            get
            {
                return this.FieldDictionary["U_CurrentWordCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_CurrentWordCode"].Value = value;
            }
        }
        
        public string U_CurrentRemarks
        {
            get
            {
                return this.FieldDictionary["U_CurrentRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_CurrentRemarks"].Value = value;
            }
        }
        
        public int U_EmplID
        {
            get
            {
                return this.FieldDictionary["U_EmplID"].Value;
            }
            set
            {
                this.FieldDictionary["U_EmplID"].Value = value;
            }
        }

		/// <summary>
		/// DefaultValueAttribute only records Yes as metadata; it does not write Yes into the
		/// dictionary entry, so a new record holds whatever the entry starts with.
		/// </summary>
		[System.ComponentModel.DefaultValue(YesNoType.Yes)]
        public YesNoType U_Checked
        {
            get
            {
                return this.FieldDictionary["U_Checked"].Value;
            }
            set
            {
                this.FieldDictionary["U_Checked"].Value = value;
            }
        }

        #endregion

        public OperationCheckList()
        {
            // These assignments give the inherited members the UDO code and table name that the
            // rest of the record handling uses.
            this.NewMechanism = true;
            this.UDOCode = "CT_PF_OprCheckList";
            this.TableName = "CT_PF_OOCH";
            // Both child maps start empty, so no child tables are registered for this record.
            this.ChildDictionary = new Dictionary<string, string>();
            
            this.Childs = new Dictionary<string, ChildBeans>();
            
        }
        /// <summary>
        /// Code is generated only when it is null or empty; a caller-supplied Code is kept, and
        /// Name is then left as the caller set it.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(Code))
            {
                // The generator is given this record and the "Code" field name, and NextCode
                // supplies the value for that field.
                var codeGen = new UDOCodeGeneratorEx(this, false, "Code");
                this.Code = codeGen.NextCode();
                // Name mirrors the generated Code, so a generated code of "12" leaves both Code
                // and Name as "12".
                this.Name = this.Code;
            }
            // The base result is returned unchanged, so the base check can still stop the add
            // after a code has been generated.
            return base.BeforeAdd();
        }
    }
}

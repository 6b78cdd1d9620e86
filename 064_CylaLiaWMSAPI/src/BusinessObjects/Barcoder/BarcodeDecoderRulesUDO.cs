/*
 * Represents the rows of the Rules child collection that BarcodeDecoderUDO registers for table
 * CT_WMS_BAR1. Each row describes one decoding rule: a name, an enabled flag, a rule type, a regex
 * pattern, replace-from and replace-to values, an SQL query, input and output variables and a
 * stop-on-failure flag. Each property reads or writes the FieldDictionary entry for the current
 * row by its exact column key. Enumeration yields the rows as IBarcodeDecoderRulesUDO, and a row
 * counts as filled only when its Name has text.
 */
using CylaLia.Core2.Beans;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    public class BarcodeDecoderRulesUDO : ChildBeans, IBarcodeDecoderRulesUDO
    {
        public BarcodeDecoderRulesUDO()
            : base()
        {
        }

        /// <summary>
        /// All three constructors pass their arguments straight to ChildBeans, and
        /// BarcodeDecoderUDO uses the (true, this) form.
        /// </summary>
        public BarcodeDecoderRulesUDO(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public BarcodeDecoderRulesUDO(bool master, UDOBean baseUdo)
            : base(master, baseUdo)
        {
        }

        /// <summary>
        /// Code, LineId, Object and LogInst use keys without the U_ prefix, while the rule settings
        /// below use U_-prefixed keys. Each key string must match its column exactly, or the lookup
        /// no longer reaches that field.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one keeps the U_ prefix in its own name.
        /// </summary>
        public int U_LineNum
        {
            get
            {
                return FieldDictionary["U_LineNum"].Value;
            }
            set
            {
                FieldDictionary["U_LineNum"].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return FieldDictionary["U_Name"].Value;
            }
            set
            {
                FieldDictionary["U_Name"].Value = value;
            }
        }

        /// <summary>
        /// The flag is stored as an int, not a bool, so callers compare numbers.
        /// </summary>
        public int Enabled
        {
            get
            {
                return FieldDictionary["U_Enabled"].Value;
            }
            set
            {
                FieldDictionary["U_Enabled"].Value = value;
            }
        }

        public string RuleType
        {
            get
            {
                return FieldDictionary["U_RuleType"].Value;
            }
            set
            {
                FieldDictionary["U_RuleType"].Value = value;
            }
        }

        public string RegexPattern
        {
            get
            {
                return FieldDictionary["U_RegexPattern"].Value;
            }
            set
            {
                FieldDictionary["U_RegexPattern"].Value = value;
            }
        }

        public string ReplaceOldValue
        {
            get
            {
                return FieldDictionary["U_ReplaceOldValue"].Value;
            }
            set
            {
                FieldDictionary["U_ReplaceOldValue"].Value = value;
            }
        }

        public string ReplaceNewValue
        {
            get
            {
                return FieldDictionary["U_ReplaceNewValue"].Value;
            }
            set
            {
                FieldDictionary["U_ReplaceNewValue"].Value = value;
            }
        }

        /// <summary>
        /// The key keeps the mixed casing "U_SQlQuery", which must match the stored column name.
        /// </summary>
        public string SQlQuery
        {
            get
            {
                return FieldDictionary["U_SQlQuery"].Value;
            }
            set
            {
                FieldDictionary["U_SQlQuery"].Value = value;
            }
        }

        public string InputVariables
        {
            get
            {
                return FieldDictionary["U_InputVariables"].Value;
            }
            set
            {
                FieldDictionary["U_InputVariables"].Value = value;
            }
        }

        public string OutputVariables
        {
            get
            {
                return FieldDictionary["U_OutputVariables"].Value;
            }
            set
            {
                FieldDictionary["U_OutputVariables"].Value = value;
            }
        }

        /// <summary>
        /// Like Enabled, this flag is an int value.
        /// </summary>
        public int StopProcessingNextOnFailure
        {
            get
            {
                return FieldDictionary["U_StopProcessingNextOnFailure"].Value;
            }
            set
            {
                FieldDictionary["U_StopProcessingNextOnFailure"].Value = value;
            }
        }

        /// <summary>
        /// The new modifier hides the base enumerator. A foreach over a variable of this class or
        /// of the rules interface gets typed rows, while a reference typed as the base class uses
        /// the base method instead.
        /// </summary>
        public new IEnumerator<IBarcodeDecoderRulesUDO> GetEnumerator()
        {
            return new ChildBeansEnum<IBarcodeDecoderRulesUDO>(this);
        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both kinds of enumeration
        /// walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A row counts as filled only when Name is non-null and non-empty. For example, a row with
        /// a RegexPattern but a blank Name returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(Name)) return true;
            return false;
        }
    }
}

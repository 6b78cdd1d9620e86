/*
 * Exposes the transaction flags, validity dates, warehouse and bin codes, and frequency-rule
 * settings of a test protocol as properties of the TestProtocol bean. Each property passes
 * straight through to the FieldDictionary entry keyed by its own name through nameof, so the bean
 * keeps no separate backing fields and the value set is the value held in that entry. Getters and
 * setters do no validation and send no change notification, so the order of calls does not matter
 * and any rule between fields must be kept by callers. The Yes/No flags carry DefaultValue and
 * EnumType attributes, while the string, date and number properties carry none.
 */
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    partial class TestProtocol : UDOBean, ITestProtocol
    {
        /// <summary>
        /// DefaultValueAttribute by itself assigns nothing. It only has an effect where code reads
        /// the attribute.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_TsrOnly4MorWithOperation
        {
            get
            {
                // The dictionary key comes from nameof, so renaming this property also changes the
                // key it looks up; the property name must stay equal to the stored field name.
                // Every accessor below follows this rule.
                return FieldDictionary[nameof(U_TsrOnly4MorWithOperation)].Value;
            }

            set
            {
                // The setter writes straight into the same entry with no checks of its own. Any
                // range or consistency rule has to be applied by the caller or elsewhere.
                FieldDictionary[nameof(U_TsrOnly4MorWithOperation)].Value = value;
            }
        }
        /// <summary>
        /// The two attributes are copied unchanged from the flag above, so every Yes/No flag in
        /// this file declares the same default and the same numbers and strings.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_TrsPurApInv
        {
            get
            {
                // The key is the literal text U_TrsPurApInv, which nameof produces at compile
                // time, and the entry's Value is returned as this property's type.
                return FieldDictionary[nameof(U_TrsPurApInv)].Value;
            }

            set
            {
                // The setter does not compare the new value with the current one, so writing the
                // same flag twice assigns the entry twice. Unlike the ReasonCode setters in this
                // document, it raises no change event.
                FieldDictionary[nameof(U_TrsPurApInv)].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_TrsPurGdsRcptPo
        {
            get
            {
                return FieldDictionary[nameof(U_TrsPurGdsRcptPo)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_TrsPurGdsRcptPo)].Value = value;
            }
        }
        /// <summary>
        /// This is a plain string with no EnumType attribute, so nothing here limits which codes it
        /// holds, and a null is passed into the entry as it is.
        /// </summary>
        public string U_TrsPurGdsRcptPoBp
        {
            get
            {
                return FieldDictionary[nameof(U_TrsPurGdsRcptPoBp)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_TrsPurGdsRcptPoBp)].Value = value;
            }
        }
        /// <summary>
        /// U_ValidFrom and U_ValidTo are separate non-nullable DateTime fields. Their order is not
        /// checked here.
        /// </summary>
        public DateTime U_ValidFrom
        {
            get
            {
                return FieldDictionary[nameof(U_ValidFrom)].Value;
            }

            // Assigning a date here does not touch U_ValidTo, so a caller that moves the validity
            // range must set both properties.
            set
            {
                FieldDictionary[nameof(U_ValidFrom)].Value = value;
            }
        }
        public DateTime U_ValidTo
        {
            get
            {
                return FieldDictionary[nameof(U_ValidTo)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_ValidTo)].Value = value;
            }
        }
        /// <summary>
        /// U_WhsCode and U_BinCode are two separate entries with no link in this code, so changing
        /// one leaves the other unchanged.
        /// </summary>
        public string U_WhsCode
        {
            get
            {
                return FieldDictionary[nameof(U_WhsCode)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_WhsCode)].Value = value;
            }
        }
        public string U_BinCode
        {
            get
            {
                return FieldDictionary[nameof(U_BinCode)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_BinCode)].Value = value;
            }
        }

        /// <summary>
        /// U_StockTrans and U_TrsCpl are strings rather than YesNoType flags, so the Yes/No
        /// attributes do not cover them and they accept any text.
        /// </summary>
        public string U_StockTrans
        {
            get
            {
                return FieldDictionary[nameof(U_StockTrans)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_StockTrans)].Value = value;
            }
        }

        public string U_TrsCpl
        {
            get
            {
                return FieldDictionary[nameof(U_TrsCpl)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_TrsCpl)].Value = value;
            }
        }

        /// <summary>
        /// The fully qualified name is the same YesNoType that the using directive brings in above,
        /// so these flags behave like the earlier ones.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_UseFreqRules
        {
            get
            {
                return FieldDictionary[nameof(U_UseFreqRules)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_UseFreqRules)].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FrqParamsFromQPlan
        {
            get
            {
                return FieldDictionary[nameof(U_FrqParamsFromQPlan)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqParamsFromQPlan)].Value = value;
            }
        }
        /// <summary>
        /// This is an int with no range check, so zero or a negative count is stored exactly as
        /// given.
        /// </summary>
        public int U_FrqNumberOfSamples
        {
            get
            {
                return FieldDictionary[nameof(U_FrqNumberOfSamples)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqNumberOfSamples)].Value = value;
            }
        }
        /// <summary>
        /// From and To are stored as separate fields. Nothing in these accessors keeps From at or
        /// below To.
        /// </summary>
        public double U_FrqInputQuantityFrom
        {
            get
            {
                return FieldDictionary[nameof(U_FrqInputQuantityFrom)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqInputQuantityFrom)].Value = value;
            }
        }
        public double U_FrqInputQuantityTo
        {
            get
            {
                return FieldDictionary[nameof(U_FrqInputQuantityTo)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqInputQuantityTo)].Value = value;
            }
        }
        /// <summary>
        /// The acceptance number and rejection number are stored independently. No relation between
        /// them is enforced in these accessors.
        /// </summary>
        public int U_FrqAcceptanceNumber
        {
            get
            {
                return FieldDictionary[nameof(U_FrqAcceptanceNumber)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqAcceptanceNumber)].Value = value;
            }
        }
        /// <summary>
        /// This flag sits between the acceptance and rejection numbers, but the order of
        /// declaration has no effect because each property reaches its own entry by name.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FrqAutoCreate
        {
            get
            {
                return FieldDictionary[nameof(U_FrqAutoCreate)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqAutoCreate)].Value = value;
            }
        }
        /// <summary>
        /// Like the acceptance number, the rejection number is an int, so a fractional limit cannot
        /// be stored, and any int, including a negative one, is accepted.
        /// </summary>
        public int U_FrqRejectionNumber
        {
            get
            {
                return FieldDictionary[nameof(U_FrqRejectionNumber)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqRejectionNumber)].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FrqCreatePool
        {
            // Each get reads the entry every time it is called, with no caching, so a value
            // changed directly in the dictionary is seen at once.
            get
            {
                return FieldDictionary[nameof(U_FrqCreatePool)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqCreatePool)].Value = value;
            }
        }
        /// <summary>
        /// U_FrqRefersTo is a free string, and nothing here ties it to the other frequency fields
        /// or checks its content.
        /// </summary>
        public string U_FrqRefersTo
        {
            get
            {
                return FieldDictionary[nameof(U_FrqRefersTo)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqRefersTo)].Value = value;
            }
        }
        /// <summary>
        /// This is the last frequency flag. Like the others it has the Yes/No default and mapping,
        /// and it can be set to Yes whatever U_UseFreqRules holds.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FrqARObligatory
        {
            get
            {
                return FieldDictionary[nameof(U_FrqARObligatory)].Value;
            }

            set
            {
                FieldDictionary[nameof(U_FrqARObligatory)].Value = value;
            }
        }
    }
}

/*
 * Exposes one record of a user-defined object as typed properties, each reading and writing the
 * entry in the inherited FieldDictionary whose key matches the property name. Values are stored
 * boxed as object, and getters unbox them with direct casts. String properties therefore read back
 * a stored null as null, while int, double, DateTime and enum properties throw if the entry holds
 * null or a boxed value of another type. The class is partial, implements IResource, and carries a
 * RequireLicence attribute naming the Process licence type. Two members, DisableSynchronization
 * and _originalResourceCode, are plain CLR fields kept outside the dictionary.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    [RequireLicence(RequiredLicenceType.Process)]
    internal partial class Resource : CylaLia.ProcessForce.API.Core.UDOBean, IResource
    {
        /// <summary>
        /// A plain public field, not a FieldDictionary entry, so it is not among the record's field
        /// values and starts as false on each new instance.
        /// </summary>
        public bool DisableSynchronization;
        /// <summary>
        /// Each property follows this pattern. The getter indexes FieldDictionary by a fixed key
        /// and casts the result, and the setter boxes the value back under the same key. Renaming a
        /// key string without renaming the stored field breaks both directions.
        /// </summary>
        public string Code
        {
            get { return (string)this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = (object)value; }
        }

        public string Name
        {
            get { return (string)this.FieldDictionary["Name"].Value; }
            set { this.FieldDictionary["Name"].Value = (object)value; }
        }

        /// <summary>
        /// Unboxing needs the stored object to be exactly a boxed int. A boxed long or short, or
        /// null, makes the getter throw even though the number would fit.
        /// </summary>
        public int DocEntry
        {
            get { return (int)this.FieldDictionary["DocEntry"].Value; }
            set { this.FieldDictionary["DocEntry"].Value = (object)value; }
        }

        /// <summary>
        /// Typed as a free string, so any value can be written. This property does no validation
        /// before the value reaches the dictionary.
        /// </summary>
        public string Canceled
        {
            get { return (string)this.FieldDictionary["Canceled"].Value; }
            set { this.FieldDictionary["Canceled"].Value = (object)value; }
        }

        /// <summary>
        /// DefaultValue only attaches metadata for code that reads attributes. It does not put an
        /// empty string into the dictionary, so the getter still returns whatever the entry holds,
        /// including null.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Transfered
        {
            get { return (string)this.FieldDictionary["Transfered"].Value; }
            set { this.FieldDictionary["Transfered"].Value = (object)value; }
        }

        public string Object
        {
            get { return (string)this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = (object)value; }
        }

        public int LogInst
        {
            get { return (int)this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = (object)value; }
        }

        /// <summary>
        /// Same unboxing rule as DocEntry: the setter always stores a boxed int, but a value loaded
        /// from elsewhere as another numeric type fails here.
        /// </summary>
        public int UserSign
        {
            get { return (int)this.FieldDictionary["UserSign"].Value; }
            set { this.FieldDictionary["UserSign"].Value = (object)value; }
        }

        public DateTime CreateDate
        {
            get { return (DateTime)this.FieldDictionary["CreateDate"].Value; }
            set { this.FieldDictionary["CreateDate"].Value = (object)value; }
        }

        /// <summary>
        /// Both the date and the time of creation are DateTime values. The TimeType attribute is
        /// what sets this property apart from CreateDate in metadata, so only the time portion may
        /// be meaningful to attribute-aware code.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get { return (DateTime)this.FieldDictionary["CreateTime"].Value; }
            set { this.FieldDictionary["CreateTime"].Value = (object)value; }
        }

        public DateTime UpdateDate
        {
            get { return (DateTime)this.FieldDictionary["UpdateDate"].Value; }
            set { this.FieldDictionary["UpdateDate"].Value = (object)value; }
        }

        /// <summary>
        /// Pairs with UpdateDate the same way CreateTime pairs with CreateDate, and both carry the
        /// TimeType mark.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime
        {
            get { return (DateTime)this.FieldDictionary["UpdateTime"].Value; }
            set { this.FieldDictionary["UpdateTime"].Value = (object)value; }
        }

        public string DataSource
        {
            get { return (string)this.FieldDictionary["DataSource"].Value; }
            set { this.FieldDictionary["DataSource"].Value = (object)value; }
        }

        public string U_RscCode
        {
            get { return (string)this.FieldDictionary["U_RscCode"].Value; }
            set { this.FieldDictionary["U_RscCode"].Value = (object)value; }
        }

        public string U_RscName
        {
            get { return (string)this.FieldDictionary["U_RscName"].Value; }
            set { this.FieldDictionary["U_RscName"].Value = (object)value; }
        }

        /// <summary>
        /// EnumType pairs the integer codes and the strings by position, so 1 goes with "M", 2 with
        /// "L", 3 with "T" and 4 with "S". Its third argument is 1. A boxed int with value 2
        /// unboxes to the ResourceType member whose underlying value is 2, because the CLR allows
        /// unboxing an int to an int-based enum.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "M", "L", "T", "S" }, 1)]
        public ResourceType U_RscType
        {
            get { return (ResourceType)this.FieldDictionary["U_RscType"].Value; }
            set { this.FieldDictionary["U_RscType"].Value = (object)value; }
        }

        public string U_RscGrpCode
        {
            get { return (string)this.FieldDictionary["U_RscGrpCode"].Value; }
            set { this.FieldDictionary["U_RscGrpCode"].Value = (object)value; }
        }

        /// <summary>
        /// The four time properties unbox to double, so the stored object must be a boxed double.
        /// For example, a boxed int 5 or a decimal 5.0 throws InvalidCastException instead of
        /// returning 5.0.
        /// </summary>
        public double U_QueueTime
        {
            get { return (double)this.FieldDictionary["U_QueueTime"].Value; }
            set { this.FieldDictionary["U_QueueTime"].Value = (object)value; }
        }

        public double U_SetupTime
        {
            get { return (double)this.FieldDictionary["U_SetupTime"].Value; }
            set { this.FieldDictionary["U_SetupTime"].Value = (object)value; }
        }

        public double U_RunTime
        {
            get { return (double)this.FieldDictionary["U_RunTime"].Value; }
            set { this.FieldDictionary["U_RunTime"].Value = (object)value; }
        }

        public double U_StockTime
        {
            get { return (double)this.FieldDictionary["U_StockTime"].Value; }
            set { this.FieldDictionary["U_StockTime"].Value = (object)value; }
        }

        /// <summary>
        /// Unlike U_RscType, this enum property has no EnumType attribute, so no code-to-string
        /// mapping is declared for it here.
        /// </summary>
        public RateType U_RunRate
        {
            get { return (RateType)this.FieldDictionary["U_RunRate"].Value; }
            set { this.FieldDictionary["U_RunRate"].Value = (object)value; }
        }

        /// <summary>
        /// U_Info1 to U_Info8 and U_LInfo1 to U_LInfo8 are sixteen independent string entries, each
        /// keyed by its own name. Writing one never touches another.
        /// </summary>
        public string U_Info1
        {
            get { return (string)this.FieldDictionary["U_Info1"].Value; }
            set { this.FieldDictionary["U_Info1"].Value = (object)value; }
        }

        public string U_Info2
        {
            get { return (string)this.FieldDictionary["U_Info2"].Value; }
            set { this.FieldDictionary["U_Info2"].Value = (object)value; }
        }

        public string U_Info3
        {
            get { return (string)this.FieldDictionary["U_Info3"].Value; }
            set { this.FieldDictionary["U_Info3"].Value = (object)value; }
        }

        public string U_Info4
        {
            get { return (string)this.FieldDictionary["U_Info4"].Value; }
            set { this.FieldDictionary["U_Info4"].Value = (object)value; }
        }

        public string U_Info5
        {
            get { return (string)this.FieldDictionary["U_Info5"].Value; }
            set { this.FieldDictionary["U_Info5"].Value = (object)value; }
        }

        public string U_Info6
        {
            get { return (string)this.FieldDictionary["U_Info6"].Value; }
            set { this.FieldDictionary["U_Info6"].Value = (object)value; }
        }

        public string U_Info7
        {
            get { return (string)this.FieldDictionary["U_Info7"].Value; }
            set { this.FieldDictionary["U_Info7"].Value = (object)value; }
        }

        public string U_Info8
        {
            get { return (string)this.FieldDictionary["U_Info8"].Value; }
            set { this.FieldDictionary["U_Info8"].Value = (object)value; }
        }

        public string U_LInfo1
        {
            get { return (string)this.FieldDictionary["U_LInfo1"].Value; }
            set { this.FieldDictionary["U_LInfo1"].Value = (object)value; }
        }

        public string U_LInfo2
        {
            get { return (string)this.FieldDictionary["U_LInfo2"].Value; }
            set { this.FieldDictionary["U_LInfo2"].Value = (object)value; }
        }

        public string U_LInfo3
        {
            get { return (string)this.FieldDictionary["U_LInfo3"].Value; }
            set { this.FieldDictionary["U_LInfo3"].Value = (object)value; }
        }

        public string U_LInfo4
        {
            get { return (string)this.FieldDictionary["U_LInfo4"].Value; }
            set { this.FieldDictionary["U_LInfo4"].Value = (object)value; }
        }

        public string U_LInfo5
        {
            get { return (string)this.FieldDictionary["U_LInfo5"].Value; }
            set { this.FieldDictionary["U_LInfo5"].Value = (object)value; }
        }

        public string U_LInfo6
        {
            get { return (string)this.FieldDictionary["U_LInfo6"].Value; }
            set { this.FieldDictionary["U_LInfo6"].Value = (object)value; }
        }

        public string U_LInfo7
        {
            get { return (string)this.FieldDictionary["U_LInfo7"].Value; }
            set { this.FieldDictionary["U_LInfo7"].Value = (object)value; }
        }

        public string U_LInfo8
        {
            get { return (string)this.FieldDictionary["U_LInfo8"].Value; }
            set { this.FieldDictionary["U_LInfo8"].Value = (object)value; }
        }

        public string U_Wrnng
        {
            get { return (string)this.FieldDictionary["U_Wrnng"].Value; }
            set { this.FieldDictionary["U_Wrnng"].Value = (object)value; }
        }

        /// <summary>
        /// The two warehouse properties are strings, and the two bin properties are ints. A bin
        /// property throws on read if its entry is null, while the warehouse strings just return
        /// null.
        /// </summary>
        public string U_WhsCode
        {
            get { return (string)this.FieldDictionary["U_WhsCode"].Value; }
            set { this.FieldDictionary["U_WhsCode"].Value = (object)value; }
        }

        public int U_BinAbs
        {
            get { return (int)this.FieldDictionary["U_BinAbs"].Value; }
            set { this.FieldDictionary["U_BinAbs"].Value = (object)value; }
        }

        public string U_RWhsCode
        {
            get { return (string)this.FieldDictionary["U_RWhsCode"].Value; }
            set { this.FieldDictionary["U_RWhsCode"].Value = (object)value; }
        }

        public int U_RBinAbs
        {
            get { return (int)this.FieldDictionary["U_RBinAbs"].Value; }
            set { this.FieldDictionary["U_RBinAbs"].Value = (object)value; }
        }

        /// <summary>
        /// Held outside FieldDictionary, so setting Code does not change it and its value is not
        /// part of the stored field values.
        /// </summary>
        private string _originalResourceCode;
    }
}

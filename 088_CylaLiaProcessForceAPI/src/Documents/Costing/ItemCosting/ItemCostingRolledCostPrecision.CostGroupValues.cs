/*
 * Exposes the fields of a rolled-cost precision row as properties that read and write entries of
 * the inherited FieldDictionary by key name. Cost amounts are held there as strings under U_ keys,
 * and decimal properties convert them: reads parse the text with GetDecimalProperty, and writes
 * pass the value and a backing field by reference to SetDecimalProperty, then store the string it
 * returns. The amounts form four groups, ATL, LL, CA and TC, each with Material, Resources, FixOH,
 * VarOH and Total. GetDS_ATLMaterial derives a rounded double from ATLMaterial, using the price
 * precision for the current Token.
 */
using CylaLia.ProcessForce.API.Core;
using System.ComponentModel;
using PostSharp.Patterns.Diagnostics;
using Math = System.Math;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCostingRolledCostPrecision : ChildBeans, IItemCostingRolledCostPrecision
    {
        /// <summary>
        /// DefaultValue is descriptive metadata and by itself assigns nothing, so each getter here
        /// returns whatever FieldDictionary currently holds under its key.
        /// </summary>
        [DefaultValue(0)]
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        [DefaultValue("")]
        public string U_Use { get => FieldDictionary["U_Use"].Value; set => FieldDictionary["U_Use"].Value = value; }

        [DefaultValue("")]
        public string U_RtgCode { get => FieldDictionary["U_RtgCode"].Value; set => FieldDictionary["U_RtgCode"].Value = value; }

        [DefaultValue("")]
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }

        /// <summary>
        /// The ATL amounts are stored as text, and the decimal ATL properties further down read and
        /// write these same entries, so setting either form changes the other.
        /// </summary>
        [DefaultValue("")]
        public string U_ATLMaterial { get => FieldDictionary["U_ATLMaterial"].Value; set => FieldDictionary["U_ATLMaterial"].Value = value; }

        [DefaultValue("")]
        public string U_ATLResources { get => FieldDictionary["U_ATLResources"].Value; set => FieldDictionary["U_ATLResources"].Value = value; }

        [DefaultValue("")]
        public string U_ATLFixOH { get => FieldDictionary["U_ATLFixOH"].Value; set => FieldDictionary["U_ATLFixOH"].Value = value; }

        [DefaultValue("")]
        public string U_ATLVarOH { get => FieldDictionary["U_ATLVarOH"].Value; set => FieldDictionary["U_ATLVarOH"].Value = value; }

        [DefaultValue("")]
        public string U_ATLTotal { get => FieldDictionary["U_ATLTotal"].Value; set => FieldDictionary["U_ATLTotal"].Value = value; }

        /// <summary>
        /// The LL amounts use the same string storage, with the same link to their decimal
        /// counterparts.
        /// </summary>
        [DefaultValue("")]
        public string U_LLMaterial { get => FieldDictionary["U_LLMaterial"].Value; set => FieldDictionary["U_LLMaterial"].Value = value; }

        [DefaultValue("")]
        public string U_LLResources { get => FieldDictionary["U_LLResources"].Value; set => FieldDictionary["U_LLResources"].Value = value; }

        [DefaultValue("")]
        public string U_LLFixOH { get => FieldDictionary["U_LLFixOH"].Value; set => FieldDictionary["U_LLFixOH"].Value = value; }

        [DefaultValue("")]
        public string U_LLVarOH { get => FieldDictionary["U_LLVarOH"].Value; set => FieldDictionary["U_LLVarOH"].Value = value; }

        [DefaultValue("")]
        public string U_LLTotal { get => FieldDictionary["U_LLTotal"].Value; set => FieldDictionary["U_LLTotal"].Value = value; }

        /// <summary>
        /// The CA amounts use the same string storage, with the same link to their decimal
        /// counterparts.
        /// </summary>
        [DefaultValue("")]
        public string U_CAMaterial { get => FieldDictionary["U_CAMaterial"].Value; set => FieldDictionary["U_CAMaterial"].Value = value; }

        [DefaultValue("")]
        public string U_CAResources { get => FieldDictionary["U_CAResources"].Value; set => FieldDictionary["U_CAResources"].Value = value; }

        [DefaultValue("")]
        public string U_CAFixOH { get => FieldDictionary["U_CAFixOH"].Value; set => FieldDictionary["U_CAFixOH"].Value = value; }

        [DefaultValue("")]
        public string U_CAVarOH { get => FieldDictionary["U_CAVarOH"].Value; set => FieldDictionary["U_CAVarOH"].Value = value; }

        [DefaultValue("")]
        public string U_CATotal { get => FieldDictionary["U_CATotal"].Value; set => FieldDictionary["U_CATotal"].Value = value; }

        /// <summary>
        /// The TC amounts use the same string storage, with the same link to their decimal
        /// counterparts.
        /// </summary>
        [DefaultValue("")]
        public string U_TCMaterial { get => FieldDictionary["U_TCMaterial"].Value; set => FieldDictionary["U_TCMaterial"].Value = value; }

        [DefaultValue("")]
        public string U_TCResources { get => FieldDictionary["U_TCResources"].Value; set => FieldDictionary["U_TCResources"].Value = value; }

        [DefaultValue("")]
        public string U_TCFixOH { get => FieldDictionary["U_TCFixOH"].Value; set => FieldDictionary["U_TCFixOH"].Value = value; }

        [DefaultValue("")]
        public string U_TCVarOH { get => FieldDictionary["U_TCVarOH"].Value; set => FieldDictionary["U_TCVarOH"].Value = value; }

        [DefaultValue("")]
        public string U_TCTotal { get => FieldDictionary["U_TCTotal"].Value; set => FieldDictionary["U_TCTotal"].Value = value; }

        /// <summary>
        /// The getter re-parses U_ATLMaterial on every read instead of returning the backing field,
        /// so text written straight to U_ATLMaterial shows up here. The setter hands the backing
        /// field to SetDecimalProperty by reference and stores the returned string as the new
        /// U_ATLMaterial text.
        /// </summary>
        public decimal ATLMaterial { get => GetDecimalProperty(U_ATLMaterial); set => U_ATLMaterial = SetDecimalProperty(ref _ATLMaterial, value); }
        public decimal ATLResources { get => GetDecimalProperty(U_ATLResources); set => U_ATLResources = SetDecimalProperty(ref _ATLResources, value); }
        public decimal ATLFixOH { get => GetDecimalProperty(U_ATLFixOH); set => U_ATLFixOH = SetDecimalProperty(ref _ATLFixOH, value); }
        public decimal ATLVarOH { get => GetDecimalProperty(U_ATLVarOH); set => U_ATLVarOH = SetDecimalProperty(ref _ATLVarOH, value); }
        /// <summary>
        /// ATLTotal is stored like the other amounts, and nothing here sums Material, Resources,
        /// FixOH and VarOH into it, so it holds whatever was last written.
        /// </summary>
        public decimal ATLTotal { get => GetDecimalProperty(U_ATLTotal); set => U_ATLTotal = SetDecimalProperty(ref _ATLTotal, value); }

        /// <summary>
        /// The LL, CA and TC decimal properties repeat the ATL pattern, each wrapping the U_ string
        /// with the same suffix.
        /// </summary>
        public decimal LLMaterial { get => GetDecimalProperty(U_LLMaterial); set => U_LLMaterial = SetDecimalProperty(ref _LLMaterial, value); }
        public decimal LLResources { get => GetDecimalProperty(U_LLResources); set => U_LLResources = SetDecimalProperty(ref _LLResources, value); }
        public decimal LLFixOH { get => GetDecimalProperty(U_LLFixOH); set => U_LLFixOH = SetDecimalProperty(ref _LLFixOH, value); }
        public decimal LLVarOH { get => GetDecimalProperty(U_LLVarOH); set => U_LLVarOH = SetDecimalProperty(ref _LLVarOH, value); }
        public decimal LLTotal { get => GetDecimalProperty(U_LLTotal); set => U_LLTotal = SetDecimalProperty(ref _LLTotal, value); }

        public decimal CAMaterial { get => GetDecimalProperty(U_CAMaterial); set => U_CAMaterial = SetDecimalProperty(ref _CAMaterial, value); }
        public decimal CAResources { get => GetDecimalProperty(U_CAResources); set => U_CAResources = SetDecimalProperty(ref _CAResources, value); }
        public decimal CAFixOH { get => GetDecimalProperty(U_CAFixOH); set => U_CAFixOH = SetDecimalProperty(ref _CAFixOH, value); }
        public decimal CAVarOH { get => GetDecimalProperty(U_CAVarOH); set => U_CAVarOH = SetDecimalProperty(ref _CAVarOH, value); }
        public decimal CATotal { get => GetDecimalProperty(U_CATotal); set => U_CATotal = SetDecimalProperty(ref _CATotal, value); }

        public decimal TCMaterial { get => GetDecimalProperty(U_TCMaterial); set => U_TCMaterial = SetDecimalProperty(ref _TCMaterial, value); }
        public decimal TCResources { get => GetDecimalProperty(U_TCResources); set => U_TCResources = SetDecimalProperty(ref _TCResources, value); }
        public decimal TCFixOH { get => GetDecimalProperty(U_TCFixOH); set => U_TCFixOH = SetDecimalProperty(ref _TCFixOH, value); }
        public decimal TCVarOH { get => GetDecimalProperty(U_TCVarOH); set => U_TCVarOH = SetDecimalProperty(ref _TCVarOH, value); }
        public decimal TCTotal { get => GetDecimalProperty(U_TCTotal); set => U_TCTotal = SetDecimalProperty(ref _TCTotal, value); }

        /// <summary>
        /// Unlike the U_ amounts, this entry holds a double directly rather than text, and
        /// GetDS_ATLMaterial computes its result without reading it.
        /// </summary>
        [DefaultValue(0.0)]
        public double DS_ATLMaterial
        {
            get => FieldDictionary["DS_ATLMaterial"].Value; set
            => FieldDictionary["DS_ATLMaterial"].Value = value;
        }

        /// <summary>
        /// The PostSharp Log attribute has calls to this method logged.
        /// </summary>
        [Log]
        public double GetDS_ATLMaterial()
        {
            // Converts ATLMaterial to double and rounds it to the precision CostingTools returns
            // for Token. For example, 12.34567 at precision 2 gives 12.35. Math.Round on doubles
            // rounds midpoints to even, and a precision outside 0 to 15 throws
            // ArgumentOutOfRangeException.
            return Math.Round(decimal.ToDouble(ATLMaterial), CostingTools.GetPricePrecision(Token, false));
        }
    }
}

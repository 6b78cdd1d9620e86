using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCostingRolledCostPrecision : CylaLia.ProcessForce.API.Core.ChildBeans, IItemCostingRolledCostPrecision, CylaLia.ProcessForce.API.Core.IUDOChildBean, System.Collections.Generic.IEnumerable<IItemCostingRolledCostPrecision>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Resources calculated with decimal settings.
        /// </summary>
        /// <remarks>
        /// Field name: DS_ATLResources; Type: db_Float; Size: 100; Subtype: st_Rate;
        /// </remarks>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_ATLResources
        {
            
            get
            {
                // The cast unboxes, so the stored value must be a boxed double; null or any other
                // boxed type throws.
                return (double)(FieldDictionary["DS_ATLResources"].Value);
            }
            set
            {
                // Stores a boxed double, which is the type the getter's cast expects.
                FieldDictionary["DS_ATLResources"].Value = value;
            }
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public double GetDS_ATLResources()
        {
            // Returns the raw ATLResources rounded to the price precision for Token, without
            // storing it in DS_ATLResources. Assign the result to keep the two in step. The
            // decimal is converted to double first, and Math.Round rounds a midpoint to even: at
            // precision 2, 0.125 gives 0.12. A precision outside 0 to 15 makes Math.Round throw.
            return Math.Round(decimal.ToDouble(ATLResources), CostingTools.GetPricePrecision(Token));
        }
        /// <summary>
        /// Fixed OH calculated with decimal settings.
        /// </summary>
        /// <remarks>
        /// Field name: DS_ATLFixOH; Type: db_Float; Size: 100; Subtype: st_Rate;
        /// </remarks>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_ATLFixOH
        {
            
            get
            {
                return (double)(FieldDictionary["DS_ATLFixOH"].Value);
            }
            set
            {
                FieldDictionary["DS_ATLFixOH"].Value = value;
            }
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public double GetDS_ATLFixOH()
        {
            // Uses the same rounding as GetDS_ATLResources, applied to ATLFixOH.
            return Math.Round(decimal.ToDouble(ATLFixOH), CostingTools.GetPricePrecision(Token));
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public double GetDS_ATLVarOHs()
        {
            // Returns the same result as GetDS_ATLVarOH.
            return Math.Round(decimal.ToDouble(ATLVarOH), CostingTools.GetPricePrecision(Token));
        }
        /// <summary>
        /// Var. OH calculated with decimal settings.
        /// </summary>
        /// <remarks>
        /// Field name: DS_ATLVarOH; Type: db_Float; Size: 100; Subtype: st_Rate;
        /// </remarks>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_ATLVarOH
        {
            
            get
            {
                return (double)(FieldDictionary["DS_ATLVarOH"].Value);
            }
            set
            {
                FieldDictionary["DS_ATLVarOH"].Value = value;
            }
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public double GetDS_ATLVarOH()
        {
            // Uses the same rounding as GetDS_ATLResources, applied to ATLVarOH.
            return Math.Round(decimal.ToDouble(ATLVarOH), CostingTools.GetPricePrecision(Token));
        }
        /// <summary>
        /// Total calculated with decimal settings.
        /// </summary>
        /// <remarks>
        /// Field name: DS_ATLTotal; Type: db_Float; Size: 100; Subtype: st_Rate;
        /// </remarks>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_ATLTotal
        {
            
            get
            {
                return (double)(FieldDictionary["DS_ATLTotal"].Value);
            }
            set
            {
                FieldDictionary["DS_ATLTotal"].Value = value;
            }
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public double GetDS_ATLTotal()
        {
            // Rounds ATLTotal by itself, so it can differ from the sum of the rounded parts.
            return Math.Round(decimal.ToDouble(ATLTotal), CostingTools.GetPricePrecision(Token));
        }
        /// <summary>
        /// Material calculated with decimal settings.
        /// </summary>
        /// <remarks>
        /// Field name: DS_LLMaterial; Type: db_Float; Size: 100; Subtype: st_Price;
        /// </remarks>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_LLMaterial
        {
            
            get
            {
                return (double)(FieldDictionary["DS_LLMaterial"].Value);
            }
            set
            {
                FieldDictionary["DS_LLMaterial"].Value = value;
            }
        }
    }
}

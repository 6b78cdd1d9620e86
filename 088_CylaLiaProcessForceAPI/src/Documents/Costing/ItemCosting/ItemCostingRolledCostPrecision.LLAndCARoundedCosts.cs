/*
 * Exposes stored and rounded cost figures for an item costing precision record. Each DS_ property
 * reads and writes a field held in the shared FieldDictionary under its own name. Each GetDS_
 * method takes a decimal cost member, converts it to double and rounds it to the price precision
 * that CostingTools returns for the current Token. The Get methods never read or write the DS_
 * properties, so storing a rounded result is left to the caller.
 */
using CylaLia.ProcessForce.API.Documents.Costing;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{

    internal partial class ItemCostingRolledCostPrecision : CylaLia.ProcessForce.API.Core.ChildBeans, IItemCostingRolledCostPrecision
    {

        [Log("extreeme")]
        public double GetDS_LLVarOH()
        {
            // Math.Round with a digit count rounds half to even; for example, 12.3456 at precision
            // 2 gives 12.35. The precision is looked up again on each call rather than cached.
            return System.Math.Round(decimal.ToDouble(LLVarOH), CostingTools.GetPricePrecision(Token));
        }

        /// <summary>
        /// DefaultValue only marks zero as the default for designers and serializers. It does not
        /// initialise the property, whose value always comes from FieldDictionary.
        /// </summary>
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_LLTotal
        {
            // The key comes from nameof, so renaming the property also changes the dictionary key
            // it reads and writes.
            get { return this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_LLTotal)].Value; }
            set { this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_LLTotal)].Value = value; }

        }

        [Log("extreeme")]
        public double GetDS_LLTotal()
        {
            return System.Math.Round(decimal.ToDouble(LLTotal), CostingTools.GetPricePrecision(Token));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_CAMaterial
        {
            get { return this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAMaterial)].Value; }
            set { this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAMaterial)].Value = value; }

        }

        [Log("extreeme")]
        public double GetDS_CAMaterial()
        {
            return System.Math.Round(decimal.ToDouble(CAMaterial), CostingTools.GetPricePrecision(Token));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_CAResources
        {
            get { return this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAResources)].Value; }
            set { this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAResources)].Value = value; }

        }

        [Log("extreeme")]
        public double GetDS_CAResources()
        {
            return System.Math.Round(decimal.ToDouble(CAResources), CostingTools.GetPricePrecision(Token));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_CAFixOH
        {
            get { return this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAFixOH)].Value; }
            set { this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAFixOH)].Value = value; }

        }

        [Log("extreeme")]
        public double GetDS_CAFixOH()
        {
            return System.Math.Round(decimal.ToDouble(CAFixOH), CostingTools.GetPricePrecision(Token));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_CAVarOH
        {
            get { return this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAVarOH)].Value; }
            set { this.FieldDictionary[nameof(ItemCostingRolledCostPrecision.DS_CAVarOH)].Value = value; }

        }
    }
}

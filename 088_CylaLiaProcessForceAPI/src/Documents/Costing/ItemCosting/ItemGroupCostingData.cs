/*
 * Holds fixed and variable overhead amounts and percentages, optionally tagged with an item group
 * code. Its constructors default any value not given to zero and the group code to an empty
 * string.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal class ItemGroupCostingData
    {
        public string GroupCode { get; set; }

        public double FixedOh { get; set; }
        public double FixedOhPercentage { get; set; }
        public double VariableOh { get; set; }
        public double VariableOhPercentage { get; set; }

        public ItemGroupCostingData()
        {
            // GroupCode starts empty rather than null, so callers can read it without a null
            // check.
            GroupCode = "";
            FixedOh = 0;
            FixedOhPercentage = 0;
            VariableOh = 0;
            VariableOhPercentage = 0;
        }


        /// <summary>
        /// Sets the same values as the five-argument constructor, but leaves GroupCode empty.
        /// </summary>
        public ItemGroupCostingData(double fixOh, double fixOhPrct, double varOh, double varOhPrct)
        {
            GroupCode = "";
            FixedOh = fixOh;
            FixedOhPercentage = fixOhPrct;
            VariableOh = varOh;
            VariableOhPercentage = varOhPrct;
        }

        public ItemGroupCostingData(string groupCode, double fixOh, double fixOhPrct, double varOh, double varOhPrct)
        {
            GroupCode = groupCode;
            FixedOh = fixOh;
            FixedOhPercentage = fixOhPrct;
            VariableOh = varOh;
            VariableOhPercentage = varOhPrct;
        }

    }
}

/*
 * Numbered dimension slots: five costing codes, the project, and five COGS costing codes. Each
 * slot has display text in its Description attribute. Values run from 1 to 11 with no gaps; for
 * example, 7 is COGSCostingCode1 and 11 is COGSCostingCode5.
 */
namespace CylaLia.WMS.API.Dimensions
{
    using System.ComponentModel;

    public enum DimensionsTypeEnum
    {
        [Description("Costing Code 1")]
        CostingCode1 = 1,
        [Description("Costing Code 2")]
        CostingCode2 = 2,
        [Description("Costing Code 3")]
        CostingCode3 = 3,
        [Description("Costing Code 4")]
        CostingCode4 = 4,
        [Description("Costing Code 5")]
        CostingCode5 = 5,
        /// <summary>
        /// The display text is Project Line, although the member is named Project.
        /// </summary>
        [Description("Project Line")]
        Project = 6,
        [Description("COGS Costing Code 1")]
        COGSCostingCode1 = 7,
        [Description("COGS Costing Code 2")]
        COGSCostingCode2 = 8,
        [Description("COGS Costing Code 3")]
        COGSCostingCode3 = 9,
        [Description("COGS Costing Code 4")]
        COGSCostingCode4 = 10,
        [Description("COGS Costing Code 5")]
        COGSCostingCode5 = 11,
    }
}

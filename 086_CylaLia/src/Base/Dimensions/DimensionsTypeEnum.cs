/*
 * Lists six dimension kinds, numbered 1 to 6, each carrying a display label through
 * DescriptionAttribute.
 */
using System.ComponentModel;
namespace CylaLia.Base.Dimensions
{
    public enum DimensionsTypeEnum
    {
        [Description("Costing Code 1")] CostingCode1 = 1,
        [Description("Costing Code 2")] CostingCode2 = 2,
        [Description("Costing Code 3")] CostingCode3 = 3,
        [Description("Costing Code 4")] CostingCode4 = 4,
        [Description("Costing Code 5")] CostingCode5 = 5,
        /// <summary>
        /// The label here differs from the member name.
        /// </summary>
        [Description("Project Line")] Project = 6
    }
}

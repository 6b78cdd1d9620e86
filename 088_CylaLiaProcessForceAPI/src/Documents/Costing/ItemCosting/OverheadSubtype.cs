/*
 * Seven overhead subtypes. EnumType lists the values 1 to 7 in member order beside seven codes, so
 * the nth code sits next to the nth value.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "U", "F", "FO", "V", "VO", "FP", "VP" }, 1)]
    public enum OverheadSubtype
    {
        Unknown = 1,
        Fixed = 2,
        FixedOther = 3,
        Variable = 4,
        VariableOther = 5,
        FixedPercentage = 6,
        VariablePercentage = 7
    }
}

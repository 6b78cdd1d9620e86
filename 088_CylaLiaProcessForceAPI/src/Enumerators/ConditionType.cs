/*
 * Comparison operators. EnumType pairs the values 1 to 7 with two-letter codes by position; for
 * example, GratherThanOrEqual, 4, goes with GE.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" }, 1)]
    public enum ConditionType
    {
        Equal               = 1,
        NotEqual            = 2,
        GratherThan         = 3,
        GratherThanOrEqual  = 4,
        LessThan            = 5,
        LessThanOrEqual     = 6,
        Between             = 7
    }
}

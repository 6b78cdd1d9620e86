/*
 * Seven overhead subtypes with the same values and EnumType codes as the ItemCosting enum, but a
 * separate type. AppEngineType gives this one its own name, which the ItemCosting enum does not
 * declare.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "U", "F", "FO", "V", "VO", "FP", "VP" }, 1)]
    [AppEngineType(TypeName = "OverheadSubtypeResourceCosting")]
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

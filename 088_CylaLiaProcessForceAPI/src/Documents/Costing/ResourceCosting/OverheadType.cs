/*
 * Three overhead types matching the ItemCosting enum in values and codes, registered under their
 * own AppEngineType name.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "U", "F", "V" }, 1)]
    [AppEngineType(TypeName = "OverheadTypeResourceCosting")]
    public enum OverheadType
    {
        // Converting from the ItemCosting enum needs an explicit cast, which keeps the number;
        // since both share values 1 to 3, Fixed maps to Fixed.
        Unknown = 1,
        Fixed = 2,
        Variable = 3,
    }
}

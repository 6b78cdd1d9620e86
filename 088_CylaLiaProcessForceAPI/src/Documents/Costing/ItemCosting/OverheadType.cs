/*
 * Three overhead types numbered 1 to 3, each listed in EnumType beside a code. AppEngineType names
 * this one OverheadTypeItemCosting, apart from the ResourceCosting enum of the same name.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "U", "F", "V" }, 1)]
    [AppEngineType(TypeName = "OverheadTypeItemCosting")]
    public enum OverheadType
    {
        Unknown = 1,
        Fixed = 2,
        Variable = 3,
    }
}

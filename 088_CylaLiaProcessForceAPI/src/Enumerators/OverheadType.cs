/*
 * Fixed or variable overhead, also registered with AppEngine as OverheadType; values start at 2.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 2, 3 }, new[] { "F", "V" }, 2)]
    [AppEngineType(TypeName = "OverheadType")]
    public enum OverheadType
    {
        Fixed = 2,
        Variable = 3,
    }
}

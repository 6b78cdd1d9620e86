using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// 1 is stored as "I" and 2 as "E".
    /// </summary>
    [EnumType(new int[] { 1, 2 }, new[] { "I", "E" }, 1)]
    public enum ProductionType
    {
        Internal = 1,
        External = 2,
    }
}

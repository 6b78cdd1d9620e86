using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Same codes as Directiontype.
    /// </summary>
    [EnumType(new[] { 1, 2 }, new[] { "I", "O" }, 1)]
    public enum ItemDirection
    {
        In  = 1,
        Out = 2
    }
}

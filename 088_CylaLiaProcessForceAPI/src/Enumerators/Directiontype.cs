using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Same codes as ItemDirection: I, O.
    /// </summary>
    [EnumType(new[] { 1, 2 }, new[] { "I", "O" }, 1)]
    public enum Directiontype
    {
        IN  = 1,
        OUT = 2
    }
}

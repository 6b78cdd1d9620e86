using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Values start at 0 here, and the trailing 0 is cCustomer.
    /// </summary>
    [EnumType(new[] { 0, 1, 2 }, new[] { "C", "S", "L" }, 0)]
    public enum CardType
    {
        cCustomer = 0,

        /// <summary> Supplier </summary>
        cSupplier = 1,

        /// <summary> Lead </summary>
        cLid = 2
    }
}

/*
 * Combinable search filter flags; All is zero, so it sets no flag bit.
 */
namespace CylaLia.Base.Enums.Serialization
{
    using System;

    [Flags]
    public enum SearchOption
    {
        All = 0,
        SU = 1, 
        WithOutSU = 2, 
        OnHand = 4,
        Return = 8
    }
}

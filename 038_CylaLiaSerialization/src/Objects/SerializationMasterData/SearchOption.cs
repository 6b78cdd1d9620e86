/*
 * Combinable search flags in which each nonzero value is its own bit. For example, SU | OnHand
 * gives 5, and All is zero.
 */
namespace CylaLia.Serialization.Objects.SerializationMasterData
{
    using System;
    [FlagsAttribute]
    public enum SearchOption
    {
        All=0,
        SU=1,
        WithOutSU=2,
        OnHand = 4,
        Return=8,
        OnlyDelivered=16
    }
}

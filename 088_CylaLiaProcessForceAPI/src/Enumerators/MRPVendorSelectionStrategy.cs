/*
 * The single vendor selection strategy, DefaultVendor, is paired with the code DV.
 */
using CylaLia.Core.DI.Attributes;


namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new [] { 1 }, new[] { "DV" },1)]
    public enum MRPVendorSelectionStrategy
    {

        DefaultVendor=1,

    }
}

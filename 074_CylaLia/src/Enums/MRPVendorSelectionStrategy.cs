/*
 * Vendor selection strategies; DefaultVendor at 1 is the only member.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MRPVendorSelectionStrategy
    {
        DefaultVendor = 1
    }
}

/*
 * Partner group kind: customer group 0, vendor group 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBusinessPartnerGroupTypes
    {
        bbpgt_CustomerGroup = 0,
        bbpgt_VendorGroup = 1,
    }
}

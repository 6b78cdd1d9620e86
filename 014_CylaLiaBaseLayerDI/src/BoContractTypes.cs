/*
 * Contract scope: customer 0, item group 1, serial number 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoContractTypes
    {
        ct_Customer = 0,
        ct_ItemGroup = 1,
        ct_SerialNumber = 2,
    }
}

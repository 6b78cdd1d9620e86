/*
 * Names the three data object kinds passed to GetDataInterface on the partner setup service.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PartnersSetupsServiceDataInterfaces
    {
        pssPartnersSetup = 0,
        pssPartnersSetupsParams = 1,
        pssPartnersSetupParams = 2
    }
}

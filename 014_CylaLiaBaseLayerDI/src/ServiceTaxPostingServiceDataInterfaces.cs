namespace CylaLia.BaseLayer.DI
{
    //Defines servie data interface types.
    public enum ServiceTaxPostingServiceDataInterfaces
    {
        //A ServiceTaxPostingParamsCollection data interface.
        stpsServiceTaxPostingParamsCollection,
        //A ServiceTaxPostingParams data interface.
        stpsServiceTaxPostingParams,
    }
}

namespace CylaLia.BaseLayer.DI
{
    //Defines service data interface types.
    public enum ServiceCallStatusServiceDataInterfaces
    {
        //Service call status data interface.
        scssServiceCallStatus,
        //Service call status parameters collection data interface.
        scssServiceCallStatusParamsCollection,
        //Service call status parameters data interface.
        scssServiceCallStatusParams,
    }
}

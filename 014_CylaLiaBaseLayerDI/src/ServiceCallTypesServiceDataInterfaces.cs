namespace CylaLia.BaseLayer.DI
{
    //Defines service data interface types.
    public enum ServiceCallTypesServiceDataInterfaces
    {
        //Service call type data interface.
        sctsServiceCallType,
        //Service call type parameters collection data interface.
        sctsServiceCallTypeParamsCollection,
        //Service call type parameters data interface.
        sctsServiceCallTypeParams,
    }
}

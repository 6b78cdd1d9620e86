namespace CylaLia.BaseLayer.DI
{
    //Defines serivce data interface types.
    public enum ServiceCallSolutionStatusServiceDataInterfaces
    {
        //ServiceCallSolutionStatus data interface.
        scsssServiceCallSolutionStatus,
        //ServiceCallSolutionStatusParamsCollection data interface.
        scsssServiceCallSolutionStatusParamsCollection,
        //ServiceCallSolutionStatusParams data interface.
        scsssServiceCallSolutionStatusParams,
    }
}

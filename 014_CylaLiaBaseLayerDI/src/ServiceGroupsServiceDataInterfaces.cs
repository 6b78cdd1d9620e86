namespace CylaLia.BaseLayer.DI
{
    //Defines service data interfaces types.
    public enum ServiceGroupsServiceDataInterfaces
    {
        //A ServiceGroup object.
        sgsServiceGroup,
        //A ServiceGroupsParams object.
        sgsServiceGroupsParams,
        //A ServiceGroupParams object.
        sgsServiceGroupParams,
    }
}

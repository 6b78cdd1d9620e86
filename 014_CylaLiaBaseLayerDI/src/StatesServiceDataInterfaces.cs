namespace CylaLia.BaseLayer.DI
{
    //Defines service data interface types.
    public enum StatesServiceDataInterfaces
    {
        //A State object.
        ssState,
        //A StatesParams object.
        ssStatesParams,
        //A StateParams object.
        ssStateParams,
    }
}

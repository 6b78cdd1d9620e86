namespace CylaLia.BaseLayer.DI
{
    //Defines case types for service BP type property.
    public enum ServiceTypeEnum
    {
        //Sales case
        srvcSales = 1,	
        //Purchasing case
        srvcPurchasing,
        //Sales and purchasing case
        DATA_BOTH,
    }
}

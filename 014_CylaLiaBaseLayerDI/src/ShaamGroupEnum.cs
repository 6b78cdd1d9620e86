namespace CylaLia.BaseLayer.DI
{
    //Define ShaaM categories
    public enum ShaamGroupEnum
    {
        //Define ShaaM service and assets category 
        sgServicesAndAsset,
        //Define ShaaM Agricultural products category
        sgAgriculturalProducts,
        //Define ShaaM Insurance commissions category
        sgInsuranceCommissions,
        //Define ShaaM WH tax instructions category
        sgWHTaxInstructions,
        //Define ShaaM interest, exchange rate differences  category
        sgInterestExchangeRateDiffs,
    }
}

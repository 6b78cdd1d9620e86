namespace CylaLia.BaseLayer.DI
{
    //Defines special depreciation maximum flags.
    public enum SpecialDepreciationMaximumFlagEnum
    {
        //Percentage.
        spmfPercentage, 
        //Amount.
        spmfAmount,
    }
}

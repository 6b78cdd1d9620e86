namespace CylaLia.BaseLayer.DI
{
    //Deines the special depreciation calculation method enumerator.
    public enum SpecialDepreciationCalculationMethodEnum
    {
        //Additional.
        spcmAdditional,
        //Alternative.
        spcmAlternative,
    }
}

namespace CylaLia.BaseLayer.DI
{
    //Defines source currency types.
    public enum SourceCurrencyEnum
    {
        //Primary currency.
        sc_PrimaryCurrency,
        //Addition currency1.
        sc_AdditionalCurrency1,
        //Addition currency2.
        sc_AdditionalCurrency2,
    }
}

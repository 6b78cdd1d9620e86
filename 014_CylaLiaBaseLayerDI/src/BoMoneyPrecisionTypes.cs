/*
 * Seven precision categories 0 to 6: sum, price, rate, quantity, percent, measure, tax.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoMoneyPrecisionTypes
    {
        mpt_Sum = 0,
        mpt_Price = 1,
        mpt_Rate = 2,
        mpt_Quantity = 3,
        mpt_Percent = 4,
        mpt_Measure = 5,
        mpt_Tax = 6,
    }
}

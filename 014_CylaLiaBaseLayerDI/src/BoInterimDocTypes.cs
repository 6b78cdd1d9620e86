/*
 * Interim document kind: none 0, exchange rate 1, cash discount 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoInterimDocTypes
    {
        boidt_None = 0,
        boidt_ExchangeRate = 1,
        boidt_CashDiscount = 2,
    }
}

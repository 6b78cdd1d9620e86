/*
 * Business area: sales 0, purchase 1, both 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBusinessAreaEnum
    {
        baSales = 0,
        baPurchase = 1,
        baSalesAndPurchase = 2,
    }
}

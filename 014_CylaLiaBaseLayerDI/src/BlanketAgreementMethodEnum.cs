/*
 * Item method is 0 and monetary method is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BlanketAgreementMethodEnum
    {
        amItem = 0,
        amMonetary
    }
}

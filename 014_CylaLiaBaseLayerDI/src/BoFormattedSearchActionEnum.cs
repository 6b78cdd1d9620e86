/*
 * Formatted search action: none 0, valid values 1, query 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoFormattedSearchActionEnum
    {
        bofsaNone = 0,
        bofsaValidValues = 1,
        bofsaQuery = 2,
    }
}

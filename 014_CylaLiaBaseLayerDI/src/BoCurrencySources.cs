/*
 * Currency source: local 0, system 1, business partner 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCurrencySources
    {
        bocs_LocalCurrency = 0,
        bocs_SystemCurrency = 1,
        bocs_BPCurrency = 2,
    }
}

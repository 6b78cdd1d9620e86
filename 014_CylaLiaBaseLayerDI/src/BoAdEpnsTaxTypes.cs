/*
 * Three tax type codes: normal tax 0, no tax 1, use tax 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAdEpnsTaxTypes
    {
        aext_NormalTax = 0,
        aext_NoTax = 1,
        aext_UseTax = 2,
    }
}

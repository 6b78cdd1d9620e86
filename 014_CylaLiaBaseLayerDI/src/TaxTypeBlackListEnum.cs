/*
 * Tax type categories valued implicitly 0 to 4, with ttblExcluded as the default 0.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxTypeBlackListEnum
    {
        ttblExcluded,
        ttblTaxable,
        ttblExempt,
        ttblNotTaxable,
        ttblNonSubject
    }
}

/*
 * Baseline date options: posting 0, system 1, tax 2, closing 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBaselineDate
    {
        bld_PostingDate = 0,
        bld_SystemDate = 1,
        bld_TaxDate = 2,
        bld_ClosingDate = 3,
    }
}

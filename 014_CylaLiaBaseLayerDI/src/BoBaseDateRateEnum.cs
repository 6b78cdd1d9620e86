/*
 * Rate base date choice: posting date 0 or tax date 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBaseDateRateEnum
    {
        bdr_PostingDate = 0,
        bdr_TaxDate = 1,
    }
}

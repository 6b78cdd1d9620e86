/*
 * Picks which date drives tax rate lookup: posting date (0) or document date (1).
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxRateDeterminationEnum
    {
        trd_PostingDate,
        trd_DocumentDate
    }
}

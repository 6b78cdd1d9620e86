/*
 * Closing date base: posting date 0 or base system date 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoClosingDateProcedureBaseDateEnum
    {
        bocpdbld_PostingDate = 0,
        bocpdbld_BaseSystemDate = 1,
    }
}

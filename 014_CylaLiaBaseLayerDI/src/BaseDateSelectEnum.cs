/*
 * Declares two date-base choices, numbered 0 and 1 by default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BaseDateSelectEnum
    {
        bdsFromDueDate,
        bdsFromLastDunningRun
    }
}

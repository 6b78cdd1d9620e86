/*
 * Grouping choices: PerInvoice (0), PerDunningLevel (1) and PerBP (2).
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GroupingMethodEnum
    {
        gmPerInvoice,
        gmPerDunningLevel,
        gmPerBP
    }
}

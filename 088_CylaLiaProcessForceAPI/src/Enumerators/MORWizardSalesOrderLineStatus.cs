/*
 * Defines open and closed line states, and the attribute pairs each one with a one-letter code.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2 },
              new string[] { "O", "C" }, 
                           1)]

    public enum MORWizardSalesOrderLineStatus
    {
        Open = 1,
        Closed = 2
    }
}

/*
 * Wizard order status. EnumType pairs the values 1 to 5 with G, S, R, F and C in member order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "G", "S", "R", "F", "C" }, 1)]
    public enum MORWizardOrderStatus
    {
        Generated = 1, Scheduled = 2, Running = 3, Failure = 4, Created = 5
    }
}

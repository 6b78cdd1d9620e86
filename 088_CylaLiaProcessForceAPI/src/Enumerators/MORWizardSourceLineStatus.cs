/*
 * Source line status. EnumType pairs Open with O and Closed with C.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2 }, new[] { "O", "C" }, 1)]
    public enum MORWizardSourceLineStatus
    {
        Open = 1, Closed = 2
    }
}

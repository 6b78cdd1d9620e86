/*
 * Wizard status. EnumType pairs the values 1 to 7 with one-letter codes by position, so
 * Generating, value 3, goes with X.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new [] {"N", "G", "X", "R", "C", "F", "P" }, 1)]
    public enum MORWizardStatus
    {
        NotRunned = 1, Generated = 2, Generating = 3, Running = 4, Completed = 5, GenerationFailure = 6, PartiallyCompleted = 7
    }
}

/*
 * Seven wizard run states coded 1 to 7, with GenerationFailure at 6 and PartiallyCompleted at 7.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MORWizardStatus
    {
        NotRunned = 1,
        Generated = 2,
        Generating = 3,
        Running = 4,
        Completed = 5,
        GenerationFailure = 6,
        PartiallyCompleted = 7
    }
}

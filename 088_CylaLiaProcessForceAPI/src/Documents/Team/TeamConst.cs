/*
 * Declares one compile-time string constant, Members, visible only within this assembly.
 */
namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal class TeamConst
    {
        public const string Members = "teamMemMtx";
    }
}

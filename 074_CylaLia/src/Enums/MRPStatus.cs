/*
 * MRP run states where no member has value 2, so Running is 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MRPStatus
    {
        NotRunned = 1,
        Running = 3,
        Completed = 4,
        Failure = 5,
        RecommendationsFailure = 6
    }
}

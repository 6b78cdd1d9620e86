/*
 * Six bases for expiry date evaluation, coded 1 to 6, with Query last.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ExpiryDateEvaluation
    {
        StartDate = 1,

        RequiredDate = 2,

        EndDate = 3,

        CreateDate = 4,

        CurrentDate = 5,

        Query = 6
    }
}

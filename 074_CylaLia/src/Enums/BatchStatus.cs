/*
 * Batch status codes 1 to 3, stored nullable as U_Status on batch details.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BatchStatus
    {
        Released = 1,

        NotAccesible = 2,

        Locked = 3
    }
}

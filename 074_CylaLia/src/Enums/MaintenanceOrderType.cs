/*
 * Six maintenance request kinds coded 1 to 6, from MaintenanceRequest to PmRequest.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MaintenanceOrderType
    {
        MaintenanceRequest = 1,

        SetupRequest = 2,

        ChangeOverRequest = 3,

        ManualRequest = 4,

        Breakdown = 5,

        PmRequest = 6
    }
}

/*
 * Five source kinds for a created record, coded 1 to 5, with Other at 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CreatedFromType
    {
        Other = 1,
        MaintenableItemEffectiveMeter = 2,
        MaintenableItemPhysicalMeterSetupCorrection = 3,
        MaintenableItemPhysicalMeterConnection = 4,
        MaintenanceOrderCheckPoint = 5
    }
}

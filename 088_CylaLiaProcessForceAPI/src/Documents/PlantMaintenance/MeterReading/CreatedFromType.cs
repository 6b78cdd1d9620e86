/*
 * Maps reading origins to stored codes by position in the two attribute arrays.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    /// <summary>
    /// The arrays pair by index, so MaintenanceOrderCheckPoint, value 5, is stored as MOC; both
    /// arrays must keep the same length and order.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "OTH", "MIM", "MIS", "MIC", "MOC" }, 1)]
    public enum CreatedFromType
    {
        Other = 1, //"OTH"
        MaintenableItemEffectiveMeter = 2, //"MIM"
        MaintenableItemPhysicalMeterSetupCorrection = 3, //"MIS"
        MaintenableItemPhysicalMeterConnection = 4, //"MIC"
        MaintenanceOrderCheckPoint = 5 // MOC
    }
}

using CylaLia.ProcessForce.API;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    /// <summary>
    /// Interface of the plant maintenance reading service (meter and inspection readings)
    /// </summary>
    public interface IPlantMaintenanceReadingService
    {
        int CloseDocument(IProcessForceCompany company, bool isMeterReading, int docEntry);

        int PropagateInheritences(IProcessForceCompany company, int docEntry);
    }
}

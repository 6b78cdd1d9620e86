/*
 * Declares nothing of its own, so it behaves exactly like PlantMaintenanceBaseQueries behind
 * IPlantMaintenanceQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.PlantMaintenance
{
    public class PlantMaintenanceSqlServerQueries : PlantMaintenanceBaseQueries,IPlantMaintenanceQueries
    {
        public PlantMaintenanceSqlServerQueries():base()
        {
        }
    }
}

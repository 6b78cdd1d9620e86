/*
 * Adds no overrides; every plant maintenance query comes from PlantMaintenanceBaseQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.PlantMaintenance
{
    public class PlantMaintenanceSapHanaQueries : PlantMaintenanceBaseQueries,IPlantMaintenanceQueries
    {
        public PlantMaintenanceSapHanaQueries():base()
        {
        }
    }
}

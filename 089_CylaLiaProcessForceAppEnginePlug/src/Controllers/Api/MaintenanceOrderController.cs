/*
 * Serves plant-maintenance orders through ProcessForceController. Unlike the Code-keyed
 * controllers here, orders are keyed by an integer DocEntry, and the class also supplies the
 * table, the object type name and UDO version V2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MaintenanceOrderController : ProcessForceController<MaintenanceOrder, IMaintenanceOrder, int>
    {
        protected override string TableName => "@CT_PF_OMTR";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "MaintenanceOrder";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}

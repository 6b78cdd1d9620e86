/*
 * Serves maintenance order templates through ProcessForceController. Templates are keyed by a
 * string Code, unlike maintenance orders themselves, and the overrides also give the backing
 * table, the object type name and UDO version V2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MaintenanceOrderTemplateController : ProcessForceController<MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string>
    {
        protected override string TableName => "@CT_PF_OMOT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MaintenanceOrderTemplate";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}

/*
 * Binds the Priority model and IPriority interface to the generic ProcessForceController base with
 * a string key. It supplies the Code key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Priority;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PriorityController : ProcessForceController<Priority, IPriority, string>
    {
        protected override string TableName => "@CT_PF_OPRI";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Priority";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}

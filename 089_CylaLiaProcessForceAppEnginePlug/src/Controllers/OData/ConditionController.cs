/*
 * Exposes inspection Condition documents over OData through ProcessForceODataController, typed by
 * the Condition model, the ICondition interface and a string key, with no extra actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Condition;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("Condition")]
    public class ConditionController : ProcessForceODataController<Condition, ICondition, string>
    {
        protected override string TableName => "@CT_PF_OICN";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type InspectionCondition differs from the route prefix Condition, so changing
        /// one does not change the other.
        /// </summary>
        protected override string ObjectType => "InspectionCondition";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

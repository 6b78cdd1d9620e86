/*
 * Serves inspection condition records through the generic ProcessForceController, keyed by a
 * string Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Condition;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ConditionController : ProcessForceController<Condition, ICondition, string>
    {
        protected override string TableName => "@CT_PF_OICN";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is InspectionCondition, not the class name, so it cannot be derived from
        /// the class name.
        /// </summary>
        protected override string ObjectType => "InspectionCondition";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}

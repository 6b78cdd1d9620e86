/*
 * Serves inspection finding records through the generic ProcessForceController, keyed by a string
 * Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Finding;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class FindingController : ProcessForceController<Finding, IFinding, string>
    {
        protected override string TableName => "@CT_PF_OIFN";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is InspectionFinding, which differs from the class name, so it cannot be
        /// inferred from it.
        /// </summary>
        protected override string ObjectType => "InspectionFinding";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}

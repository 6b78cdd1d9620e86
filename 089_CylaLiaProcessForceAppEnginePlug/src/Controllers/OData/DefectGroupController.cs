/*
 * Exposes DefectGroup documents over OData via ProcessForceODataController, with the DefectGroup
 * model, the IDefectGroup interface and a string key, and adds no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("DefectGroup")]
    public class DefectGroupController : ProcessForceODataController<Models.Models.DefectGroup.DefectGroup, IDefectGroup, string>
    {
        protected override string TableName => "@CT_PF_ODEG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "DefectGroup";

        /// <summary>
        /// Uses the Standard UDO version, as most controllers here do, while CostCategory and
        /// CostsComparison use Microtingai.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

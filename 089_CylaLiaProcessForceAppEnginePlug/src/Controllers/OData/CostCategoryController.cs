/*
 * Exposes CostCategory documents over OData through the generic ProcessForceODataController, with
 * the CostCategory model, the ICostCategory interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.Costing.CostCategory;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("CostCategory")]
    public class CostCategoryController : ProcessForceODataController<Models.Models.CostCategory.CostCategory, ICostCategory, string>
    {
        protected override string TableName => "@CT_PF_OCCT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CostingCostCategory";

        /// <summary>
        /// Uses the Microtingai UDO version, as CostsComparison does, while the other controllers
        /// here use Standard.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Microtingai;
    }
}

/*
 * Exposes costed bill of materials documents over OData through ProcessForceODataController, typed
 * by the CostedBillOfMaterials model, its interface and a string key, with no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("CostedBillOfMaterials")]
    public class CostedBillOfMaterialsController : ProcessForceODataController<Models.Models.CostedBillOfMaterials.CostedBillOfMaterials, ICostedBillOfMaterials, string>
    {
        protected override string TableName => "@CT_PF_OCBM";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is the short CostedBOM, unlike the full name used in the route prefix.
        /// </summary>
        protected override string ObjectType => "CostedBOM";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

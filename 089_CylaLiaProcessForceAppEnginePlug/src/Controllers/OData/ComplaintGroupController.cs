/*
 * Exposes ComplaintGroup documents over OData by closing the generic ProcessForceODataController
 * over its model, the IComplaintGroup interface and a string key, and adds no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("ComplaintGroup")]
    public class ComplaintGroupController : ProcessForceODataController<Models.Models.ComplaintGroup.ComplaintGroup, IComplaintGroup, string>
    {
        protected override string TableName => "@CT_PF_OCGR";

        /// <summary>
        /// Code is the key, and it is typed string by the third generic argument.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "ComplaintGroup";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

/*
 * Serves ComplaintReason documents over OData using only the generic ProcessForceODataController,
 * given the ComplaintReason model, the IComplaintReason interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("ComplaintReason")]
    public class ComplaintReasonController : ProcessForceODataController<Models.Models.ComplaintReason.ComplaintReason, IComplaintReason, string>
    {
        /// <summary>
        /// Table, key column, object type and UDO version are the only settings this controller
        /// gives the base class.
        /// </summary>
        protected override string TableName => "@CT_PF_OCRS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ComplaintReason";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

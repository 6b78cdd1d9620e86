/*
 * Binds the quality-control reason group document and its interface to the generic
 * ProcessForceController base. Its only content is the table name, key column, object type and UDO
 * version that the base declares for override.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ReasonGroupQualityControlController : ProcessForceController<ReasonGroupQualityControl, IReasonGroup, string>
    {
        protected override string TableName => "@CT_PF_ORSG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonGroup";

        /// <summary>
        /// This controller uses the 2015 UDO version; several others in this folder use 2008
        /// instead.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

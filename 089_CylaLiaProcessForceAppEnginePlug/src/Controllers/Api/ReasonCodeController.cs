/*
 * Configures a generic ProcessForceController for ReasonCode models with string keys by overriding
 * four settings. All other behaviour is inherited from the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ReasonCode;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonCode;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ReasonCodeController : ProcessForceController<ReasonCode,IReasonCode, string>
    {
        /// <summary>
        /// The table and key column here match the OData ReasonCodeController, so both controllers
        /// point at the same data.
        /// </summary>
        protected override string TableName => "@CT_PF_ORSCD";
        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonCodes";

        protected override eUDOVersion UDOVersion => eUDOVersion.eUDO;
    }
}

/*
 * Configures a generic ProcessForceController for ReasonGroup models with string keys by
 * overriding four settings. All other behaviour is inherited from the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ReasonGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ReasonGroupController : ProcessForceController<ReasonGroup,IReasonGroup, string>
    {
        /// <summary>
        /// The table, key, object type and UDO version repeat the OData ReasonGroupController's
        /// values exactly.
        /// </summary>
        protected override string TableName => "@CT_PF_ORSGRP";
        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.eUDO;
    }
}

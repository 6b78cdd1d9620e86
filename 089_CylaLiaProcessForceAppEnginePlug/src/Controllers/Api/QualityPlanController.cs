/*
 * Binds the QualityPlan model and IQualityPlan interface to the generic ProcessForceController
 * base with a string key. It supplies the Code key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class QualityPlanController : ProcessForceController<QualityPlan, IQualityPlan, string>
    {
        protected override string TableName => "@CT_PF_OQPL";
        protected override string KeyName => "Code";
        protected override string ObjectType => "QualityPlan";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}

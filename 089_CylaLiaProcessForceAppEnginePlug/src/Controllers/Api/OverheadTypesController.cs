/*
 * Binds the OverheadTypes model and IOverheadTypes interface to the generic ProcessForceController
 * base with a string key. It supplies the Code key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OverheadTypes;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OverheadTypesController : ProcessForceController<OverheadTypes, IOverheadTypes, string>
    {
        protected override string TableName => "@CT_PF_OOHT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "OverheadTypes";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}

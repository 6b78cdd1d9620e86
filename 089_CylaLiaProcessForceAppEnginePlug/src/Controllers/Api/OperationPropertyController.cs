/*
 * Binds the OperationProperty model and IOperationProperty interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v1
 * and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationPropertyController : ProcessForceController<OperationProperty, IOperationProperty, string>
    {
        protected override string TableName => "@CT_PF_OPRO";
        protected override string KeyName => "Code";
        protected override string ObjectType => "OperationProperty";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
    
}

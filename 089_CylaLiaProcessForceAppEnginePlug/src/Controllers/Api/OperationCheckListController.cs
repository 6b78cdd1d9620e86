/*
 * Binds the OperationCheckList model and IOperationCheckList interface to the generic
 * ProcessForceController base with a string key. It supplies the table, the Code key field, the
 * object type and UDO version v2, and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationCheckListController : ProcessForceController<OperationCheckList, IOperationCheckList, string>
    {
        protected override string TableName => "@CT_PF_OOCH";
        protected override string KeyName => "Code";
        protected override string ObjectType => "OperationCheckList";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}

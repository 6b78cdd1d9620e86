/*
 * Binds the Operation model and IOperation interface to the generic ProcessForceController base
 * with a string key and the Code key field. It uses UDO version v1 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationController : ProcessForceController<Operation, IOperation, string>
    {
        protected override string TableName => "@CT_PF_OOPR";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Operation";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}

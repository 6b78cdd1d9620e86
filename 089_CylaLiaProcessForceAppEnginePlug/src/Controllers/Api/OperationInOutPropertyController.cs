/*
 * Binds the OperationInOutProperty model and its interface to the generic ProcessForceController
 * base with a string key and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationInOutPropertyController : ProcessForceController<OperationInOutProperty, IOperationInOutProperty, string>
    {
        protected override string TableName => "@CT_PF_OIOP";
        protected override string KeyName => "Code";
        /// <summary>
        /// The object type given is InOutProperty, shorter than the class name.
        /// </summary>
        protected override string ObjectType => "InOutProperty";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}

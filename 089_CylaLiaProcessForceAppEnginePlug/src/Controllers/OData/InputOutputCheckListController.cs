/*
 * Exposes the InputOutputCheckList entity over OData by subclassing the generic
 * ProcessForceODataController and overriding only its configuration: user table, key column,
 * object type and UDO version. All request handling is inherited, since no actions are declared
 * here.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Net.Http;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList;
    using CylaLia.ProcessForce.API.Documents.InputOutputCheckList;

    [ODataRoutePrefix("InputOutputCheckList")]
    public class InputOutputCheckListController : ProcessForceODataController<InputOutputCheckList, IInputOutputCheckList, string>
    {
        protected override string TableName => "@CT_PF_OIOCH";

        /// <summary>
        /// The key column Code matches the string key type argument given to the base controller.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "InputOutputCheckList";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}

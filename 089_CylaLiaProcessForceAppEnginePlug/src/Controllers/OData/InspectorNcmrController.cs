/*
 * Exposes InspectorNcmr records over OData by configuring the generic ProcessForceODataController
 * with a table, the string Code key, the object type and the UDO version. Like its neighbours, it
 * declares no actions of its own.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr;
    using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr;

    /// <summary>
    /// The model type argument is spelled out in full, naming the InspectorNcmr class from the
    /// plugin's Models namespace explicitly.
    /// </summary>
    [ODataRoutePrefix("InspectorNcmr")]
    public class InspectorNcmrController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr.InspectorNcmr, IInspectorNcmr, string>
    {
        protected override string TableName => "@CT_PF_OINN";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectorNcmr";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}

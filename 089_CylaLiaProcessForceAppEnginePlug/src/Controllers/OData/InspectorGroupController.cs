/*
 * Configures the generic ProcessForceODataController for inspector groups. Requests under the
 * InspectorGroup prefix are mapped to the InspectorGroup model and the IInspectorGroup interface,
 * stored in a table keyed by the string Code column. Every action comes from the base class.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorGroup;
    using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup;

    [ODataRoutePrefix("InspectorGroup")]
    public class InspectorGroupController : ProcessForceODataController<InspectorGroup, IInspectorGroup, string>
    {
        protected override string TableName => "@CT_PF_OING";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectorGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}

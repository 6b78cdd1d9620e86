/*
 * Makes inspectors available over OData under the Inspector prefix by configuring the generic
 * ProcessForceODataController for the Inspector model and the IInspector interface. Its only
 * members are overrides naming the table, the string Code key, the object type and the UDO
 * version.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Inspector;
    using CylaLia.ProcessForce.API.Documents.QualityControl.Inspector;

    [ODataRoutePrefix("Inspector")]
    public class InspectorController : ProcessForceODataController<Inspector, IInspector, string>
    {
        protected override string TableName => "@CT_PF_OINS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Inspector";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}

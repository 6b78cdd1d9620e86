/*
 * Serves inspection levels through the generic ProcessForceODataController, binding the
 * InspectionLevel model to the IInspectionLevel interface and to a table whose string key is the
 * Code column. No actions are declared, so all routing under the InspectionLevel prefix comes from
 * the base class.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionLevel;
    using CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel;

    [ODataRoutePrefix("InspectionLevel")]
    public class InspectionLevelController : ProcessForceODataController<InspectionLevel, IInspectionLevel, string>
    {
        protected override string TableName => "@CT_PF_OILV";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectionLevel";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}

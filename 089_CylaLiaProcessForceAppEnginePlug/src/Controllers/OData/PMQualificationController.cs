/*
 * Exposes the PM qualification user-defined object under the PMQualification OData route. The
 * class adds no actions of its own, so requests are handled by the generic
 * ProcessForceODataController base it derives from.
 */
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("PMQualification")]
    public class PMQualificationController : ProcessForceODataController<PMQualification, IPMQualification, string>
    {
        /// <summary>
        /// These four overrides are the only settings the class gives its base: the backing table,
        /// the key property used to address a record by Code, the object type string and the UDO
        /// version, here V1.
        /// </summary>
        protected override string TableName => "@CT_PF_OQLF";
        protected override string KeyName => nameof(PMQualification.Code);
        protected override string ObjectType => "PMQualification";
        protected override eUDOVersion UDOVersion => eUDOVersion.V1;

    }
}

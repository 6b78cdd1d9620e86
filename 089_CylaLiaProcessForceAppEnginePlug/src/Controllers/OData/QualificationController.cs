/*
 * Exposes the quality control qualification user-defined object under the Qualification OData
 * route. The class only overrides configuration values and handles requests through the generic
 * base controller.
 */
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.API.Documents.QualityControl.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Qualification")]
    public class QualificationController : ProcessForceODataController<Qualification, IQualification, string>
    {
        protected override string TableName => "@CT_PF_OQCQ";
        protected override string KeyName => nameof(Qualification.Code);
        /// <summary>
        /// The object type is QCQualification, which keeps this object distinct from the
        /// PMQualification controller even though both models are named Qualification.
        /// </summary>
        protected override string ObjectType => "QCQualification";
        protected override eUDOVersion UDOVersion => eUDOVersion.V1;

    }
}

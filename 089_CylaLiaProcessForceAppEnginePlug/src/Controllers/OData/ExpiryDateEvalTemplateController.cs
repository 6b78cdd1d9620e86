/*
 * Exposes the @CT_PF_OEET table as an OData entity set under the ExpiryDateEvalTemplate route
 * prefix. It adds no actions of its own. It only supplies the table, key column, object type and
 * UDO version that the generic ProcessForceODataController base works from.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ExpiryDateEvalTemplate;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ExpiryDateEvalTemplate;
using CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate;

using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
 
	[ODataRoutePrefix("ExpiryDateEvalTemplate")]
    public class ExpiryDateEvalTemplateController : ProcessForceODataController<
   Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate,
   IExpiryDateEvalTemplate, string>
    {
        protected override string TableName
        {
            get { return "@CT_PF_OEET"; }
        }

        /// <summary>
        /// Entities are addressed by their Code column, which matches the string key type argument
        /// passed to the base controller.
        /// </summary>
        protected override string KeyName
        {
            get { return "Code"; }
        } 

        protected override string ObjectType
        {
            get { return "ExpiryDateEvalTemplate"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.UDOVersion2; }
        }
    }

}

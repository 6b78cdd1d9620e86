/*
 * Exposes BatchTemplate records under the OData route prefix "BatchTemplate" with the same generic
 * ProcessForce OData base controller, differing from the Allergen controller only in its types,
 * table and object type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BatchTemplate;
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("BatchTemplate")]
    public class BatchTemplateController : ProcessForceODataController<BatchTemplate, IBatchTemplate, string>
    {
        protected override string TableName => "@CT_PF_OBTM";

        /// <summary>
        /// As for Allergen, records are keyed by the "Code" column, typed as string in the base
        /// class arguments.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "BatchTemplate";

        /// <summary>
        /// Chooses the New member of eUDOVersion, the same value the Allergen controller uses.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.New;
    }
}

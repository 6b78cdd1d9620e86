/*
 * Serves BPLeadTime records over OData under the BPLeadTime route prefix and adds one GET action
 * that checks whether a stored lead-time rule still applies. The overrides give the generic base
 * controller the table, key column, object type and UDO version it works with.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;

using Newtonsoft.Json.Linq;

using Sap.Data.Hana;

using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("BPLeadTime")]
    public class BPLeadTimeController : ProcessForceODataController<BPLeadTime, IBPLeadTime, string>
    {
        [HttpGet]
        public IHttpActionResult CheckIfSavedRuleIsStillValid([FromODataUri]string key)
        {
            // The record is loaded by its Code, the key column named in KeyName below.
            var entity = this.GetEntityByKey(key);

            // The service reply carries IsValid and a Priority, which stays -1 when no single
            // top-priority rule was settled.
            var response = this.GetService<IBPLeadTimeService>().CheckIfSavedRuleIsStillValid(entity);

            return this.Ok(response);
        }
        protected override string TableName => "@CT_PF_OBLT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "BPLeadTime";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.eUDO_N_M;
    }

}

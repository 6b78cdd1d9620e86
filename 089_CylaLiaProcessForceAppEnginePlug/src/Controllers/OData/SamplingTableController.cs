/*
 * Serves sampling tables over OData under the SamplingTable route, leaving behaviour to the
 * generic base controller and supplying only the table, key, object type and UDO version.
 */
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.ProcessForce.API.Documents.QualityControl.SamplingTable;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SamplingTable;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("SamplingTable")]
    public class SamplingTableController : ProcessForceODataController<SamplingTable, ISamplingTable, string>
    {
        protected override string TableName { get => "@CT_PF_OSTB"; }
        /// <summary>
        /// Records are keyed by the Code field, which fits the string key type given as the base
        /// class's third generic argument.
        /// </summary>
        protected override string KeyName { get => "Code"; }
        protected override string ObjectType { get => "SamplingTable"; }
        protected override eUDOVersion UDOVersion { get => eUDOVersion.v2; }
    }
}

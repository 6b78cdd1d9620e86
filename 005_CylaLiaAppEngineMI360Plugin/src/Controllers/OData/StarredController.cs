/*
 * Exposes Starred records through an OData base controller, supplying the same table, key field,
 * object type and UDO version as the Api StarredController.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects;
using CylaLia.AppEngine.MI360.Objects;
using Starred = CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects.Starred;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.AppEngine.MI360.Plugin.Controllers.OData
{
    /// <summary>
    /// ODataRoutePrefix places this controller's OData routes under the "Starred" URL segment.
    /// </summary>
    [ODataRoutePrefix("Starred")]
    public class StarredController : AppEngineCore2ODataBatchController<Starred, IStarred, string>
    {


        protected override string TableName { get => "@CT_MI_OMOS"; }
        protected override string KeyName { get => "Code"; }

        protected override string ObjectType
        {
            get { return "CT_MI_StarredTable"; }
        }
        /// <summary>
        /// The same UDO_V12 value as in the Api controller, written here as a block-bodied getter.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.UDO_V12;
            }
        }

    }
}

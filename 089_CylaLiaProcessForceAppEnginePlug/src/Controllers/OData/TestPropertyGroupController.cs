using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup;
using ProcessForceEntity = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestPropertyGroup.TestPropertyGroup;
using System.Web.OData.Routing;
using System.Web.Http;
using System.Web.OData;
using System.Web.OData.Builder;
using System.Web.OData.Formatter;
using System.Web.OData.Query;
using System.Web.OData.Query.Expressions;
using System.Web.OData.Query.Validators;
using System.Web.OData.Extensions;
using System.Web.OData.Batch;
using CylaLia.ProcessForce.API.Core.Convertions;
using CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData.Helpers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Documents.Settings;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.WorkCenter;
using CylaLia.ProcessForce.API.AdvancedUDOsService;
using System.Web.UI;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Manual;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// OData endpoint for test property groups; all behaviour is inherited from the base controller
    /// and set by the members below.
    /// </summary>
    [ODataRoutePrefix("TestPropertyGroup")]
    public class TestPropertyGroupController : ProcessForceODataController<ProcessForceEntity, ITestPropertyGroup, string>
    {
        protected override string TableName
        {
            get
            {
                // User-defined table holding the groups; the base controller queries it by this
                // exact name.
                return "@CT_PF_OTPG";
            }
        }
        /// <summary>
        /// Groups are addressed by their Code column using a string key from the URI.
        /// </summary>
        protected override string KeyName => "Code";
        protected override string ObjectType => "TestPropertyGroup";
        /// <summary>
        /// Advanced UDO access path, matching the test property controller that uses the same base
        /// behaviour.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.AdvancedUDO;
    }
}

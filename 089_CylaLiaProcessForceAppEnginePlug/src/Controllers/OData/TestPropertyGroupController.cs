/*
 * Publishes the TestPropertyGroup entity under the OData route prefix "TestPropertyGroup", keyed
 * by a string Code. It derives from the generic ProcessForce OData controller and adds no actions
 * of its own. It only overrides the table, key column, object type and advanced UDO version, in
 * the same way as the TestProperty controller but without the child line routes.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup;
using ProcessForceEntity = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestPropertyGroup.TestPropertyGroup;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Formatter;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Query.Expressions;
using Microsoft.AspNet.OData.Query.Validators;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Batch;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Web.UI;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TestPropertyGroup")]
    public class TestPropertyGroupController : ProcessForceODataController<ProcessForceEntity, ITestPropertyGroup, string>
    {
        protected override string TableName
        {
            get
            {
                // Name of the table that backs this entity; each controller in this document names
                // a different one.
                return "@CT_PF_OTPG";
            }
        }
        protected override string KeyName => "Code";
        protected override string ObjectType => "TestPropertyGroup";
        protected override eUDOVersion UDOVersion => eUDOVersion.AdvancedUDO;
    }
}

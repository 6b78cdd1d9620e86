/*
 * Exposes the TestProtocolGroup object type as an OData resource with a string key, leaving
 * request handling to ProcessForceODataController and supplying only the settings it needs.
 */
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup;
using ITestProtocolGroup = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TestProtocolGroup")]
    public class TestProtocolGroupController : ProcessForceODataController<TestProtocolGroup, ITestProtocolGroup, string>
    {
        /// <summary>
        /// User table for this resource, looked up by the Code column named below.
        /// </summary>
        protected override string TableName => "@CT_PF_OTCG";
        
        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProtocolGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.Current;
    }
}

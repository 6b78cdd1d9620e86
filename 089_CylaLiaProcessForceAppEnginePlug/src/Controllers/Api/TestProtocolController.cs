/*
 * Ties the quality-control test protocol document and its interface to the ProcessForceController
 * base through the four required overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TestProtocolController : ProcessForceController<TestProtocol, ITestProtocol, string>
    {
        protected override string TableName => "@CT_PF_OTCL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProtocol";

        /// <summary>
        /// Test protocols use the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

/*
 * Connects the test protocol template document to the generic ProcessForceController base,
 * supplying the table, key, object type and UDO version it declares for override.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TestProtocolTemplateController : ProcessForceController<TestProtocolTemplate, ITestProtocolTemplate, string>
    {
        protected override string TableName => "@CT_PF_OTPT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProtocolTemplate";

        /// <summary>
        /// Templates use the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

/*
 * Binds the test protocol group document and its interface to ProcessForceController, giving the
 * base its table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TestProtocolGroupController : ProcessForceController<TestProtocolGroup, ITestProtocolGroup, string>
    {
        protected override string TableName => "@CT_PF_OTCG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProtocolGroup";

        /// <summary>
        /// The 2015 UDO version applies to this group document.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

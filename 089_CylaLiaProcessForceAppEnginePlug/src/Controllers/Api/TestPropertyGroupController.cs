/*
 * Specializes ProcessForceController for the test property group document, with overrides naming
 * its table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestPropertyGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TestPropertyGroupController : ProcessForceController<TestPropertyGroup, ITestPropertyGroup, string>
    {
        protected override string TableName => "@CT_PF_OTPG";

        protected override string KeyName => "Code";

        /// <summary>
        /// ObjectType repeats the class name without the Controller suffix.
        /// </summary>
        protected override string ObjectType => "TestPropertyGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

/*
 * Gives ProcessForceController the table, Code key, object type and UDO version for the
 * quality-control test property document and its interface.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TestPropertyController : ProcessForceController<TestProperty, ITestProperty, string>
    {
        protected override string TableName => "@CT_PF_OTPR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProperty";

        /// <summary>
        /// The 2015 UDO version is selected here.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

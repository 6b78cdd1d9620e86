/*
 * Serves counter scheme records through the generic ProcessForceController, keyed by a string
 * Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CounterScheme;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CounterSchemeController : ProcessForceController<CounterScheme,ICounterScheme,string>
    {
        protected override string TableName => "@CT_PF_OCTR";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is just Counter, which differs from the class name, so it cannot be
        /// inferred from it.
        /// </summary>
        protected override string ObjectType => "Counter";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}

/*
 * Exposes CounterScheme documents over OData through ProcessForceODataController, with the
 * CounterScheme model, the ICounterScheme interface and a string key, and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("CounterScheme")]
    public class CounterSchemeController : ProcessForceODataController<Models.Models.CounterScheme.CounterScheme, ICounterScheme, string>
    {
        protected override string TableName => "@CT_PF_OCTR";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is Counter, shorter than the CounterScheme route prefix and class name.
        /// </summary>
        protected override string ObjectType => "Counter";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}

/*
 * Publishes action facts as an OData entity set keyed by an int, with the shared
 * ProcessForceODataController base doing the reads and writes from the settings below.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.API.Documents._Other_.ActionFacts;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ActionFacts;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

    [ODataRoutePrefix("ActionFact")]
    public class ActionFactController : ProcessForceODataController<ActionFact, IActionFact, int>
    {
        protected override string TableName => "@CT_PF_OFCT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ActionFact";

        protected override eUDOVersion UDOVersion => eUDOVersion.NEW;
    }
}

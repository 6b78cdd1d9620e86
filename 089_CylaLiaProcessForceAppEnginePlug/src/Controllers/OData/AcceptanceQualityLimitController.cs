/*
 * Publishes acceptance quality limit records as an OData entity set keyed by a string. The shared
 * ProcessForceODataController base does every read and write, using the table, key column, object
 * type and UDO version given here.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

    [ODataRoutePrefix("AcceptanceQualityLimit")]
    public class AcceptanceQualityLimitController : ProcessForceODataController<Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit, IAcceptanceQualityLimit, string>
    {
        protected override eUDOVersion UDOVersion => eUDOVersion.NEW;

        protected override string TableName => "@CT_PF_OAQL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "AcceptanceQualityLimit";
    }
}

/*
 * Serves forecast records through the generic ProcessForceController, supplying the table, string
 * Code key, object type and Classic UDO version, with no extra actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ForecastController : ProcessForceController<Forecast, IForecast, string>
    {

        protected override string TableName => "@CT_PF_OMFC";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Forecast";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}

/*
 * Binds the plant maintenance trade document and its interface to the generic
 * ProcessForceController base by overriding its table, key, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TradeController : ProcessForceController<Trade, ITrade, string>
    {
        protected override string TableName => "@CT_PF_OTRD";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Trade";

        /// <summary>
        /// Trades use the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}

/*
 * Binds the OrderRecommendation model and IOrderRecommendation interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v1
 * and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OrderRecommendation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderRecommendation;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OrderRecommendationController : ProcessForceController<OrderRecommendation, IOrderRecommendation, string>
    {
        protected override string TableName => "@CT_PF_ORCM";
        protected override string KeyName => "Code";
        protected override string ObjectType => "OrderRecommendation";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}

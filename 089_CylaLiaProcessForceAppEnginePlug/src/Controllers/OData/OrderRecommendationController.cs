/*
 * Exposes OrderRecommendation documents as an OData entity set by binding the generic
 * ProcessForceODataController to their model, API interface and string key. The overrides only
 * supply constants, so every request is handled by inherited code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OrderRecommendation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderRecommendation;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
  [ODataRoutePrefix("OrderRecommendation")]
  public class OrderRecommendationController : ProcessForceODataController<OrderRecommendation, IOrderRecommendation, String>
  {
    protected override String TableName
    {
      get { return "@CT_PF_ORCM"; }
    }

    protected override String KeyName
    {
      get { return "Code"; }
    }

    protected override String ObjectType
    {
      get { return "OrderRecommendation"; }
    }

    /// <summary>
    /// Legacy, as for OrderlessProductionTemplate, while OverheadTypes, PDCLog and PDCSettings
    /// return UDO.
    /// </summary>
    protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
    {
      get { return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Legacy; }
    }
  }
}

/*
 * Exposes PDCSettings documents as an OData entity set through the generic
 * ProcessForceODataController, typed by their model, API interface and string key. The overrides
 * just return constants, so every request is served by inherited code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
  [ODataRoutePrefix("PDCSettings")]
  public class PDCSettingsController : ProcessForceODataController<PDCSettings, IPDCSettings, String>
  {
    protected override String TableName
    {
      get { return "@CT_PF_OPDC"; }
    }

    protected override String KeyName
    {
      get { return "Code"; }
    }

    protected override String ObjectType
    {
      get { return "PDCSettings"; }
    }

    /// <summary>
    /// UDO, as for OverheadTypes and PDCLog, whereas OrderRecommendation and
    /// OrderlessProductionTemplate use Legacy.
    /// </summary>
    protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
    {
      get { return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.UDO; }
    }
  }
}

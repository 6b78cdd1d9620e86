/*
 * Exposes OverheadTypes documents as an OData entity set by binding the generic
 * ProcessForceODataController to their model, API interface and string key. The overrides only
 * return constants, so all request handling is inherited.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OverheadTypes;
using System;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
  [ODataRoutePrefix("OverheadTypes")]
  public class OverheadTypesController : ProcessForceODataController<OverheadTypes, IOverheadTypes, String>
  {
    protected override String TableName
    {
      get { return "@CT_PF_OOHT"; }
    }

    protected override String KeyName
    {
      get { return "Code"; }
    }

    /// <summary>
    /// The object type differs from the route prefix: it is CT_PF_OverheadType, not OverheadTypes.
    /// </summary>
    protected override String ObjectType
    {
      get { return "CT_PF_OverheadType"; }
    }

    protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
    {
      get { return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.UDO; }
    }
  }
}

/*
 * Serves OrderlessProductionTemplate documents as an OData entity set and adds routes that read
 * and change their Lines child rows directly. Each action loads the whole parent by Code with
 * GetObjectInstance and finds a line by its U_LineNum value, not by its position. Write actions
 * change the line through a child serializer taken from the registered ISerializerHandler, then
 * save the whole parent with Update. Reads return lines from the serialized model.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
  [ODataRoutePrefix("OrderlessProductionTemplate")]
  public class OrderlessProductionTemplateController : ProcessForceODataController<OrderlessProductionTemplate, IOrderlessProductionTemplate, String>
  {
    protected override String TableName
    {
      get { return "@CT_PF_OPRT"; }
    }

    protected override String KeyName
    {
      get { return "Code"; }
    }

    protected override String ObjectType
    {
      get { return "OrderlessProductionTemplate"; }
    }

    protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
    {
      get { return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Legacy; }
    }

    #region Controller for childList Lines

    /// <summary>
    /// Returns an IQueryable so EnableQuery can apply the client's query options after the action,
    /// with expansion nested at most ten levels deep.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Lines")]
    public IQueryable<OrderlessProductionTemplateLines> GetOrderlessProductionTemplateLines(
   [FromODataUri] String Code)
    {
      var dto = GetObjectInstance(Code);
      return Serializer.ToModel(dto).Lines.AsQueryable();
    }

    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Lines({LinesLineNum})")]
    public SingleResult<OrderlessProductionTemplateLines> GetOrderlessProductionTemplateLines(
      [FromODataUri] string Code, [FromODataUri] int LinesLineNum)
    {
      var dto = GetObjectInstance(Code);

      // Matching is on U_LineNum, so LinesLineNum 3 selects the row whose U_LineNum is 3 even when
      // that row is second in the list.
      OrderlessProductionTemplateLines Lines =
        Serializer.ToModel(dto).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);

      if (Lines == null)
      {
        throw new NotFoundException("Lines", "Lines");
      }

      // SingleResult needs a queryable, so the one line found is wrapped in a one-element list.
      return SingleResult.Create(new List<OrderlessProductionTemplateLines> { Lines }.AsQueryable());
    }

    [HttpPost]
    [ODataRoute("({Code})/Lines")]

    public IHttpActionResult PostOrderlessProductionTemplateLines(
      [FromODataUri] string Code,
      OrderlessProductionTemplateLines model)
    {
      var dto = GetObjectInstance(Code);

      // The serializer is looked up by the line interface type and cast with as. The PUT and PATCH
      // actions repeat the same lookup.
      var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IOrderlessProductionTemplateLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionTemplateLines, IOrderlessProductionTemplateLines>;

      // Add appends an empty row, and SetCurrentLine moves to its index so that FillNew writes the
      // posted values into the new row rather than the previously current one.
      dto.Lines.Add();
      dto.Lines.SetCurrentLine(dto.Lines.Count - 1);
      childSerializer.FillNew(dto.Lines, model);
      // Nothing is stored until the parent is saved. The response is built from the new row, which
      // is still current.
      Update(dto);

      return Ok(childSerializer.ToModel(dto.Lines));
    }

    [HttpPut]
    [ODataRoute("({Code})/Lines({LinesLineNum})")]
    public IHttpActionResult PutOrderlessProductionTemplateLines(
      [FromODataUri] string Code,
      [FromODataUri] int LinesLineNum,
      OrderlessProductionTemplateLines model)
    {
      var dto = GetObjectInstance(Code);

      var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IOrderlessProductionTemplateLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionTemplateLines, IOrderlessProductionTemplateLines>;

      IOrderlessProductionTemplateLines Lines =
        dto.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);

      if (Lines == null)
      {
        throw new NotFoundException("Lines not found", "Lines not found");
      }

      // A PUT overwrites the line with the posted model before the parent is saved and the line is
      // read back.
      childSerializer.Update(Lines, model);
      Update(dto);

      return Ok(childSerializer.ToModel(Lines));
    }

    [HttpPatch]
    [ODataRoute("({Code})/Lines({LinesLineNum})")]
    public IHttpActionResult PatchOrderlessProductionTemplateLines(
      [FromODataUri] string Code,
      [FromODataUri] int LinesLineNum,
      DeepDelta<OrderlessProductionTemplateLines> model)
    {
      var dto = GetObjectInstance(Code);

      var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IOrderlessProductionTemplateLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionTemplateLines, IOrderlessProductionTemplateLines>;


      IOrderlessProductionTemplateLines Lines =
        dto.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);

      if (Lines == null)
      {
        throw new NotFoundException("Lines", "Lines");
      }

      // The stored line becomes a model first and the delta is applied to it, so properties
      // missing from the request keep their values. For example, a delta holding one property
      // changes only that property before the whole model is written back.
      OrderlessProductionTemplateLines patch = childSerializer.ToModel(Lines);
      model.Patch(patch);
      childSerializer.Update(Lines, patch);
      Update(dto);
      return Ok(childSerializer.ToModel(Lines));
    }

    [HttpDelete]
    [ODataRoute("({Code})/Lines({LinesLineNum})")]
    public IHttpActionResult DeleteOrderlessProductionTemplateLines(
      [FromODataUri] string Code,
      [FromODataUri] int LinesLineNum)
    {
      var dto = GetObjectInstance(Code);
      // The search runs over the master bean's Childs and requires IsRowFilled, so only filled
      // rows with a matching U_LineNum qualify. The row's CurrentPosition then gives the index for
      // DelRowAtPos.
      IUDOChildBean childBean = (dto.Lines as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(child => (child as IOrderlessProductionTemplateLines).U_LineNum == LinesLineNum && (child as IAdvancedUDOChildBean).IsRowFilled());
      if (childBean != null)
      {
        int pos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
        dto.Lines.DelRowAtPos(pos);
      }
      else
      {
        throw new NotFoundException("udo", "udo");
      }
      // The parent is saved after the row is removed, and the response has no body.
      Update((IOrderlessProductionTemplate)dto);
      return Ok();
    }
    #endregion
  }
}

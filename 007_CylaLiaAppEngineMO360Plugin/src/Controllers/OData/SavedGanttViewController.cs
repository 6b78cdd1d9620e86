/*
 * Exposes saved Gantt views over OData under the SavedGanttView prefix, adding routes for the
 * Resources child lines of one view. Each action loads the whole view by its Code and finds a line
 * by its U_LineNum value rather than by its position. Reads go through the model the serializer
 * builds. Writes change the child bean with the Resources child serializer and then save the
 * entire view through Update.
 */
namespace CylaLia.AppEngine.MO360.Plugin.Controllers.OData
{
  using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
  using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
  using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
  using CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects;
  using SavedGanttView = CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects.SavedGanttView;
  using CylaLia.AppEngine.MO360.Objects;
  using System.Collections.Generic;
  using System.Linq;
  using System.Web.Http;
  using Microsoft.AspNet.OData;
  using Microsoft.AspNet.OData.Routing;
  using CylaLia.AppEngine.Base.Infrastructure.Controllers;

  [ODataRoutePrefix("SavedGanttView")]
  public class SavedGanttViewController : AppEngineCore2ODataBatchController<SavedGanttView, ISavedGanttView, string>
  {
    protected override string TableName { get { return "@CT_GR_OSVW"; } }
    protected override string KeyName { get { return "Code"; } }
    protected override string ObjectType { get { return "CT_GR_SavedView"; } }
    protected override eUDOVersion UDOVersion { get { return eUDOVersion.V4_0; } }

    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Resources")]
    public IQueryable<SavedGanttViewResources> GetSavedGanttViewResources([FromODataUri] string Code)
    {
      var objectInstance = GetObjectInstance(Code);

      return Serializer.ToModel(objectInstance).Resources.AsQueryable();
    }

    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
    public SingleResult<SavedGanttViewResources> GetSavedGanttViewResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
    {
      var objectInstance = GetObjectInstance(Code);

      // Matches the stored U_LineNum, not the index in the list; when no line matches,
      // NotFoundException is thrown.
      var item = Serializer.ToModel(objectInstance).Resources
        .FirstOrDefault(i => ResourcesLineNum == i.U_LineNum);
      if (item == null)
      {
        throw new NotFoundException("Resources", "Resources");
      }

      // The line is wrapped in a one-element list because SingleResult needs a queryable source.
      var items = new List<SavedGanttViewResources>() { item };

      return SingleResult.Create(items.AsQueryable());
    }

    [HttpPost]
    [ODataRoute("({Code})/Resources")]
    public IHttpActionResult PostSavedGanttViewResources([FromODataUri] string Code, SavedGanttViewResources model)
    {
      var objectInstance = GetObjectInstance(Code);

      // Resolves the child serializer registered for ISavedGanttViewResources; Put and Patch use
      // the same lookup.
      var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISavedGanttViewResources)) as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoChildBeanSerializer<SavedGanttViewResources, ISavedGanttViewResources>;

      // A new row is appended and made current before FillNew, so the model's values land on that
      // row rather than on whichever line was current before.
      objectInstance.Resources.Add();
      objectInstance.Resources.SetCurrentLine(objectInstance.Resources.Count - 1);
      serializer.FillNew(objectInstance.Resources, model);

      Update(objectInstance);
      // The response is converted from the Resources bean, whose current line was set to the new
      // row above.
      return Ok(serializer.ToModel(objectInstance.Resources));
    }

    [HttpPut]
    [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
    public IHttpActionResult PutSavedGanttViewResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, SavedGanttViewResources model)
    {
      var objectInstance = GetObjectInstance(Code);

      var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISavedGanttViewResources)) as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoChildBeanSerializer<SavedGanttViewResources, ISavedGanttViewResources>;

      var item = objectInstance.Resources
        .FirstOrDefault(i =>
           ResourcesLineNum == i.U_LineNum
        );
      if (item == null)
      {
        throw new NotFoundException("Resources not found", "Resources not found");
      }

      serializer.Update(item, model);

      Update(objectInstance);
      return Ok(serializer.ToModel(item));
    }

    [HttpPatch]
    [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
    public IHttpActionResult PatchSavedGanttViewResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, DeepDelta<SavedGanttViewResources> model)
    {
      var objectInstance = GetObjectInstance(Code);

      var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISavedGanttViewResources)) as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoChildBeanSerializer<SavedGanttViewResources, ISavedGanttViewResources>;

      var item = objectInstance.Resources
        .FirstOrDefault(i =>
           ResourcesLineNum == i.U_LineNum
        );
      if (item == null)
      {
        throw new NotFoundException("Resources", "Resources");
      }

      // The delta sets only the fields it carries on a full model copy of the line, and the whole
      // model is then written back, so fields absent from the request keep their stored values.
      var patchedObject = serializer.ToModel(item);
      model.Patch(patchedObject);
      serializer.Update(item, patchedObject);

      Update(objectInstance);
      return Ok(serializer.ToModel(item));
    }

    [HttpDelete]
    [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
    public IHttpActionResult DeleteSavedGanttViewResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
    {

      var objectInstance = GetObjectInstance(Code);

      // Searches every child bean of the master and skips rows that are not filled, so an empty
      // row that carries the same U_LineNum is not matched.
      var item = (objectInstance.Resources as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as ISavedGanttViewResources).U_LineNum == ResourcesLineNum) && (childBean as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IsRowFilled());
      if (item != null)
      {
        // DelRowAtPos needs the row's position, which is taken from the bean that was found.
        var index = (item as CylaLia.Core2.Beans.IAdvancedUDOChildBean).CurrentPosition;
        objectInstance.Resources.DelRowAtPos(index);
      }
      else
      {
        throw new NotFoundException("udo", "udo");
      }

      // Saves the whole view so that the row removal is stored.
      Update(objectInstance);
      return Ok();
    }
  }
}

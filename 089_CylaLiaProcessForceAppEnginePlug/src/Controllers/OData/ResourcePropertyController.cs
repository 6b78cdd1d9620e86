/*
 * Serves resource properties over OData: the inherited base controller is configured for the
 * @CT_PF_OPRR table keyed by Code, and this class adds routes for the Words child rows of a
 * property. Every Words action first loads the parent document with GetObjectInstance(Code), then
 * finds a row by its U_LineNum value rather than by its position. The write actions get the Words
 * child serializer from ISerializerHandler, change the row through it, and then pass the whole
 * parent to Update. GET, PUT and PATCH report a missing row with NotFoundException.
 */
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using ResourceGroupModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceGroup.ResourceGroup;
using ResourcePropertyModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourceProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
  [ODataRoutePrefix("ResourceProperty")]
  public class ResourcePropertyController : ProcessForceODataController<ResourcePropertyModel, IResourceProperty, string>
  {
    protected override string TableName => "@CT_PF_OPRR";

    protected override string KeyName => "Code";

    protected override string ObjectType => "ResourceProperty";

    protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.v2;


    /// <summary>
    /// Lists every Words row of one property; EnableQuery applies the client's OData query options
    /// to the returned IQueryable and allows $expand nesting up to 10 levels.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Words")]
    public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords>
        GetResourcePropertyWords([FromODataUri] string Code)
    {
      // The parent document is always loaded in full, even when only its child rows are wanted.
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty instance = GetObjectInstance(Code);

      // The whole parent is converted to its model and only its Words collection is returned, so
      // the rows look the same as they do when the property itself is read.
      return ((EntitySerializer<ResourcePropertyModel, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty>)Serializer).ToModel(instance).Words.AsQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords>();
    }

    /// <summary>
    /// Returns one Words row, wrapped in SingleResult so that OData query options such as $select
    /// still apply to it.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Words({WordsLineNum})")]
    public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords>
        GetResourcePropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
    {
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty instance = GetObjectInstance(Code);
      // Rows are matched on U_LineNum, not on their index: for WordsLineNum 3, the row whose
      // U_LineNum is 3 is returned, even if it comes first in the collection.
      var Words = ((EntitySerializer<ResourcePropertyModel, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty>)Serializer).ToModel(instance).Words.FirstOrDefault((item => WordsLineNum == item.U_LineNum));
      if (Words == null)
      {
        throw new NotFoundException("Words", "Words");
      }
      return SingleResult.Create(new[] { Words }.AsQueryable());
    }

    /// <summary>
    /// Appends a Words row built from the request body and returns that row as it reads after the
    /// parent is updated.
    /// </summary>
    [HttpPost]
    [ODataRoute("({Code})/Words")]
    public IHttpActionResult PostResourcePropertyWords([FromODataUri] string Code, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords model)
    {
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty instance = GetObjectInstance(Code);
      // Gets the serializer registered for IResourcePropertyWords; it copies fields between the
      // child model and the document row.
      CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords>
          service = (GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords))
          as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<
              CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords>);
      // Add appends an empty row at the end of the collection.
      instance.Words.Add();
      // Count - 1 is the index of the row just added (with 2 rows before Add, the new row is at
      // index 2), so the collection points at the new row when FillNew receives it.
      instance.Words.SetCurrentLine(instance.Words.Count - 1);
      service.FillNew(instance.Words, model);
      // Only the parent document is passed to Update; no child row is saved on its own.
      Update(instance);
      // Converts the collection's current line, which is still the newly added row, back into a
      // model for the response.
      return Ok((CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords)service.ToModel(instance.Words));
    }


    /// <summary>
    /// Replaces the fields of an existing row with the request model as a whole, unlike the PATCH
    /// route below.
    /// </summary>
    [HttpPut]
    [ODataRoute("({Code})/Words({WordsLineNum})")]
    public IHttpActionResult PutResourcePropertyWords(
            [FromODataUri] string Code, [FromODataUri] int WordsLineNum,
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords model)
    {
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty instance = GetObjectInstance(Code);
      CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords>
          service = (GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords))
          as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<
              CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords>);
      // The lookup uses the document's live rows rather than a converted model, so the changes
      // below go into the loaded parent.
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords resourcePropertyWords =
          instance.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
      if (resourcePropertyWords == null)
      {
        throw new NotFoundException("Words not found", "Words not found");
      }
      // The serializer writes the model into the found row before the parent is updated.
      service.Update(resourcePropertyWords, model);
      Update(instance);
      return Ok((CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords)service.ToModel(resourcePropertyWords));
    }

    /// <summary>
    /// Applies only the properties the client sent and leaves every other field of the row as it
    /// was.
    /// </summary>
    [HttpPatch]
    [ODataRoute("({Code})/Words({WordsLineNum})")]
    public IHttpActionResult PatchResourcePropertyWords(
          [FromODataUri] string Code, [FromODataUri] int WordsLineNum,
          CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords> model)
    {
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty instance = GetObjectInstance(Code);
      CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords> service = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ResourcePropertyWords, CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords>);
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords order = instance.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
      if (order == null) { throw new NotFoundException("Words", "Words"); }
      // Converts the current row into a model first, so the delta has full values to merge into.
      ResourcePropertyWords model1 = (ResourcePropertyWords)service.ToModel(order);
      // Patch overwrites only the changed properties of model1; after that, model1 holds old
      // values mixed with the new ones.
      model.Patch(model1);
      // Writes the merged model back into the same row, so the unchanged fields are written again
      // with the values they already had.
      service.Update(order, model1);
      Update(instance);
      return Ok((CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty.ResourcePropertyWords)service.ToModel(order));
    }




    /// <summary>
    /// Removes one Words row by its U_LineNum and returns an empty Ok result.
    /// </summary>
    [HttpDelete]
    [ODataRoute("({Code})/Words({WordsLineNum})")]
    public IHttpActionResult DeleteResourcePropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
    {
      CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty Order = GetObjectInstance(Code);
      // Searches the master bean's Childs list instead of Words, keeping only filled rows, so an
      // empty row that happens to carry the same U_LineNum is never picked.
      CylaLia.ProcessForce.API.Core.IUDOChildBean udo = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)Order.Words).IMasterBean.Childs
  .FirstOrDefault((CylaLia.ProcessForce.API.Core.IUDOChildBean childBean) => ((CylaLia.ProcessForce.API.Core.IUDOChildBean)((CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourcePropertyWords)childBean)).U_LineNum == WordsLineNum && ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled());

      if (udo != null)
      {
        // DelRowAtPos works by position, so the matched child's CurrentPosition turns the
        // U_LineNum match into the index to delete.
        int position = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo).CurrentPosition;
        Order.Words.DelRowAtPos(position);
      }
      else
      {
        throw new NotFoundException("udo", "udo");
      }
      // The removal only reaches the parent document through this Update call, which runs after
      // the row has been deleted from the collection.
      Update(Order);
      return Ok();
    }
  }
}

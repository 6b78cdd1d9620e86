/*
 * Exposes OData routes for the resources under a manufacturing order's routing operations, and for
 * the properties under those resources. Every action loads the order by DocEntry and finds the
 * parent routing operation by its U_LineNum. The write actions work on the order's flat bean
 * collections, where a resource belongs to an operation only through matching routing and
 * operation codes. The read actions work on the serialized model tree, where resources are already
 * nested under their operation. Writes go through a child-bean serializer taken from
 * ISerializerHandler and finish with Update on the whole order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {
        #region MethodsAwaitingManualConfiguration
		#region Patches
 [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")] 
        public IHttpActionResult PatchManufacturingOrderRoutingOperationResources([FromODataUri]  int DocEntry, [FromODataUri] int RoutingOperationsLineNum,[FromODataUri] int RoutingOperationResourcesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ManufacturingOrderRoutingOperationResources> model)
        {
            // Each request loads its own order instance, so edits made here apply only to this
            // request's copy until Update is called.
            var ManufacturingOrder = GetObjectInstance(DocEntry);
		    // The serializer is resolved by the bean interface type and cast with `as`. The
		    // handler must return exactly this generic serializer type, because any other type
		    // makes the variable null.
		    var RoutingOperationResourcesServialzier = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResources, IManufacturingOrderRoutingOperationResources> ;
            // Matches on the operation's U_LineNum from the URI; if several operations share a
            // line number, the first one wins.
            var RoutingOperations = ManufacturingOrder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            
            if (RoutingOperations == null)
            {
			throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            
            var RoutingOperationResources = ManufacturingOrder.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            
            if (RoutingOperationResources == null)
            {
			throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            
            // The matched row is turned into a full model so the delta can be applied onto a
            // complete copy rather than onto the raw bean.
            ManufacturingOrderRoutingOperationResources ParsedModel = RoutingOperationResourcesServialzier.ToModel(RoutingOperationResources);
            
            // Applies the request's changes to the copied model.
            model.Patch(ParsedModel);
            
            // The first step writes the patched model back into the bean row; the second sends the
            // whole order through the controller's Update. Both are needed for the change to reach
            // the stored order.
            RoutingOperationResourcesServialzier.Update(RoutingOperationResources, ParsedModel);
            Update(ManufacturingOrder);
            
            // The response is read back from the bean row after Update, so it shows the row's
            // values at that point rather than the request body.
            return Ok(RoutingOperationResourcesServialzier.ToModel(RoutingOperationResources));
        }
#endregion
#region Deletes
 [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")] 
        public IHttpActionResult DeleteManufacturingOrderRoutingOperationResources([FromODataUri]  int DocEntry, [FromODataUri] int RoutingOperationsLineNum,[FromODataUri] int RoutingOperationResourcesLineNum)
        {
            var ManufacturingOrder = GetObjectInstance(DocEntry);
            // Same operation lookup as the patch route; an unknown operation line fails before any
            // resource is searched.
            var RoutingOperations = ManufacturingOrder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
			throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The search runs over the master bean's Childs instead of the typed collection,
            // because deleting needs the row's CurrentPosition. Besides the line number and the
            // three parent codes, IsRowFilled must be true, so empty rows are skipped.
            var RoutingOperationResources = (ManufacturingOrder.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IManufacturingOrderRoutingOperationResources).U_RtgCode == RoutingOperations.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationResources).U_RtgOprCode == RoutingOperations.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationResources).U_OprCode == RoutingOperations.U_OprCode && (childBean as IManufacturingOrderRoutingOperationResources).U_LineNum == RoutingOperationResourcesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (RoutingOperationResources != null)
            {
                // The matched child's CurrentPosition gives DelRowAtPos the index of that row in
                // the collection.
                var RoutingOperationResourcesPosition = (RoutingOperationResources as IAdvancedUDOChildBean).CurrentPosition;
                ManufacturingOrder.RoutingOperationResources.DelRowAtPos(RoutingOperationResourcesPosition);
            }
            else
            {
			throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Removing the row only changes the loaded order; Update sends it, and the route then
            // returns an empty Ok.
            Update(ManufacturingOrder);
            return Ok();
        }
#endregion
 #region Gets
 [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties")]
        public IQueryable<ManufacturingOrderRoutingOperationResourceProperties> GetManufacturingOrderRoutingOperationResourceProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum)
        {
            // Loads the order fresh for this request.
            var ManufacturingOrder = GetObjectInstance(DocEntry);
            // Reads go through the serialized model, where resources are nested under their
            // operation. No code matching is needed here, unlike the write routes.
            var RoutingOperations = Serializer.ToModel(ManufacturingOrder).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Only the matched operation's own resources are searched, so a line number from
            // another operation cannot match.
            var RoutingOperationResources = RoutingOperations.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            // Returned as IQueryable so EnableQuery can apply the client's query options, with
            // expansion limited to depth 10.
            return RoutingOperationResources.RoutingOperationResourceProperties.AsQueryable();
        }
 [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties({RoutingOperationResourcePropertiesLineNum})")]
        public SingleResult<ManufacturingOrderRoutingOperationResourceProperties> GetManufacturingOrderRoutingOperationResourceProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingOperationResourcePropertiesLineNum)
        {
            var ManufacturingOrder = GetObjectInstance(DocEntry);
            // Same model-based path as the collection route, narrowed one level further.
            var RoutingOperations = Serializer.ToModel(ManufacturingOrder).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = RoutingOperations.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            // Looks up the property by its U_LineNum within the matched resource only.
            var RoutingOperationResourceProperties = RoutingOperationResources.RoutingOperationResourceProperties.FirstOrDefault(item => RoutingOperationResourcePropertiesLineNum == item.U_LineNum);
            if (RoutingOperationResourceProperties == null)
            {
                throw new NotFoundException("RoutingOperationResourceProperties", "RoutingOperationResourceProperties");
            }
            // The single match is wrapped in a one-item list so SingleResult can be built, and
            // query options such as $select still apply to it.
            return SingleResult.Create(new List<ManufacturingOrderRoutingOperationResourceProperties> { RoutingOperationResourceProperties }.AsQueryable());
        }
#endregion
#region Posts
 [HttpPost]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties")]
        public IHttpActionResult PostManufacturingOrderRoutingOperationResourceProperties([FromODataUri]  int DocEntry, [FromODataUri] int RoutingOperationsLineNum,[FromODataUri] int RoutingOperationResourcesLineNum,  ManufacturingOrderRoutingOperationResourceProperties model)
        {
            var ManufacturingOrder = GetObjectInstance(DocEntry);
            var RoutingOperationResourcePropertiesServialzier = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResourceProperties, IManufacturingOrderRoutingOperationResourceProperties> ;
            // Uses the bean collections, as the patch route does, because the new row must be
            // added to the order's flat property collection.
            var RoutingOperations = ManufacturingOrder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
			throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The same code-scoped match as in the patch route confirms that the target resource
            // exists under the named operation.
            var RoutingOperationResources = ManufacturingOrder.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationResources == null)
            {
			throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            // Add appends an empty row. SetCurrentLine then moves to index Count - 1, the new row,
            // so the property setters below write into it. For example, with 3 existing rows, Add
            // makes 4 and the current line becomes index 3.
            ManufacturingOrder.RoutingOperationResourceProperties.Add();
            ManufacturingOrder.RoutingOperationResourceProperties.SetCurrentLine(ManufacturingOrder.RoutingOperationResourceProperties.Count - 1);
       
            // The resource's operation codes are copied into the new row so it is tied to that
            // resource.
            ManufacturingOrder.RoutingOperationResourceProperties.U_RtgOprCode = RoutingOperationResources.U_RtgOprCode;
            ManufacturingOrder.RoutingOperationResourceProperties.U_OprCode = RoutingOperationResources.U_OprCode;            
            
            // FillNew then writes the request body's values into the same current row, and Update
            // sends the order with the new row.
            RoutingOperationResourcePropertiesServialzier.FillNew(ManufacturingOrder.RoutingOperationResourceProperties, model);
            Update(ManufacturingOrder);
         
         
            // ToModel reads the collection's current row, which is still the row added above, so
            // the response shows it as it stands after Update.
            return Ok(RoutingOperationResourcePropertiesServialzier.ToModel(ManufacturingOrder.RoutingOperationResourceProperties));
        }
#endregion
#endregion
    }
}

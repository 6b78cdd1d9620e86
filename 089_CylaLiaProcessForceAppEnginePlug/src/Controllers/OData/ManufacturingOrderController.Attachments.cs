/*
 * Exposes OData endpoints for a manufacturing order's child rows: replacing, patching and deleting
 * a routing operation resource property addressed by three line numbers, and reading, adding and
 * replacing attachments. Every action loads the order by DocEntry and walks from parent rows to
 * child rows. Child rows are linked to their parent by a line number plus shared routing and
 * operation codes. Write actions change the loaded bean and then call Update(instance), which
 * saves the whole order. Row serializers are resolved from ISerializerHandler by child interface
 * type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using ModelManufacturingOrder=CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ModelManufacturingOrder, IManufacturingOrder, int>
    {
		
        #region Routing
        [HttpPut]
		[ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties({RoutingOperationResourcePropertiesLineNum})")]
		public IHttpActionResult PutManufacturingOrderRoutingOperationResourceProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingOperationResourcePropertiesLineNum, ManufacturingOrderRoutingOperationResourceProperties model)
        {
            // The whole order is loaded once, and all three lookups and the final save work on
            // this same instance.
            var instance = GetObjectInstance(DocEntry);
            // The handler is keyed by the child interface, and the result is cast with as, so the
            // registered serializer must be this concrete generic type for the later Update and
            // ToModel calls to work.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResourceProperties, IManufacturingOrderRoutingOperationResourceProperties>;
            // Routing operations are found by U_LineNum read through the IUDOChildBean cast. If
            // two rows shared a line number, the first one would win.
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
			{
				throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationResources == null)
			{
				throw new NotFoundException("RoutingOperationResources not found", "RoutingOperationResources not found");
            }
            // Properties are linked the same way, by line number plus the resource's three codes,
            // so a property line number is only unique within one resource.
            var RoutingOperationResourceProperties = instance.RoutingOperationResourceProperties.FirstOrDefault(item => RoutingOperationResourcePropertiesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperationResources.U_RtgCode == item.U_RtgCode && RoutingOperationResources.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationResources.U_OprCode == item.U_OprCode);
            if (RoutingOperationResourceProperties == null)
			{
				throw new NotFoundException("RoutingOperationResourceProperties not found", "RoutingOperationResourceProperties not found");
            }
            // Writes the request model's values onto the bean row found above, so the PUT replaces
            // that row's contents.
            serializer.Update(RoutingOperationResourceProperties, model);
            // Saves the whole order. Without this call the row change would stay only on the
            // in-memory bean.
            Update(instance);
            // The response is serialized again from the bean, so it shows what the row holds after
            // the save rather than echoing the request.
            return Ok(serializer.ToModel(RoutingOperationResourceProperties));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties({RoutingOperationResourcePropertiesLineNum})")]
		public IHttpActionResult PatchManufacturingOrderRoutingOperationResourceProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingOperationResourcePropertiesLineNum, DeepDelta<ManufacturingOrderRoutingOperationResourceProperties> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResourceProperties, IManufacturingOrderRoutingOperationResourceProperties>;
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
			{
				throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationResources == null)
			{
				throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            var RoutingOperationResourceProperties = instance.RoutingOperationResourceProperties.FirstOrDefault(item => RoutingOperationResourcePropertiesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperationResources.U_RtgCode == item.U_RtgCode && RoutingOperationResources.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationResources.U_OprCode == item.U_OprCode);
            if (RoutingOperationResourceProperties == null)
			{
				throw new NotFoundException("RoutingOperationResourceProperties", "RoutingOperationResourceProperties");
            }
			// A patch is merged through a model: the current row is serialized first, and the
			// delta then overwrites only the properties the client sent.
			var RoutingOperationResourcePropertiesModel = serializer.ToModel(RoutingOperationResourceProperties);
            model.Patch(RoutingOperationResourcePropertiesModel);
            // The merged model is written back, so fields missing from the delta keep the values
            // read at the previous step.
            serializer.Update(RoutingOperationResourceProperties, RoutingOperationResourcePropertiesModel);
            Update(instance);
            return Ok(serializer.ToModel(RoutingOperationResourceProperties));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingOperationResourceProperties({RoutingOperationResourcePropertiesLineNum})")]
		public IHttpActionResult DeleteManufacturingOrderRoutingOperationResourceProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingOperationResourcePropertiesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
			{
				throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationResources == null)
			{
				throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            // The delete searches the master bean's raw Childs list instead of the typed
            // collection, because it needs the row's CurrentPosition. IsRowFilled skips empty rows
            // so they can't match the codes and line number.
            var _childbean = (instance.RoutingOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == RoutingOperationResources.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == RoutingOperationResources.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == RoutingOperationResources.U_OprCode && ((childBean as IManufacturingOrderRoutingOperationResourceProperties) as IUDOChildBean).U_LineNum == RoutingOperationResourcePropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (_childbean != null)
            {
                // DelRowAtPos removes by index, so the matched row's position is converted into
                // that index.
                var currentPosition = (_childbean as IAdvancedUDOChildBean).CurrentPosition;
                instance.RoutingOperationResourceProperties.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("RoutingOperationResourceProperties", "RoutingOperationResourceProperties");
            }
            // The order is saved only after the row has been removed. When no row matches, the
            // NotFoundException above stops the action before anything is saved.
            Update(instance);
            return Ok();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Attachments")]
		public IQueryable<ManufacturingOrderAttachments> GetManufacturingOrderAttachments([FromODataUri] int DocEntry)
		{
			// Serializes the whole order and exposes only its attachments as IQueryable.
			// EnableQuery then applies the client's OData options to that list, allowing
			// expansions up to 10 levels deep.
			var instance = GetObjectInstance(DocEntry);
			return Serializer.ToModel(instance).Attachments.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
		public SingleResult<ManufacturingOrderAttachments> GetManufacturingOrderAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
		{
			var instance = GetObjectInstance(DocEntry);
			// Unlike the write actions, this lookup runs on the serialized model's attachments and
			// matches them by U_LineNum alone.
			var AttachmentsModelItem = Serializer.ToModel(instance).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (AttachmentsModelItem == null)
            {
				throw new NotFoundException("Attachments", "Attachments");
			}
			// The one match is wrapped in a single-item queryable so SingleResult can still apply
			// OData query options such as $select.
			return SingleResult.Create(new List<ManufacturingOrderAttachments>() { AttachmentsModelItem }.AsQueryable());
		}
		
		[HttpPost]
        [ODataRoute("({DocEntry})/Attachments")]
		public IHttpActionResult PostManufacturingOrderAttachments([FromODataUri] int DocEntry, ManufacturingOrderAttachments model)
		{
			var instance = GetObjectInstance(DocEntry);
			var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderAttachments)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderAttachments, IManufacturingOrderAttachments>;
			// Add appends a blank attachment row. SetCurrentLine then moves to the last index so
			// FillNew writes into that new row; for example, with 3 rows, Add makes 4 and the
			// current line becomes 3.
			instance.Attachments.Add();
			instance.Attachments.SetCurrentLine(instance.Attachments.Count - 1);
			// FillNew is given the whole collection, not a row, so it depends on the current line
			// set just above.
			serializer.FillNew(instance.Attachments, model);
			Update(instance);
			// The response is serialized from the attachments collection after the save.
			return Ok(serializer.ToModel(instance.Attachments));
		}
		
		[HttpPut]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult PutManufacturingOrderAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, ManufacturingOrderAttachments model)
		{
			var instance = GetObjectInstance(DocEntry);
			var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderAttachments)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderAttachments, IManufacturingOrderAttachments>;
			// Attachments hang directly off the order, so the line number alone identifies one; no
			// routing codes are compared.
			var AttachmentsBeanItem = instance.Attachments.FirstOrDefault(item => AttachmentsLineNum == (item as IUDOChildBean).U_LineNum);
			if (AttachmentsBeanItem == null)
			{
				throw new NotFoundException("Attachments not found", "Attachments not found");
			}
			// Same as the routing property PUT: the request model's values are written onto the
			// matched bean row, and then the whole order is saved.
			serializer.Update(AttachmentsBeanItem, model);
			Update(instance);
			return Ok(serializer.ToModel(AttachmentsBeanItem));
		}

        #endregion
        
    }
}

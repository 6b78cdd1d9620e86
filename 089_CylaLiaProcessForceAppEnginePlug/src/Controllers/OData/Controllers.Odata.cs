/*
 * Exposes OData endpoints for the input/output rows of a manufacturing order's routing operations
 * and for the property rows under them, each addressed by the order's DocEntry and then nested
 * line numbers. Every action loads the order with GetObjectInstance and then finds the routing
 * operation by U_LineNum, throwing NotFoundException at any level that is missing. The write
 * actions (patch, delete, post) work on the live order object and its flat row collections, then
 * persist with Update(target). The read actions first serialize the whole order into a model tree
 * and navigate that tree instead.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
 using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;

    /// <summary>
    /// Auto Generated - Controller For Model [ManufacturingOrder] - [ManufacturingOrderRoutingOperationInputOutput]
    /// </summary>
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, System.Int32>
    {

        /// <summary>
        /// Auto Generated - Update For Model ManufacturingOrder, RoutingOperations, RoutingOperationInputOutput
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})")]
        public IHttpActionResult PatchManufacturingOrderRoutingOperationInputOutput([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, DeepDelta<ManufacturingOrderRoutingOperationInputOutput> model)
        {
            // The live order object is loaded here, not a model, so the serializer can later write
            // changes straight into the matching row.
            var target = this.GetObjectInstance(DocEntry);
            // The row serializer is looked up by the row's interface type, and the `as` cast
            // expects the registered serializer to have this generic shape.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutput)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutput, IManufacturingOrderRoutingOperationInputOutput>;
            var RoutingOperations = target.RoutingOperations.FirstOrDefault(item => { return RoutingOperationsLineNum == item.U_LineNum; });
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations","RoutingOperations");
            // On the order object, input/output rows form one flat collection, so a row belongs to
            // this operation only when U_RtgCode, U_RtgOprCode and U_OprCode match the operation's
            // values. The row's own U_LineNum must also equal the requested one, so a row with the
            // same line number under another operation is not picked.
            var existing = target.RoutingOperationInputOutput.FirstOrDefault(item => { return RoutingOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode; });
            if (existing == null)
                throw new NotFoundException("RoutingOperationInputOutput","RoutingOperationInputOutput");
            // The row is turned into a model, and the delta is applied to that model copy. This
            // lets only the fields sent in the request change, while the rest keep their stored
            // values.
            var modelToUpdate = serializer.ToModel(existing);
            model.Patch(modelToUpdate);
            // This writes the patched model back into the same row of the live order; nothing is
            // saved until Update runs on the next line.
            serializer.Update(existing, modelToUpdate);
            this.Update(target);
            // The response is read back from the row after the update, so it shows the stored
            // values rather than the incoming delta.
            return Ok(serializer.ToModel(existing));
        }

        /// <summary>
        /// Auto Generated - Delete For Model ManufacturingOrder, RoutingOperations, RoutingOperationInputOutput
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderRoutingOperationInputOutput([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum)
        {
            var target = this.GetObjectInstance(DocEntry);
            var RoutingOperations = target.RoutingOperations.FirstOrDefault(item => { return RoutingOperationsLineNum == item.U_LineNum; });
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations","RoutingOperations");
            // The search goes through the master object's Childs and casts each child to the row
            // interface, matching the same three routing codes and line number as in patch.
            // IsRowFilled makes the search skip empty rows, so a blank placeholder row is never
            // selected for deletion.
            var existing = (target.RoutingOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IManufacturingOrderRoutingOperationInputOutput).U_RtgCode == RoutingOperations.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_RtgOprCode == RoutingOperations.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_OprCode == RoutingOperations.U_OprCode && (childBean as IManufacturingOrderRoutingOperationInputOutput).U_LineNum == RoutingOperationInputOutputLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (existing != null)
            {
                // DelRowAtPos needs the row's position in the collection, so it comes from the
                // matched child's CurrentPosition rather than from the line number.
                var index = (existing as IAdvancedUDOChildBean).CurrentPosition;
                target.RoutingOperationInputOutput.DelRowAtPos(index);
            }
            else
            {
                throw new NotFoundException("RoutingOperationInputOutput","RoutingOperationInputOutput");
            }

            // The removal only takes effect once the whole order is saved here; if the row is not
            // found, the exception above is raised before any update.
            this.Update(target);
            return Ok();
        }
        /// <summary>
        /// Auto Generated - RoutingOperationInputOutputProperties Registration for ManufacturingOrder, RoutingOperations, RoutingOperationInputOutput
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties")]
        public IQueryable<ManufacturingOrderRoutingOperationInputOutputProperties> GetManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum)
        {
            var sourceEntity = this.GetObjectInstance(DocEntry);
            // Reads use the serialized model, where input/output rows sit under their routing
            // operation. Because of that nesting, matching on U_LineNum alone on the following
            // lines is enough to stay within this operation.
            var target = Serializer.ToModel(sourceEntity);
            var RoutingOperations = target.RoutingOperations.FirstOrDefault(item => { return RoutingOperationsLineNum == item.U_LineNum; });
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations","RoutingOperations");
            var item2 = RoutingOperations.RoutingOperationInputOutput.FirstOrDefault(item => { return RoutingOperationInputOutputLineNum == item.U_LineNum; });
            if(item2 == null)
                throw new NotFoundException("RoutingOperationInputOutput","RoutingOperationInputOutput");
            // The rows are returned as an IQueryable so that EnableQuery can apply the client's
            // $filter, $select and $expand, with expansion depth capped at 10.
            return item2.RoutingOperationInputOutputProperties.AsQueryable();
        }

        /// <summary>
        /// Auto Generated - RoutingOperationInputOutputProperties Registration for ManufacturingOrder, RoutingOperations, RoutingOperationInputOutput
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties({RoutingOperationInputOutputPropertiesLineNum})")]
        public SingleResult<ManufacturingOrderRoutingOperationInputOutputProperties> GetManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, [FromODataUri] int RoutingOperationInputOutputPropertiesLineNum)
        {
            var sourceEntity = this.GetObjectInstance(DocEntry);
            var target = Serializer.ToModel(sourceEntity);
            var RoutingOperations = target.RoutingOperations.FirstOrDefault(item => { return RoutingOperationsLineNum == item.U_LineNum; });
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations","RoutingOperations");
            var item2 = RoutingOperations.RoutingOperationInputOutput.FirstOrDefault(item => { return RoutingOperationInputOutputLineNum == item.U_LineNum; });
            if(item2 == null)
                throw new NotFoundException("RoutingOperationInputOutput","RoutingOperationInputOutput");
            // Property rows are also nested under their input/output row in the model, so a line
            // number match here is already scoped to that row.
            var item3 = item2.RoutingOperationInputOutputProperties.FirstOrDefault(item => { return RoutingOperationInputOutputPropertiesLineNum == item.U_LineNum; });
            if(item3 == null)
                throw new NotFoundException("RoutingOperationInputOutputProperties","RoutingOperationInputOutputProperties");
            // The single found row is wrapped in a one-item list, so SingleResult.Create gets the
            // IQueryable it requires.
            return SingleResult.Create(new List<ManufacturingOrderRoutingOperationInputOutputProperties> { item3 }.AsQueryable());
        }

        /// <summary>
        /// Auto Generated - RoutingOperationInputOutputProperties - POST
        /// </summary>
        [HttpPost]
        [ODataRoute(@"({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties")]
        public IHttpActionResult PostManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, ManufacturingOrderRoutingOperationInputOutputProperties model)
        {
            var sourceEntity = this.GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutputProperties, IManufacturingOrderRoutingOperationInputOutputProperties>;
            var RoutingOperations = sourceEntity.RoutingOperations.FirstOrDefault(item => { return RoutingOperationsLineNum == item.U_LineNum; });
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations","RoutingOperations");
            // The parent input/output row is found in the order object's flat collection, using
            // the same four-field match as the patch action.
            var item2 = sourceEntity.RoutingOperationInputOutput.FirstOrDefault(item => { return RoutingOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode; });
            if(item2 == null)
                throw new NotFoundException("RoutingOperationInputOutput","RoutingOperationInputOutput");

            // Add appends a new property row, and SetCurrentLine moves the collection's cursor
            // onto it so the following assignments write into that row. For example, with 3 rows,
            // Add makes Count 4 and the cursor is set to index 3.
            sourceEntity.RoutingOperationInputOutputProperties.Add();
            sourceEntity.RoutingOperationInputOutputProperties.SetCurrentLine(sourceEntity.RoutingOperationInputOutputProperties.Count - 1);

            // The new row is tied to its parent by copying U_RtgOprCode, U_OprCode and U_IOOprCode
            // from the matched input/output row, before the request values are filled in.
            sourceEntity.RoutingOperationInputOutputProperties.U_RtgOprCode = item2.U_RtgOprCode;
            sourceEntity.RoutingOperationInputOutputProperties.U_OprCode = item2.U_OprCode;
            sourceEntity.RoutingOperationInputOutputProperties.U_IOOprCode = item2.U_IOOprCode;

            // FillNew copies the posted model into the row at the current cursor, which is still
            // the newly added row.
            serializer.FillNew(sourceEntity.RoutingOperationInputOutputProperties, model);
            this.Update(sourceEntity);
            // After the save, the cursor still points at the new row, so converting the collection
            // yields the created row for the response.
            var target = serializer.ToModel(sourceEntity.RoutingOperationInputOutputProperties);
            return Ok(target);
        }
    }


}

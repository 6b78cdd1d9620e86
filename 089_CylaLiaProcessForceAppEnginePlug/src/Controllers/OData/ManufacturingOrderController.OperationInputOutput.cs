/*
 * Exposes OData endpoints for the routing operation lines of a manufacturing order and for the
 * input/output lines under each operation. Each handler loads the order by DocEntry with
 * GetObjectInstance and finds the target row by its U_LineNum from the route. Write handlers
 * change that row on the loaded order through a child serializer, then call this.Update on the
 * whole order before returning. Read handlers instead turn the whole order into its model with
 * Serializer.ToModel and filter the nested lists in memory, so OData query options act on those
 * lists.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {

        [HttpPut]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})")]
        public IHttpActionResult PutManufacturingOrderRoutingOperations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, ManufacturingOrderRoutingOperations model)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            // The serializer is looked up by the row's interface type and cast to the child-bean
            // serializer, so Update and ToModel work on one row rather than on the whole order.
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperations)) as ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>;
            // Rows are matched by the U_LineNum value from the route, not by position; if two rows
            // share a line number, the first one wins.
            var found = manufacturingOrder.RoutingOperations.FirstOrDefault((item) => RoutingOperationsLineNum == item.U_LineNum);
            if (found == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // Update copies the request model onto the matched row, but the change stays in the
            // loaded order until the order itself is written by this.Update.
            childSerializer.Update(found, model);
            this.Update(manufacturingOrder);
            // The response is rebuilt from the row after the update, so it shows the values the
            // row now holds rather than echoing the request.
            return Ok(childSerializer.ToModel(found));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderRoutingOperations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, DeepDelta<ManufacturingOrderRoutingOperations> model)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperations)) as ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>;
            var found = manufacturingOrder.RoutingOperations.FirstOrDefault((item) => RoutingOperationsLineNum == item.U_LineNum);
            if (found == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // A patch starts from the row's current values turned into a model, so fields the
            // request leaves out keep their stored values.
            var patched = childSerializer.ToModel(found);
            // Only the fields present in the delta are changed. For example, a delta carrying one
            // property leaves every other property as ToModel produced it.
            model.Patch(patched);
            // The whole merged model is written back, so Update behaves here as it does for a full
            // replacement.
            childSerializer.Update(found, patched);
            this.Update(manufacturingOrder);
            return Ok(childSerializer.ToModel(found));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderRoutingOperations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            // The search runs over the master bean's Childs collection and needs IsRowFilled, so
            // an empty row with the same line number is not picked.
            var child = (manufacturingOrder.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IManufacturingOrderRoutingOperations).U_LineNum == RoutingOperationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // CurrentPosition of the matched child gives the row index that DelRowAtPos needs.
                // The delete works by position, not by line number.
                var pos = (child as IAdvancedUDOChildBean).CurrentPosition;
                manufacturingOrder.RoutingOperations.DelRowAtPos(pos);
            }
            else
            {
                // When no filled row matches, the request fails here and the order is not saved.
                throw new NotFoundException("udo", "udo");
            }
            this.Update(manufacturingOrder);
            return Ok();
        }

        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<ManufacturingOrderRoutingOperationInputOutput> GetManufacturingOrderRoutingOperationInputOutput([FromODataUri]  int DocEntry, [FromODataUri]  int RoutingOperationsLineNum)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            // The order is converted in full, and the routing operation is then looked up in the
            // model, not in the document rows.
            var routings = Serializer.ToModel(manufacturingOrder);
            var res = routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (res == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The nested list is returned as IQueryable so that EnableQuery can apply the client's
            // filter, select and expand, with expansion allowed up to ten levels.
            return res.RoutingOperationInputOutput.AsQueryable();
        }

        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<ManufacturingOrderRoutingOperationInputOutput> GetManufacturingOrderRoutingOperationInputOutput([FromODataUri] int DocEntry, [FromODataUri]  int RoutingOperationsLineNum, [FromODataUri]  int RoutingOperationInputOutputLineNum)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            var routings = Serializer.ToModel(manufacturingOrder);
            var res1 = routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (res1 == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The input/output line is searched only inside the list of the operation found above,
            // so the same line number under another operation does not match.
            var res = res1.RoutingOperationInputOutput.FirstOrDefault(item => RoutingOperationInputOutputLineNum == item.U_LineNum);
            if (res == null)
            {
                throw new NotFoundException("RoutingOperationInputOutput", "RoutingOperationInputOutput");
            }
            // Wrapping the single match in SingleResult lets OData apply query options to it and
            // return one entity.
            return SingleResult.Create(new List<ManufacturingOrderRoutingOperationInputOutput> { res }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput")]
        public IHttpActionResult PostManufacturingOrderRoutingOperationInputOutput([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, ManufacturingOrderRoutingOperationInputOutput model)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutput)) as ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutput, IManufacturingOrderRoutingOperationInputOutput>;
            // The parent operation is checked first, so an input/output line is never added under
            // an operation that does not exist.
            var RoutingOperations = manufacturingOrder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Add creates a new row in the order's input/output collection, and SetCurrentLine
            // with Count - 1 moves the cursor to that last row. For example, with three rows
            // before the call, Count is four and index 3 is selected. The property sets and
            // FillNew that follow all write to that selected row.
            manufacturingOrder.RoutingOperationInputOutput.Add();
            manufacturingOrder.RoutingOperationInputOutput.SetCurrentLine(manufacturingOrder.RoutingOperationInputOutput.Count - 1);
            // The parent operation's routing operation code and operation code are copied onto the
            // new row, linking it to that operation.
            manufacturingOrder.RoutingOperationInputOutput.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            manufacturingOrder.RoutingOperationInputOutput.U_OprCode = RoutingOperations.U_OprCode;
            childSerializer.FillNew(manufacturingOrder.RoutingOperationInputOutput, model);

            this.Update(manufacturingOrder);
            // The response is built from the current row, which is still the newly added line.
            return Ok(childSerializer.ToModel(manufacturingOrder.RoutingOperationInputOutput));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})")]
        public IHttpActionResult PutManufacturingOrderRoutingOperationInputOutput([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, ManufacturingOrderRoutingOperationInputOutput model)
        {
            var manufacturingOrder = GetObjectInstance(DocEntry);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutput)) as ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutput, IManufacturingOrderRoutingOperationInputOutput>;
            var RoutingOperations = manufacturingOrder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // Input/output lines sit in one flat collection on the order, so a line number alone
            // is not enough. The match also needs the parent operation's routing code, routing
            // operation code and operation code.
            IManufacturingOrderRoutingOperationInputOutput found = manufacturingOrder.RoutingOperationInputOutput.FirstOrDefault(item => RoutingOperationInputOutputLineNum == item.U_LineNum &&
                RoutingOperations.U_RtgCode == (string)item.U_RtgCode &&
                RoutingOperations.U_RtgOprCode == item.U_RtgOprCode &&
                RoutingOperations.U_OprCode == (string)item.U_OprCode);
            if (found == null)
            {
                throw new NotFoundException("RoutingOperationInputOutput not found", "RoutingOperationInputOutput not found");
            }
            // Only the matched input/output row is overwritten by the model; the parent operation
            // row is left unchanged.
            childSerializer.Update(found, model);

            this.Update(manufacturingOrder);
            return Ok(childSerializer.ToModel(found));
        }
    }
}

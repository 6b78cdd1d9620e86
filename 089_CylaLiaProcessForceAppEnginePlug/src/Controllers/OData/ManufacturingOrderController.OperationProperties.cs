/*
 * Exposes OData actions on one manufacturing order's routing operations: create, replace, patch
 * and delete the operation's property rows, and read and create its relation rows. Each action
 * loads the order by DocEntry with GetObjectInstance and finds the parent routing operation by its
 * U_LineNum, not by its position. Every write then changes the order's child collections in memory
 * and saves the whole order with Update. Property rows are tied to an operation through its
 * routing and operation codes, and relation rows through U_BaseLine; writes use a child-bean
 * serializer, while reads turn the whole order into a model.
 */
using System.Linq;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {

        /// <summary>
        /// Appends a property row under the given routing operation, links it to that operation's
        /// codes, fills it from the request body, saves the order and returns the new row as a
        /// model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties")]
        public IHttpActionResult
            PostManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, ManufacturingOrderRoutingOperationProperties model)

        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            // The serializer handler is keyed by the bean interface type, and the result is cast
            // to the child-bean serializer that provides FillNew, Update and ToModel.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationProperties, IManufacturingOrderRoutingOperationProperties>;
            // Operations are matched on U_LineNum, so a route key of 5 selects the row whose
            // U_LineNum is 5 wherever it sits; no match raises NotFoundException before anything
            // is changed.
            var RoutingOperations = manufacturingorder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The child collection works as a cursor: Add appends a row, and SetCurrentLine(Count
            // - 1) moves onto it, so the setters below and FillNew write to the new row; with 3
            // rows before, Count becomes 4 and the cursor goes to index 3.
            manufacturingorder.RoutingOperationProperties.Add();
            manufacturingorder.RoutingOperationProperties.SetCurrentLine(manufacturingorder.RoutingOperationProperties.Count - 1);
            // Copying the parent's codes onto the row is what links it to this operation.
            manufacturingorder.RoutingOperationProperties.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            manufacturingorder.RoutingOperationProperties.U_OprCode = RoutingOperations.U_OprCode;
            serializer.FillNew(manufacturingorder.RoutingOperationProperties, model);
            // Nothing is saved until the whole order is written back here; the response is then
            // built from the current row.
            Update(manufacturingorder);
            return Ok(serializer.ToModel(manufacturingorder.RoutingOperationProperties));
        }

        /// <summary>
        /// Replaces the fields of one existing property row of the given operation with the request
        /// body and saves the order.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult
            PutManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum, ManufacturingOrderRoutingOperationProperties model)
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationProperties, IManufacturingOrderRoutingOperationProperties>;
            var RoutingOperations = manufacturingorder.RoutingOperations.FirstOrDefault(item =>
                RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // A property row matches only if its U_LineNum equals the route key and its U_RtgCode,
            // U_RtgOprCode and U_OprCode equal the parent operation's, so a row with the same line
            // number under another operation is not selected.
            var routingOperationProperty = manufacturingorder.RoutingOperationProperties.FirstOrDefault(item =>
                RoutingOperationPropertiesLineNum == item.U_LineNum &&
                RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode &&
                RoutingOperations.U_OprCode == item.U_OprCode);
            if (routingOperationProperty == null)
            {
                throw new NotFoundException("RoutingOperationProperties not found", "RoutingOperationProperties not found");
            }
            // Update writes the model's values onto the found row bean.
            serializer.Update(routingOperationProperty, model);
            Update(manufacturingorder);
            return Ok(serializer.ToModel(routingOperationProperty));
        }

        /// <summary>
        /// Applies a partial update to one property row: only the fields sent in the delta change.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult PatchManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum, DeepDelta<ManufacturingOrderRoutingOperationProperties> model)
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationProperties, IManufacturingOrderRoutingOperationProperties>;
            var RoutingOperations = manufacturingorder.RoutingOperations.FirstOrDefault(item =>
                RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var routingOperationProperty = manufacturingorder.RoutingOperationProperties.FirstOrDefault(item =>
                RoutingOperationPropertiesLineNum == item.U_LineNum &&
            RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode &&
                RoutingOperations.U_OprCode == item.U_OprCode);
            if (routingOperationProperty == null)
            {
                throw new NotFoundException("RoutingOperationProperties", "RoutingOperationProperties");
            }
            // The row is first turned into a full model, the delta overwrites just its sent
            // fields, and the merged model is written back, so fields left out of the request keep
            // their stored values.
            var deltaModel = serializer.ToModel(routingOperationProperty);
            model.Patch(deltaModel);
            serializer.Update(routingOperationProperty, deltaModel);
            Update(manufacturingorder);
            return Ok(serializer.ToModel(routingOperationProperty));
        }

        /// <summary>
        /// Removes one property row of the given operation and saves the order; the response has no
        /// body.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum)
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            var RoutingOperations = manufacturingorder.RoutingOperations.FirstOrDefault(item =>
                RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Searches the master bean's child rows instead of the collection so that the match
            // gives a row position for DelRowAtPos; rows are compared on the same three codes and
            // line number as in Put and Patch, and IsRowFilled leaves out empty rows.
            var routingOperationProperty = (manufacturingorder.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IManufacturingOrderRoutingOperationProperties).U_RtgCode == RoutingOperations.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationProperties).U_RtgOprCode == RoutingOperations.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationProperties).U_OprCode == RoutingOperations.U_OprCode && (childBean as IManufacturingOrderRoutingOperationProperties).U_LineNum == RoutingOperationPropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (routingOperationProperty != null)
            {
                // CurrentPosition is the matched row's index, which DelRowAtPos needs to remove
                // it.
                var index = (routingOperationProperty as IAdvancedUDOChildBean).CurrentPosition;
                manufacturingorder.RoutingOperationProperties.DelRowAtPos(index);
            }
            else
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The deletion only takes effect in storage when the order is saved.
            Update(manufacturingorder);
            return Ok();
        }

        /// <summary>
        /// Returns all relation rows of one routing operation; EnableQuery applies the request's
        /// OData query options to the result, with expansions up to 10 levels deep.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations")]
        public IQueryable<ManufacturingOrderRoutingOperationRelations> GetManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum )
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            // Reads go through the controller's Serializer, which turns the whole order into a
            // model; the operation is looked up among the model's RoutingOperations, and its
            // nested RoutingOperationRelations are returned.
            var routingoperationsModel = (Serializer.ToModel(manufacturingorder)).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (routingoperationsModel == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            return routingoperationsModel.RoutingOperationRelations.AsQueryable();
        }

        /// <summary>
        /// Returns one relation row of one routing operation, found by its U_LineNum inside that
        /// operation's relations.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations({RoutingOperationRelationsLineNum})")]
        public SingleResult<ManufacturingOrderRoutingOperationRelations> GetManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationRelationsLineNum)
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            var routingoperationsModel = (Serializer.ToModel(manufacturingorder)).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (routingoperationsModel == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var outputRoutingOperationRelations = routingoperationsModel.RoutingOperationRelations.FirstOrDefault(item => RoutingOperationRelationsLineNum == item.U_LineNum);
            if (outputRoutingOperationRelations == null)
            {
                throw new NotFoundException("RoutingOperationRelations", "RoutingOperationRelations");
            }
            // SingleResult needs a queryable, so the found row is wrapped in a one-element array,
            // which lets the query options still apply to it.
            return SingleResult.Create((new[] { outputRoutingOperationRelations }).AsQueryable());
        }

        /// <summary>
        /// Appends a relation row to the order, links it to the given routing operation and fills
        /// it from the request body.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations")]
        public IHttpActionResult
            PostManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, ManufacturingOrderRoutingOperationRelations model)
        {
            var manufacturingorder = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationRelations, IManufacturingOrderRoutingOperationRelations>;
            var parentLine = manufacturingorder.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (parentLine == null)
            {
                throw new NotFoundException("RoutingOperations","RoutingOperations" );
            }
            // As with property rows, Add and SetCurrentLine(Count - 1) put the cursor on the new
            // row before any value is set.
            manufacturingorder.RoutingOperationRelations.Add();
            manufacturingorder.RoutingOperationRelations.SetCurrentLine(manufacturingorder.RoutingOperationRelations.Count - 1);
            manufacturingorder.RoutingOperationRelations.U_BaseLine = parentLine.U_LineNum;
            serializer.FillNew(manufacturingorder.RoutingOperationRelations, model);
            // The order is saved before the new row is returned as a model.
            Update(manufacturingorder);
            return Ok(serializer.ToModel(manufacturingorder.RoutingOperationRelations));
        }

    }
}

/*
 * Serves OData endpoints for rows nested under one routing operation of a manufacturing order:
 * relation rows can be replaced, patched and deleted, and resource rows can be listed, read, added
 * and replaced. Every action loads the order by DocEntry and then finds the parent operation by
 * its U_LineNum; if the operation or the child row is missing, it throws NotFoundException. Write
 * actions get a child serializer from ISerializerHandler, change the row on the loaded order, and
 * pass the whole order to Update. The response is then built by converting the changed row back to
 * a model. Read actions convert the whole order to a model first and search its nested collections
 * in memory.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using ManufacturingOrderModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController :
        ProcessForceODataController<ManufacturingOrderModel, IManufacturingOrder, int>
    {
        /// <summary>
        /// Replaces every field of one relation row with the request body, through the serializer's
        /// Update.
        /// </summary>
        [HttpPut, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations({RoutingOperationRelationsLineNum})")]
        public IHttpActionResult PutManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationRelationsLineNum, ManufacturingOrderRoutingOperationRelations model)
        {
            var DI = this.GetObjectInstance(DocEntry);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationRelations, IManufacturingOrderRoutingOperationRelations>;
            var RoutingOperations = DI.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // A relation belongs to an operation when its U_BaseLine equals that operation's
            // U_LineNum. For example, operation 2 and relation 5 match the row with U_LineNum 5
            // and U_BaseLine 2, so a relation line number used under another operation is not
            // found here.
            var obj = DI.RoutingOperationRelations.FirstOrDefault(item => RoutingOperationRelationsLineNum == item.U_LineNum && RoutingOperations.U_LineNum == item.U_BaseLine);
            if (obj == null)
            {
                throw new NotFoundException("RoutingOperationRelations not found", "RoutingOperationRelations not found");
            }
            // The row is changed before the order is passed to Update, and the reply is built
            // afterwards, so the returned model shows the row as it is after Update.
            serializer.Update(obj, model);
            Update(DI);
            return Ok(serializer.ToModel(obj));
        }

        /// <summary>
        /// Partial update: only the properties carried in the DeepDelta change, and all other
        /// fields keep their current values.
        /// </summary>
        [HttpPatch, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations({RoutingOperationRelationsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationRelationsLineNum, DeepDelta<ManufacturingOrderRoutingOperationRelations> model)
        {
            var DI = GetObjectInstance(DocEntry);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationRelations, IManufacturingOrderRoutingOperationRelations>;
            var RoutingOperations = DI.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Uses the same relation match as the PUT action, on U_LineNum and U_BaseLine.
            var obj = DI.RoutingOperationRelations.FirstOrDefault(item => RoutingOperationRelationsLineNum == item.U_LineNum && RoutingOperations.U_LineNum == item.U_BaseLine);
            if (obj == null)
            {
                throw new NotFoundException("RoutingOperationRelations", "RoutingOperationRelations");
            }
            // The current row is first read into a model so that the delta has a complete object
            // to patch.
            var recObj = serializer.ToModel(obj);
            model.Patch(recObj);
            // The whole patched model is written back, so fields the client did not send are
            // rewritten with their existing values.
            serializer.Update(obj, recObj);
            Update(DI);
            return Ok(serializer.ToModel(obj));
        }


        /// <summary>
        /// Deletes one relation row from the order and returns an empty Ok once the order has been
        /// passed to Update.
        /// </summary>
        [HttpDelete, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationRelations({RoutingOperationRelationsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderRoutingOperationRelations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationRelationsLineNum)
        {
            var DI = GetObjectInstance(DocEntry);
            var RoutingOperations = DI.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The search runs over the master bean's Childs instead of the typed collection,
            // because the deletion needs each child's CurrentPosition. IsRowFilled skips rows with
            // no data, so only a filled row whose U_BaseLine and U_LineNum both match can be
            // deleted.
            var RoutingOperationRelations = (DI.RoutingOperationRelations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IManufacturingOrderRoutingOperationRelations).U_BaseLine == RoutingOperations.U_LineNum && (childBean as IManufacturingOrderRoutingOperationRelations).U_LineNum == RoutingOperationRelationsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (RoutingOperationRelations != null)
            {
                // CurrentPosition is the row's index within the collection, and DelRowAtPos
                // removes the row at that index.
                var pos = (RoutingOperationRelations as IAdvancedUDOChildBean).CurrentPosition;
                DI.RoutingOperationRelations.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("RoutingOperationRelations", "RoutingOperationRelations");
            }
            Update(DI);
            return Ok();
        }

        /// <summary>
        /// Returns the operation's resources as IQueryable, so EnableQuery can apply the client's
        /// query options to them in memory, with expansion up to depth 10.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10), HttpGet, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources")]
        public IQueryable<ManufacturingOrderRoutingOperationResources> GetManufacturingOrderRoutingOperationResources([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum)
        {
            var DI = GetObjectInstance(DocEntry);
            // In the converted model, resources are nested inside each operation. On the loaded
            // order, they are one flat collection that has to be matched by codes, as the PUT
            // action below does.
            var routingOperations = Serializer.ToModel(DI).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (routingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            return routingOperations.RoutingOperationResources.AsQueryable();
        }

        /// <summary>
        /// Returns one resource row, chosen by U_LineNum within the operation. Wrapping it in
        /// SingleResult lets EnableQuery still apply options such as $select and $expand to the
        /// single entity.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10), HttpGet, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public SingleResult<ManufacturingOrderRoutingOperationResources> GetManufacturingOrderRoutingOperationResources([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum)
        {
            var DI = GetObjectInstance(DocEntry);
            var modelRoutingOperations = Serializer.ToModel(DI).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (modelRoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var modelRoutingOperationResources = modelRoutingOperations.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (modelRoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            return SingleResult.Create(new[] { modelRoutingOperationResources }.AsQueryable());
        }

        /// <summary>
        /// Appends a resource row to the order and links it to the operation given in the route.
        /// </summary>
        [HttpPost, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources")]
        public IHttpActionResult PostManufacturingOrderRoutingOperationResources([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, ManufacturingOrderRoutingOperationResources model)
        {
            var DI = this.GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResources, IManufacturingOrderRoutingOperationResources>;
            var RoutingOperations = DI.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Add appends an empty row. SetCurrentLine then moves to the last index (with three
            // rows, Count - 1 is 2), so the following property sets and FillNew act on the new
            // row.
            DI.RoutingOperationResources.Add();
            DI.RoutingOperationResources.SetCurrentLine(DI.RoutingOperationResources.Count - 1);
            // Copying the operation's U_RtgOprCode and U_OprCode onto the new row ties the
            // resource to that operation. FillNew runs after these lines.
            DI.RoutingOperationResources.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            DI.RoutingOperationResources.U_OprCode = RoutingOperations.U_OprCode;
            serializer.FillNew(DI.RoutingOperationResources, model);
            this.Update(DI);
            // The reply serializes the collection object itself, that is, whichever line is
            // current after Update.
            return this.Ok(serializer.ToModel(DI.RoutingOperationResources));
        }

        /// <summary>
        /// Replaces every field of one resource row with the request body.
        /// </summary>
        [HttpPut, ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public IHttpActionResult PutManufacturingOrderRoutingOperationResources([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, ManufacturingOrderRoutingOperationResources model)
        {
            var DI = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResources, IManufacturingOrderRoutingOperationResources>;
            var RoutingOperations = DI.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // Resources have no base-line field, so a row is matched by its own U_LineNum together
            // with the operation's U_RtgCode, U_RtgOprCode and U_OprCode. All four values must be
            // equal.
            var obj = DI.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (obj == null)
            {
                throw new NotFoundException("RoutingOperationResources not found", "RoutingOperationResources not found");
            }
            serializer.Update(obj, model);
            Update(DI);
            return Ok(serializer.ToModel(obj));
        }
    }
}

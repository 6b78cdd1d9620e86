/*
 * Exposes OData endpoints that read and change property rows nested under a manufacturing order's
 * routing operations and their input/output rows. Each write handler gets the order for DocEntry
 * and finds the routing operation by U_LineNum. It then finds the input/output row that shares
 * that operation's codes, and finally the target property row matching those codes plus
 * U_IOOprCode and its own line number. These child rows sit in flat collections on the order, so
 * the code rebuilds the hierarchy by comparing code fields, and every successful write ends by
 * passing the whole order to Update. The GET handlers instead convert the whole order to a model
 * through Serializer and filter its nested lists by line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {
        #region RoutingOperations RoutingOperationInputOutput RoutingOperationInputOutputProperties

        /// <summary>
        /// Put overwrites the addressed row with the incoming model, saves the order and returns
        /// the row as it reads back through the serializer.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties({RoutingOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult PutManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, [FromODataUri] int RoutingOperationInputOutputPropertiesLineNum, ManufacturingOrderRoutingOperationInputOutputProperties model)
        {
            var objectInstance = GetObjectInstance(DocEntry);
            // The handler is asked by interface type, and the result is cast to the child-bean
            // serializer for this row type, which supplies Update and ToModel for a single row.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutputProperties, IManufacturingOrderRoutingOperationInputOutputProperties>;


            // Routing operations are matched on U_LineNum alone, read through the IUDOChildBean
            // view of each row.
            var RoutingOperations = objectInstance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // Input/output rows for the whole order share one collection, so the line number alone
            // is not unique. A row must also carry the parent operation's U_RtgCode, U_RtgOprCode
            // and U_OprCode. For example, LineNum 2 under an operation coded R1/10/OP matches only
            // a row with LineNum 2 and those same three codes.
            var RoutingOperationInputOutput = objectInstance.RoutingOperationInputOutput.FirstOrDefault(item => RoutingOperationInputOutputLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingOperationInputOutput not found", "RoutingOperationInputOutput not found");
            }

            // U_IOOprCode is added to the match, which ties the property row to this one
            // input/output row rather than to any row of the same operation.
            var obj = objectInstance.RoutingOperationInputOutputProperties.FirstOrDefault(item => RoutingOperationInputOutputPropertiesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperationInputOutput.U_RtgCode == item.U_RtgCode && RoutingOperationInputOutput.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationInputOutput.U_OprCode == item.U_OprCode && RoutingOperationInputOutput.U_IOOprCode == item.U_IOOprCode);
            if (obj == null)
            {
                throw new NotFoundException("RoutingOperationInputOutputProperties not found", "RoutingOperationInputOutputProperties not found");
            }
            // The serializer writes the model into the row held on the order, and
            // Update(objectInstance) then saves the whole order, so both calls are needed and must
            // come in this order.
            serializer.Update(obj, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(obj));

        }
        /// <summary>
        /// Patch changes only the fields sent in the delta and leaves the rest of the row as it is.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties({RoutingOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult PatchManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, [FromODataUri] int RoutingOperationInputOutputPropertiesLineNum, DeepDelta<ManufacturingOrderRoutingOperationInputOutputProperties> model)
        {
            var objectInstance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutputProperties, IManufacturingOrderRoutingOperationInputOutputProperties>;

            // Parent rows are located exactly as in Put, with shorter not-found messages.
            var RoutingOperations = objectInstance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationInputOutput = objectInstance.RoutingOperationInputOutput.FirstOrDefault(item => RoutingOperationInputOutputLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingOperationInputOutput", "RoutingOperationInputOutput");
            }

            var obj = objectInstance.RoutingOperationInputOutputProperties.FirstOrDefault(item => RoutingOperationInputOutputPropertiesLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperationInputOutput.U_RtgCode == item.U_RtgCode && RoutingOperationInputOutput.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationInputOutput.U_OprCode == item.U_OprCode && RoutingOperationInputOutput.U_IOOprCode == item.U_IOOprCode);
            if (obj == null)
            {
                throw new NotFoundException("RoutingOperationInputOutputProperties", "RoutingOperationInputOutputProperties");
            }
            // The row's current values are turned into a model first, so fields absent from the
            // delta keep their stored values once the model is written back.
            var convertModel = serializer.ToModel(obj);
            // The delta is applied to the model copy, and the row is only touched by the Update
            // call that follows.
            model.Patch(convertModel);
            serializer.Update(obj, convertModel);
            Update(objectInstance);
            return Ok(serializer.ToModel(obj));

        }
        /// <summary>
        /// Delete finds the parents the same way but searches the master bean's child list for the
        /// target, because that list exposes the position that DelRowAtPos needs.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationInputOutput({RoutingOperationInputOutputLineNum})/RoutingOperationInputOutputProperties({RoutingOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderRoutingOperationInputOutputProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationInputOutputLineNum, [FromODataUri] int RoutingOperationInputOutputPropertiesLineNum)
        {
            var objectInstance = GetObjectInstance(DocEntry);
            var RoutingOperations = objectInstance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == (item as IUDOChildBean).U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationInputOutput = objectInstance.RoutingOperationInputOutput.FirstOrDefault(item => RoutingOperationInputOutputLineNum == (item as IUDOChildBean).U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingOperationInputOutput", "RoutingOperationInputOutput");
            }

            // Childs is reached through the collection's IMasterBean. A child matches on the four
            // codes of the input/output row, the requested line number and IsRowFilled, so
            // children for which IsRowFilled is false are never chosen.
            var foundBean = ((objectInstance.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean as IAdvancedUDOChildBean).Childs.FirstOrDefault(childBean => ((childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == RoutingOperationInputOutput.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == RoutingOperationInputOutput.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == RoutingOperationInputOutput.U_OprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == RoutingOperationInputOutput.U_IOOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_LineNum == RoutingOperationInputOutputPropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (foundBean != null)
            {
                // CurrentPosition of the matched child is the index handed to DelRowAtPos.
                var index = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.RoutingOperationInputOutputProperties.DelRowAtPos(index);
            }
            else
            {
                // Throwing here means no row is removed and Update is never called.
                throw new NotFoundException("RoutingOperationInputOutput", "RoutingOperationInputOutput");
            }
            // The deletion is only in memory until the whole order is saved.
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Returns every property row of one routing operation, and EnableQuery applies OData query
        /// options to the result with expansion up to 10 levels.
        /// </summary>
        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<ManufacturingOrderRoutingOperationProperties> GetManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum)
        {
            var objectInstance = GetObjectInstance(DocEntry);
            // The controller's own Serializer converts the whole order, and in that model the
            // property rows are already nested under each operation, so no code matching is
            // needed.
            var RoutingOperations = Serializer.ToModel(objectInstance).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // An operation with no property rows gives an empty result rather than a not-found
            // error.
            return RoutingOperations.RoutingOperationProperties.AsQueryable();

        }
        /// <summary>
        /// Returns one property row, chosen by its U_LineNum inside the operation's nested list.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]

        public SingleResult<ManufacturingOrderRoutingOperationProperties> GetManufacturingOrderRoutingOperationProperties([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum)
        {
            var objectInstance = GetObjectInstance(DocEntry);
            var RoutingOperations = Serializer.ToModel(objectInstance).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            var RoutingOperationProperties = RoutingOperations.RoutingOperationProperties.FirstOrDefault(item => RoutingOperationPropertiesLineNum == item.U_LineNum);
            if (RoutingOperationProperties == null)
            {
                throw new NotFoundException("RoutingOperationProperties", "RoutingOperationProperties");

            }

            // The row is wrapped in a one-element queryable so that SingleResult and EnableQuery
            // can still apply options such as select and expand to it.
            return SingleResult.Create(new System.Collections.Generic.List<ManufacturingOrderRoutingOperationProperties>() { RoutingOperationProperties }.AsQueryable());

        }

        #endregion
    }
}

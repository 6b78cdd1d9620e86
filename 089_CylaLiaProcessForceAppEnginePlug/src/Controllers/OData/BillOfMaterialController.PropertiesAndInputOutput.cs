/*
 * Serves OData PUT, PATCH and DELETE for one routing operation property row of a bill of material,
 * and GET for routing operation input/output rows. Each action loads the document by Code and then
 * walks down the nesting: the routing by line number, the operation by line number within that
 * routing's code, then the target row. The write actions change the child bean in place and then
 * call Update on the whole document, so a child row is saved only through its parent. The GET
 * actions serialize the whole document to a model and navigate its nested collections instead of
 * the beans.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        /// <summary>
        /// Overwrites one property row from the full model in the body, saves the document, and
        /// returns the row re-serialized after the save so the client sees the stored values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult PutBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum, BillOfMaterialRoutingOperationProperties model)
        {
            var entity = GetObjectInstance(Code);

            // The serializer is looked up by the bean interface type and cast to the child-bean
            // serializer, whose Update and ToModel are the only members used below.
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationProperties)) as global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationProperties, IBillOfMaterialRoutingOperationProperties>;

            // Routing rows are matched on U_LineNum alone, so the first routing with that line
            // number wins.
            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings not found", "Routings not found");

            // Operations sit in one flat collection on the document, so the U_RtgCode filter
            // limits the line-number lookup to operations of the routing found above.
            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum &&
                                                                                    Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");

            // A property row is identified by three values: routing code, operation code and its
            // own line number. For example,
            // Routings(1)/RoutingOperations(2)/RoutingOperationProperties(3) takes the routing
            // with U_LineNum 1, then that routing's operation with U_LineNum 2, then the property
            // row with U_LineNum 3 carrying both of that operation's codes.
            var childEntity = entity.RoutingOperationProperties.FirstOrDefault(item => RoutingOperationPropertiesLineNum == item.U_LineNum &&
                                                                                       RoutingOperations.U_RtgCode == item.U_RtgCode &&
                                                                                       RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (childEntity == null)
                throw new NotFoundException("RoutingOperationProperties not found", "RoutingOperationProperties not found");

            // The bean is changed first and the document saved after, because Update persists the
            // parent and the child row only reaches storage through it.
            serializer.Update(childEntity, model);

            Update(entity);

            return Ok(serializer.ToModel(childEntity));
        }

        /// <summary>
        /// Applies a partial update: only properties present in the delta change, and every other
        /// field keeps its current value.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum, DeepDelta<BillOfMaterialRoutingOperationProperties> model)
        {
            var entity = GetObjectInstance(Code);

            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationProperties)) as global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationProperties, IBillOfMaterialRoutingOperationProperties>;

            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum &&
                                                                    Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            var childEntity = entity.RoutingOperationProperties.FirstOrDefault(item => RoutingOperationPropertiesLineNum == item.U_LineNum &&
                                                                       RoutingOperations.U_RtgCode == item.U_RtgCode &&
                                                                       RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);

            if (childEntity == null)
                throw new NotFoundException("RoutingOperationProperties", "RoutingOperationProperties");

            // The current row is first turned into a model so the delta has a complete base;
            // unsent properties come from here.
            var childModel = serializer.ToModel(childEntity);

            // Patch writes only the changed properties of the delta onto childModel.
            model.Patch(childModel);

            // The merged model is then written back onto the same bean, the same way PUT writes
            // its body.
            serializer.Update(childEntity, childModel);

            Update(entity);

            return Ok(serializer.ToModel(childEntity));
        }

        /// <summary>
        /// Removes one property row from the document and saves the document; the response has no
        /// body.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum)
        {
            var entity = GetObjectInstance(Code);

            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum &&
                                                                       Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // The search runs over the master bean's full child list rather than the typed
            // collection, so the found bean can report its CurrentPosition. IsRowFilled skips
            // unfilled rows, so only an existing row with the same routing code, operation code
            // and line number is matched.
            var deleteRow = (entity.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == RoutingOperations.U_RtgCode
            && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == RoutingOperations.U_RtgOprCode
            && (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == RoutingOperationPropertiesLineNum
            && ((childBean as IAdvancedUDOChildBean).IsRowFilled()));

            if (deleteRow != null)
            {
                // CurrentPosition gives the row's position, and DelRowAtPos deletes by position
                // rather than by key.
                int row = (deleteRow as IAdvancedUDOChildBean).CurrentPosition;

                entity.RoutingOperationProperties.DelRowAtPos(row);
            }
            else
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // The deletion is held on the in-memory document until this save.
            Update(entity);

            return Ok();
        }

        /// <summary>
        /// Returns every input/output row of one routing operation. EnableQuery applies the
        /// request's OData query options to the returned IQueryable and allows expansion up to 10
        /// levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput")]
        public IQueryable<BillOfMaterialRoutingOperationInputOutput> GetBillOfMaterialRoutingOperationInputOutput([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum)
        {
            var document = GetObjectInstance(Code);

            // Unlike the write actions, this lookup works on the serialized model, where
            // operations are nested under their routing.
            var entity = Serializer.
                ToModel(document).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
                throw new NotFoundException("Routings", "Routings");

            // Operations here are matched by line number alone because the model's Routings entry
            // already holds only that routing's operations.
            var childEntity = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (childEntity == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // The in-memory list is wrapped as IQueryable, so filtering, ordering and paging from
            // the query run in memory over these rows.
            return childEntity.RoutingsOperationInputOutput.AsQueryable();
        }

        /// <summary>
        /// Returns one input/output row addressed by its line number, after the same routing and
        /// operation lookup as the collection action.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperationInputOutput> GetBillOfMaterialRoutingOperationInputOutput([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum)
        {
            var document = GetObjectInstance(Code);

            var entity = Serializer.
                ToModel(document).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
                throw new NotFoundException("Routings", "Routings");

            var childEntity = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (childEntity == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // The first input/output row of the operation with the requested U_LineNum is
            // returned, and a missing row gives NotFoundException.
            var inputOutput = childEntity.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum);
            if (inputOutput == null)
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");

            // The single row is wrapped in a one-element queryable so EnableQuery can still apply
            // options such as select and expand to it.
            return SingleResult.Create(new[] { inputOutput }.AsQueryable());
        }
    }
}

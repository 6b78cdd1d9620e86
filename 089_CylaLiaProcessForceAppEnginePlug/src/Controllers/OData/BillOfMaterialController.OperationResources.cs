/*
 * Exposes OData endpoints for the routing operations and routing operation resources nested under
 * a bill of material identified by Code. Each method starts by loading the document with
 * GetObjectInstance(Code) and throws NotFoundException when a level of the route path cannot be
 * matched. The GET methods serialize the whole document with Serializer.ToModel and walk its
 * nested Routings, RoutingOperations and RoutingOperationResources by U_LineNum. The write methods
 * work on the live document's flat child collections instead, tying children to parents through
 * U_RtgCode and U_RtgOprCode, then persist with Update(instance).
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        #region 'RoutingOperations'

        /// <summary>
        /// Deletes one routing operation: the routing is chosen by its line number, and the
        /// operation by its line number within that routing.
        /// </summary>
        [System.Web.Http.HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})")]
        public System.Web.Http.IHttpActionResult DeleteBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum)
        {
            var instance = GetObjectInstance(Code);

            // Only the matched routing's U_RtgCode is used afterwards, to pick operations that
            // belong to it.
            var Routings = instance.Routings.FirstOrDefault((item) => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            var RoutingOperations = (instance.RoutingOperations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                                     ((childBean as IBillOfMaterialRoutingOperations).U_RtgCode) == Routings.U_RtgCode &&
                                      (childBean as IBillOfMaterialRoutingOperations).U_LineNum == RoutingOperationsLineNum &&
                                       (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (RoutingOperations != null)
            {
                // DelRowAtPos removes rows by position, not by line number, so the matched bean's
                // CurrentPosition supplies that position.
                int pos = (RoutingOperations as IAdvancedUDOChildBean).CurrentPosition;
                instance.RoutingOperations.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("Routings", "Routings");
            }

            // The row removal is only persisted here; if this call is skipped, the deletion stays
            // in the in-memory document.
            Update(instance);

            return Ok();
        }

        #endregion 'RoutingOperations'

        #region 'RoutingOperationResources'

        /// <summary>
        /// Lists the resources of one operation. EnableQuery applies the request's OData query
        /// options to the returned IQueryable and allows expansions up to 10 levels deep.
        /// </summary>
        [System.Web.Http.HttpGet]
        [Microsoft.AspNet.OData.EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources")]
        public System.Linq.IQueryable<BillOfMaterialRoutingOperationResources> GetBillOfMaterialRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // The serialized model already nests operations under their routing and resources
            // under their operation, so plain line-number lookups are enough here without
            // comparing routing or operation codes.
            var eModel = Serializer.ToModel(instance);

            var Routings = eModel.Routings.FirstOrDefault((item) => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault((item) => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // An existing operation with no resources yields an empty result rather than
            // NotFoundException.
            return RoutingOperations.RoutingOperationResources.AsQueryable();
        }

        /// <summary>
        /// Returns a single resource, walking the same nested path as the list overload and then
        /// matching the resource by its line number.
        /// </summary>
        [System.Web.Http.HttpGet]
        [Microsoft.AspNet.OData.EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public System.Web.Http.SingleResult<BillOfMaterialRoutingOperationResources> GetBillOfMaterialRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum)
        {
            var instance = GetObjectInstance(Code);
            var eModel = Serializer.ToModel(instance);

            var Routings = eModel.Routings.FirstOrDefault((item) => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault((item) => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = RoutingOperations.RoutingOperationResources.FirstOrDefault((item) => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }

            // SingleResult needs an IQueryable, so the one matched resource is wrapped in a
            // one-element list that EnableQuery can still apply select and expand options to.
            return System.Web.Http.SingleResult.Create(new System.Collections.Generic.List<BillOfMaterialRoutingOperationResources>() { RoutingOperationResources }.AsQueryable());
        }

        /// <summary>
        /// Adds a new resource under the operation addressed by the routing and operation line
        /// numbers.
        /// </summary>
        [System.Web.Http.HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources")]
        public System.Web.Http.IHttpActionResult PostBillOfMaterialRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, BillOfMaterialRoutingOperationResources model)
        {
            var instance = GetObjectInstance(Code);
            // Gets the child serializer for the resource type from the serializer handler. The as
            // cast gives null if the handler returns a serializer of another type.
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>()
                 .Get(typeof(IBillOfMaterialRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperationResources>);

            var Routings = instance.Routings.FirstOrDefault((item) => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            // RoutingOperations is a flat collection across all routings, so the operation must
            // match both the requested line number and the routing's code.
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault((item) => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // Add appends a row, and SetCurrentLine moves the cursor to it at index Count - 1. For
            // example, with 3 existing rows, Add makes 4 and the current line becomes 3. The
            // property setters and FillNew below then write into that new row.
            instance.RoutingOperationResources.Add();
            instance.RoutingOperationResources.SetCurrentLine(instance.RoutingOperationResources.Count - 1);

            // Copying the operation's routing and operation codes onto the new row is what links
            // it to its parent. Later PUT and PATCH lookups find resources by these two codes.
            instance.RoutingOperationResources.U_RtgCode = RoutingOperations.U_RtgCode;
            instance.RoutingOperationResources.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            serializer.FillNew(instance.RoutingOperationResources, model);

            Update(instance);

            // The response is built from the current row after the document has been saved.
            var entity = serializer.ToModel(instance.RoutingOperationResources);
            return Ok(entity);
        }

        /// <summary>
        /// Replaces an existing resource's values with the posted model via serializer.Update, then
        /// saves the document.
        /// </summary>
        [System.Web.Http.HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public System.Web.Http.IHttpActionResult PutBillOfMaterialRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, BillOfMaterialRoutingOperationResources model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>()
                 .Get(typeof(IBillOfMaterialRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperationResources>);

            var Routings = instance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            // A resource is identified by its line number together with both parent codes, since
            // the resource collection also spans every operation of every routing.
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources not found", "RoutingOperationResources not found");
            }

            // The child bean is changed first, and only the following Update(instance) persists
            // that change with the document.
            serializer.Update(RoutingOperationResources, model);
            Update(instance);

            var entity = serializer.ToModel(RoutingOperationResources);
            return Ok(entity);
        }

        /// <summary>
        /// Applies a partial update: only the properties the client sent are changed.
        /// </summary>
        [System.Web.Http.HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public System.Web.Http.IHttpActionResult PatchBillOfMaterialRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<BillOfMaterialRoutingOperationResources> model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>()
                 .Get(typeof(IBillOfMaterialRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperationResources>);

            var Routings = instance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }

            // Reads the resource's current values into a model, lets the delta overwrite just the
            // properties it carries, and writes the merged model back. As a result, properties
            // missing from the request keep their stored values.
            var eModel = serializer.ToModel(RoutingOperationResources);
            model.Patch(eModel);
            serializer.Update(RoutingOperationResources, eModel);

            Update(instance);
            // The result is re-serialized after the save, so it shows the stored state rather than
            // the request body.
            return Ok(serializer.ToModel(RoutingOperationResources));
        }

        #endregion 'RoutingOperationResources'
    }
}

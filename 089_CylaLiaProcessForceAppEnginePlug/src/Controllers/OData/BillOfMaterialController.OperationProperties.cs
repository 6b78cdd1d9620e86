/*
 * Serves OData endpoints for rows nested deep inside a bill-of-material document: patch and delete
 * of resource properties under a routing operation resource, and list, get and create of
 * properties under a routing operation. The write endpoints load the document bean with
 * GetObjectInstance. They find each parent level in the document's flat child collections by line
 * number plus the codes carried down from the row found just above, then change the child bean and
 * save through Update on the whole document. The read endpoints instead serialize the whole
 * document to a model and walk its nested collections by line number alone. A missing level at any
 * step raises NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        /// <summary>
        /// Returns 200 with the patched row, or NotFoundException if any level of the path has no
        /// match.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties({RoutingsOperationResourcePropertiesLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperationResourceProperties(
            [FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingsOperationResourcePropertiesLineNum,
            DeepDelta<BillOfMaterialRoutingOperationResourceProperties> model)
        {
            IBillOfMaterial instance = this.GetObjectInstance(Code);

            // The serializer maps between the resource-property child bean and its model type, and
            // is used for the read, write-back and response steps below.
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResourceProperties, IBillOfMaterialRoutingOperationResourceProperties>;
            var Routings = instance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException(nameof(Routings), nameof(Routings));
            }
            // An operation row must match both the requested line number and the routing code of
            // the routing found above, so an operation with the same line number under another
            // routing is not picked.
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException(nameof(RoutingOperations), nameof(RoutingOperations));
            }
            // Resource rows are tied to their operation by two codes, routing code and operation
            // code, on top of the line number.
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException(nameof(RoutingOperationResources), nameof(RoutingOperationResources));
            }
            // The property row stores the resource code in U_RtOpRscCode, which is compared with
            // the resource row's U_RtgOprRscCode; the field names differ but hold the same key.
            var RoutingsOperationResourceProperties = instance.RoutingsOperationResourceProperties.FirstOrDefault(item => RoutingsOperationResourcePropertiesLineNum == item.U_LineNum && RoutingOperationResources.U_RtgCode == item.U_RtgCode && RoutingOperationResources.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationResources.U_RtgOprRscCode == item.U_RtOpRscCode);
            if (RoutingsOperationResourceProperties == null)
            {
                throw new NotFoundException(nameof(RoutingsOperationResourceProperties), nameof(RoutingsOperationResourceProperties));
            }
            // The current bean is first turned into a full model so that Patch only overwrites the
            // fields sent in the delta and all others keep their stored values.
            var dataItem = serializer.ToModel(RoutingsOperationResourceProperties);
            model.Patch(dataItem);
            // The patched model is written back onto the child bean; the change reaches storage
            // only through the document-level Update that follows.
            serializer.Update(RoutingsOperationResourceProperties, dataItem);
            Update(instance);
            // The response is built from the bean after Update, so it shows the values as held on
            // the bean rather than the incoming delta.
            return Ok(serializer.ToModel(RoutingsOperationResourceProperties));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties({RoutingsOperationResourcePropertiesLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationResourceProperties(
            [FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingsOperationResourcePropertiesLineNum)
        {
            IBillOfMaterial instance = this.GetObjectInstance(Code);

            var Routings = instance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException(nameof(Routings), nameof(Routings));
            }
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException(nameof(RoutingOperations), nameof(RoutingOperations));
            }
            var RoutingOperationResources = instance.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException(nameof(RoutingOperationResources), nameof(RoutingOperationResources));
            }

            // The property row is searched among every child bean of the master document, matched
            // on routing, operation and resource codes plus line number, and IsRowFilled skips
            // empty rows.
            var result = (instance.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == RoutingOperationResources.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == RoutingOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == RoutingOperationResources.U_RtgOprRscCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == RoutingsOperationResourcePropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (result != null)
            {
                // Deletion works by the row's position in the collection, not by its line number,
                // so the matched bean's CurrentPosition is passed to DelRowAtPos.
                var resultPosition = (result as IAdvancedUDOChildBean).CurrentPosition;
                instance.RoutingsOperationResourceProperties.DelRowAtPos(resultPosition);
            }
            else
            {
                throw new NotFoundException(nameof(RoutingOperationResources), nameof(RoutingOperationResources));
            }

            // The removal is saved through the document's Update, as with the patch.
            Update(instance);
            return Ok();
        }

        /// <summary>
        /// EnableQuery lets OData apply $filter, $expand and similar options to the returned
        /// queryable, with expansion nested at most ten levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties")]
        public IQueryable<BillOfMaterialRoutingOperationProperties> GetBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum)
        {
            var instance = this.GetObjectInstance(Code);
            // Reads go through the serialized model, where operations already sit under their
            // routing, so line numbers alone are enough and no code comparison is needed.
            var instanceModel = Serializer.ToModel(instance);

            var Routings = instanceModel.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException(nameof(Routings), nameof(Routings));
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException(nameof(RoutingOperations), nameof(RoutingOperations));
            }

            // The queryable wraps an in-memory list, so query options run after the whole document
            // has been loaded and serialized.
            return RoutingOperations.RoutingOperationProperties.AsQueryable<BillOfMaterialRoutingOperationProperties>();
        }

        /// <summary>
        /// Same walk as the list endpoint with one more level that picks a single property row by
        /// its line number.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties({RoutingOperationPropertiesLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperationProperties> GetBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationPropertiesLineNum)
        {
            var instance = this.GetObjectInstance(Code);
            var instanceModel = Serializer.ToModel(instance);

            var Routings = instanceModel.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException(nameof(Routings), nameof(Routings));
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException(nameof(RoutingOperations), nameof(RoutingOperations));
            }
            var RoutingOperationProperties = RoutingOperations.RoutingOperationProperties.FirstOrDefault(item => RoutingOperationPropertiesLineNum == item.U_LineNum);
            if (RoutingOperationProperties == null)
            {
                throw new NotFoundException(nameof(RoutingOperationProperties), nameof(RoutingOperationProperties));
            }
            // The row is wrapped in a one-item list because SingleResult needs a queryable; the
            // earlier throw means it never holds zero items.
            return SingleResult.Create(new List<BillOfMaterialRoutingOperationProperties> { RoutingOperationProperties }.AsQueryable());
        }

        /// <summary>
        /// Creates a property row under the addressed routing operation and returns it as
        /// serialized after saving.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationProperties")]
        public IHttpActionResult PostBillOfMaterialRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, BillOfMaterialRoutingOperationProperties model)
        {
            var instance = this.GetObjectInstance(Code);

            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationProperties, IBillOfMaterialRoutingOperationProperties>;
            var Routings = instance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException(nameof(Routings), nameof(Routings));
            }
            var RoutingOperations = instance.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException(nameof(RoutingOperations), nameof(RoutingOperations));
            }

            // Add appends a row and SetCurrentLine points the collection at it, so the setters and
            // FillNew below write into the new row; with 3 rows, Add gives 4 and the current line
            // becomes 3.
            instance.RoutingOperationProperties.Add();
            instance.RoutingOperationProperties.SetCurrentLine(instance.RoutingOperationProperties.Count - 1);

            // The parent operation's routing and operation codes are copied onto the new row,
            // tying it to that operation the same way the lookups above tie child rows to parents.
            instance.RoutingOperationProperties.U_RtgCode = RoutingOperations.U_RtgCode;
            instance.RoutingOperationProperties.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            // FillNew copies the posted model's fields onto the new current row before the
            // document is saved.
            serializer.FillNew(instance.RoutingOperationProperties, model);
            Update(instance);
            // The collection's current line is still the new row, so the response serializes that
            // row as stored.
            return Ok(serializer.ToModel(instance.RoutingOperationProperties));
        }
    }
}

/*
 * Exposes OData read, create, replace and patch endpoints for the properties lines that sit under
 * a routing operation's input/output line in the bill of material named by Code. Each action loads
 * the document with GetObjectInstance and walks down by line number: routing, routing operation,
 * input/output line, then properties line. It throws NotFoundException at the first level with no
 * match. GET searches the nested serialized model, while the write actions search the document's
 * flat collections and tie each child to its parent by routing, operation and input/output codes.
 * Writes change one line through a child serializer, save the whole document with Update and
 * return that line re-serialized.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Utils;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        // ODATA CUSTOM ROUTES METHODS
        #region RoutingsOperationInputOutputProperties

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties({RoutingsOperationInputOutputPropertiesLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperationInputOutputProperties> GetBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri]
            string Code, [FromODataUri]
            int RoutingsLineNum, [FromODataUri]
            int RoutingOperationsLineNum, [FromODataUri]
            int RoutingsOperationInputOutputLineNum, [FromODataUri]
            int RoutingsOperationInputOutputPropertiesLineNum)
        {
            // The whole document is converted to its model, where each child list is nested inside
            // its parent, so at each level only U_LineNum has to match.
            var tmp = GetObjectInstance(Code);
            var Routings = this.Serializer.ToModel(tmp).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            // Searches only the chosen routing's own operations, so an operation line number is
            // resolved inside that routing.
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingsOperationInputOutput = RoutingOperations.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum);
            if (RoutingsOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");
            }
            var RoutingsOperationInputOutputProperties = RoutingsOperationInputOutput.RoutingsOperationInputOutputProperties.FirstOrDefault(item => RoutingsOperationInputOutputPropertiesLineNum == item.U_LineNum);
            if (RoutingsOperationInputOutputProperties == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutputProperties", "RoutingsOperationInputOutputProperties");
            }
            // Wrapping the one line in a single-element queryable lets EnableQuery apply $select
            // and $expand, down to the MaxExpansionDepth of 10.
            return SingleResult.Create(new List<BillOfMaterialRoutingOperationInputOutputProperties>() { RoutingsOperationInputOutputProperties }.AsQueryable());
        }

        /// <summary>
        /// The route has no properties line number, because the line is created here and its number
        /// is not known from the URL.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties")]
        public IHttpActionResult PostBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri]
            string Code, [FromODataUri]
            int RoutingsLineNum, [FromODataUri]
            int RoutingOperationsLineNum, [FromODataUri]
            int RoutingsOperationInputOutputLineNum, BillOfMaterialRoutingOperationInputOutputProperties model)
        {
            var entity = GetObjectInstance(Code);
            // The child serializer is fetched for the properties line interface; it converts
            // between the document's line and the posted model.
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutputProperties, IBillOfMaterialRoutingOperationInputOutputProperties>;
            // Unlike GET, the writes use the document's flat collections, which hold rows for
            // every routing side by side.
            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            // An operation must match both the requested line number and the U_RtgCode of the
            // routing found above. For example, if RoutingsLineNum picks a routing with code R1,
            // an operation numbered RoutingOperationsLineNum under another routing is not
            // accepted.
            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // The input/output line must carry the routing code, routing operation code and
            // operation code of the operation found above, as well as the requested line number.
            var RoutingsOperationInputOutput = entity.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingsOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");
            }

            // Add appends a line, and SetCurrentLine moves to the last index, Count - 1, so the
            // setters below write the new line. Without that move they would change whichever line
            // was current before.
            entity.RoutingsOperationInputOutputProperties.Add();
            entity.RoutingsOperationInputOutputProperties.SetCurrentLine(entity.RoutingsOperationInputOutputProperties.Count - 1);
            // Copying the parent's routing, routing operation and I/O operation codes links the
            // new line to that input/output line, so the PUT and PATCH lookups find it under the
            // same parent.
            entity.RoutingsOperationInputOutputProperties.U_RtgCode = RoutingsOperationInputOutput.U_RtgCode;
            entity.RoutingsOperationInputOutputProperties.U_RtgOprCode = RoutingsOperationInputOutput.U_RtgOprCode;
            entity.RoutingsOperationInputOutputProperties.U_IOOprCode = RoutingsOperationInputOutput.U_IOOprCode;

            // The posted model's values are written into the new current line after the link codes
            // are set.
            Serializer.FillNew(entity.RoutingsOperationInputOutputProperties, model);

            // Nothing is stored until the whole document is saved here.
            Update(entity);

            // The collection is passed while the new line is still current, so the response holds
            // the created line.
            return Ok(Serializer.ToModel(entity.RoutingsOperationInputOutputProperties));
        }

        /// <summary>
        /// PUT reaches the existing line through the same chain of lookups as POST, then writes the
        /// whole posted model into it.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties({RoutingsOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult PutBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri]
            string Code, [FromODataUri]
            int RoutingsLineNum, [FromODataUri]
            int RoutingOperationsLineNum, [FromODataUri]
            int RoutingsOperationInputOutputLineNum, [FromODataUri]
            int RoutingsOperationInputOutputPropertiesLineNum, BillOfMaterialRoutingOperationInputOutputProperties model)
        {
            var entity = GetObjectInstance(Code);
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutputProperties, IBillOfMaterialRoutingOperationInputOutputProperties>;
            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }
            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            var RoutingsOperationInputOutput = entity.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingsOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutput not found", "RoutingsOperationInputOutput not found");
            }
            // A properties line counts only if its line number matches and it carries the same
            // U_RtgCode, U_RtgOprCode and U_IOOprCode as the input/output line. These are the
            // three codes POST copies into new lines.
            var RoutingsOperationInputOutputProperties = entity.RoutingsOperationInputOutputProperties.FirstOrDefault(item => RoutingsOperationInputOutputPropertiesLineNum == item.U_LineNum && RoutingsOperationInputOutput.U_RtgCode == item.U_RtgCode && RoutingsOperationInputOutput.U_RtgOprCode == item.U_RtgOprCode && RoutingsOperationInputOutput.U_IOOprCode == item.U_IOOprCode);
            if (RoutingsOperationInputOutputProperties == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutputProperties not found", "RoutingsOperationInputOutputProperties not found");
            }

            // Writes the posted model's values into the found line object, which is part of the
            // loaded document, so saving the document carries the change.
            Serializer.Update(RoutingsOperationInputOutputProperties, model);

            // Saves the whole document, including the changed line.
            Update(entity);

            return Ok(Serializer.ToModel(RoutingsOperationInputOutputProperties));
        }

        /// <summary>
        /// PATCH takes a DeepDelta, which carries only the properties the request sends, and finds
        /// the line through the same lookups as PUT.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties({RoutingsOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri]
            string Code, [FromODataUri]
            int RoutingsLineNum, [FromODataUri]
            int RoutingOperationsLineNum, [FromODataUri]
            int RoutingsOperationInputOutputLineNum, [FromODataUri]
            int RoutingsOperationInputOutputPropertiesLineNum, DeepDelta<BillOfMaterialRoutingOperationInputOutputProperties> model)
        {
            var entity = GetObjectInstance(Code);
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutputProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutputProperties, IBillOfMaterialRoutingOperationInputOutputProperties>;
            var Routings = entity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingsOperationInputOutput = entity.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);
            if (RoutingsOperationInputOutput == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");
            }
            var RoutingsOperationInputOutputProperties = entity.RoutingsOperationInputOutputProperties.FirstOrDefault(item => RoutingsOperationInputOutputPropertiesLineNum == item.U_LineNum && RoutingsOperationInputOutput.U_RtgCode == item.U_RtgCode && RoutingsOperationInputOutput.U_RtgOprCode == item.U_RtgOprCode && RoutingsOperationInputOutput.U_IOOprCode == item.U_IOOprCode);
            if (RoutingsOperationInputOutputProperties == null)
            {
                throw new NotFoundException("RoutingsOperationInputOutputProperties", "RoutingsOperationInputOutputProperties");
            }

            // The line's stored values are read into a model first, so the delta has a full set of
            // current values to change.
            var RoutingsOperationInputOutputPropertiesModel = Serializer.ToModel(RoutingsOperationInputOutputProperties);
            // Applies only the changed properties to the model. Properties the request leaves out
            // keep the values read on the line above.
            model.Patch(RoutingsOperationInputOutputPropertiesModel);
            // Writes the merged model back into the line, so untouched fields are written back
            // with their current values rather than cleared.
            Serializer.Update(RoutingsOperationInputOutputProperties, RoutingsOperationInputOutputPropertiesModel);

            // Saves the whole document with the patched line.
            Update(entity);

            // Returns the line as it stands after the patch, converted back to its model.
            return Ok(Serializer.ToModel(RoutingsOperationInputOutputProperties));
        }

        #endregion RoutingsOperationInputOutputProperties
    }
}

/*
 * Exposes OData endpoints that delete a routing operation input/output property row and list,
 * read, create and update routing operation relations inside a bill of material. Each action loads
 * the bill of material by Code through GetObjectInstance and then walks down the URI path, finding
 * each parent row by its line number and throwing NotFoundException as soon as a level is missing.
 * Reads work on the model built by Serializer.ToModel, where operations are nested under their
 * routing. Writes edit the flat child-bean collections, where the link between rows is matched by
 * routing and operation codes or by U_BaseLine, and then save the whole document with Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Results;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial,string>
    {
        /// <summary>
        /// Removes one property row of an input/output line, reached through the routing, the
        /// operation and the input/output line, in that order.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties({RoutingsOperationInputOutputPropertiesLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum, [FromODataUri] int RoutingsOperationInputOutputPropertiesLineNum)
        {
            var bom = GetObjectInstance(Code);

            var Routings = bom.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings==null)
                throw new NotFoundException("Routings","Routings");

            // Operations sit in one flat collection for the whole bill of material, so a match
            // needs both the requested line number and the routing code of the routing found
            // above.
            var RoutingOperations = bom.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations==null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // An input/output row must carry the routing code and both operation codes of the
            // operation found above, as well as the requested line number.
            var RoutingsOperationInputOutput = bom.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode==item.U_OprCode);
            if (RoutingsOperationInputOutput==null)
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");

            // Property rows are searched through the master bean's Childs rather than the typed
            // collection. Each child is cast to the property interface and matched on routing
            // code, routing operation code and input/output operation code of the parent row, plus
            // the requested line number. IsRowFilled leaves out rows that are not filled.
            var inputOutputProperty = (bom.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == RoutingsOperationInputOutput.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == RoutingsOperationInputOutput.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == RoutingsOperationInputOutput.U_IOOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == RoutingsOperationInputOutputPropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (inputOutputProperty != null)
            {
                // The child's CurrentPosition is the position that DelRowAtPos needs in order to
                // delete that same row from the collection.
                var currentPosition = (inputOutputProperty as IAdvancedUDOChildBean).CurrentPosition;
                bom.RoutingsOperationInputOutputProperties.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");
            }
            // Up to here the row is removed only in memory; Update saves the whole bill of
            // material.
            Update(bom);
            return Ok();
        }

        /// <summary>
        /// Lists the relations of one routing operation. EnableQuery applies the client's OData
        /// query options to the returned IQueryable and allows expansion up to 10 levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation")]
        public IQueryable<BillOfMaterialRoutingOperationRelations> GetBillOfMaterialRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum)
        {
            var bom = GetObjectInstance(Code);
            var model = Serializer.ToModel(bom);

            // In the serialized model, operations are nested under their routing, so the line
            // number alone is enough at each level and no code filter is needed.
            var Routings = model.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // An operation with no relations gives an empty result rather than a
            // NotFoundException.
            return RoutingOperations.RoutingsOperationRelation.AsQueryable();
        }

        /// <summary>
        /// Returns a single relation, selected by its line number within the operation found
        /// through the same path as the list action.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation({RoutingsOperationRelationLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperationRelations> GetBillOfMaterialRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationRelationLineNum)
        {
            var bom = GetObjectInstance(Code);
            var model = Serializer.ToModel(bom);

            var Routings = model.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            var result = RoutingOperations.RoutingsOperationRelation.FirstOrDefault(item => RoutingsOperationRelationLineNum == item.U_LineNum);
            if (result == null)
                throw new NotFoundException("RoutingsOperationRelation", "RoutingsOperationRelation");

            // The one row is wrapped in a one-element IQueryable inside SingleResult, so
            // EnableQuery can still apply options such as $select and $expand to it.
            return SingleResult.Create(new List<BillOfMaterialRoutingOperationRelations>{ result }.AsQueryable());
        }

        /// <summary>
        /// Appends a new relation under the addressed routing operation and returns it in its
        /// serialized form.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation")]
        public IHttpActionResult PostBillOfMaterialRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum,BillOfMaterialRoutingOperationRelations model)
        {
            var bom = GetObjectInstance(Code);
            // Gets the serializer registered for the relation interface, so a model can be copied
            // into a child bean and a bean turned back into a model.
            var relationSerializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationRelations)) as
                  ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations>;

            var Routings = bom.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = bom.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // Add appends an empty row, and SetCurrentLine(Count - 1) makes that last row current.
            // The U_BaseLine assignment and FillNew both write to the current row, so they must
            // come after these two calls.
            bom.RoutingsOperationRelation.Add();
            bom.RoutingsOperationRelation.SetCurrentLine(bom.RoutingsOperationRelation.Count - 1);
            // U_BaseLine holds the operation's line number, which links the relation to its
            // operation; the update action uses it to find the relation again.
            bom.RoutingsOperationRelation.U_BaseLine = RoutingOperations.U_LineNum;

            // FillNew copies the posted model's values into the new current row.
            relationSerializer.FillNew(bom.RoutingsOperationRelation, model);

            Update(bom);
            // The response is built from the current row after Update, so it shows the row as
            // saved rather than the posted model.
            return Ok(relationSerializer.ToModel(bom.RoutingsOperationRelation));
        }

        /// <summary>
        /// Replaces the values of an existing relation with the posted model and returns the
        /// updated row.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation({RoutingsOperationRelationLineNum})")]

        public IHttpActionResult PutBillOfMaterialRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationRelationLineNum, BillOfMaterialRoutingOperationRelations model)
        {
            var bom = GetObjectInstance(Code);
            var relationSerializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationRelations)) as
                  ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations>;

            var Routings = bom.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings not found", "Routings not found");

            var RoutingOperations = bom.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");

            // A relation matches only if its own line number equals the requested one and its
            // U_BaseLine equals the line number of the operation found above.
            var RoutingOperationRelation = bom.RoutingsOperationRelation.FirstOrDefault(item => RoutingsOperationRelationLineNum == item.U_LineNum && RoutingOperations.U_LineNum == item.U_BaseLine);
            if (RoutingOperationRelation == null)
                throw new NotFoundException("RoutingsOperationRelation not found", "RoutingsOperationRelation not found");

            // The serializer copies the model into the matched bean in memory; the following
            // Update saves the whole bill of material.
            relationSerializer.Update(RoutingOperationRelation,model);
            Update(bom);
            return Ok(relationSerializer.ToModel(RoutingOperationRelation));
        }
    }
}

/*
 * Exposes OData create, replace, patch, delete and read endpoints for the input/output rows of a
 * routing operation inside a bill of material. Each handler loads the bill by Code, finds the
 * routing by its line number, then finds the routing operation by its line number and the
 * routing's U_RtgCode. PUT, PATCH and DELETE then find the input/output row by its own line number
 * plus the operation's routing code, routing-operation code and operation code. Writes go through
 * a child-bean serializer obtained from ISerializerHandler and end with Update(billOfMaterial),
 * which saves the whole bill. GET walks the serialized model tree instead of the beans.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, String>
    {

        //POST
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput")]
        public IHttpActionResult PostBillOfMaterialRoutingOperationInputOutput([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, BillOfMaterialRoutingOperationInputOutput model)
        {
            // Loads the bill for the URL key; every lookup below searches this instance's child
            // collections.
            var billOfMaterial = GetObjectInstance(Code);
            // The serializer is looked up by the input/output interface type and cast to the
            // child-bean serializer, which supplies the FillNew, Update and ToModel calls used
            // below.
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutput)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutput, IBillOfMaterialRoutingOperationInputOutput>;

            // FirstOrDefault takes the first routing whose U_LineNum equals the URL key, so if
            // line numbers repeat, the earliest row wins.
            var Routings = billOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = billOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // Add appends a row, and SetCurrentLine on Count - 1 makes that new last row current.
            // With 3 existing rows, Count becomes 4 and index 3 is selected. The setters and
            // FillNew that follow write to the current row, so this order is required.
            billOfMaterial.RoutingsOperationInputOutput.Add();
            billOfMaterial.RoutingsOperationInputOutput.SetCurrentLine(billOfMaterial.RoutingsOperationInputOutput.Count - 1);

            // The three parent keys are copied from the operation before filling, which ties the
            // new row to that operation. FillNew then sets the remaining fields from the request
            // model.
            billOfMaterial.RoutingsOperationInputOutput.U_RtgCode = RoutingOperations.U_RtgCode;
            billOfMaterial.RoutingsOperationInputOutput.U_RtgOprCode = RoutingOperations.U_RtgOprCode;
            billOfMaterial.RoutingsOperationInputOutput.U_OprCode = RoutingOperations.U_OprCode;

            Serializer.FillNew(billOfMaterial.RoutingsOperationInputOutput, model);
            // Saves the whole bill. The response is built from the row that is still current.
            Update(billOfMaterial);
            return Ok(Serializer.ToModel(billOfMaterial.RoutingsOperationInputOutput));
        }

        //PUT
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})")]
        public IHttpActionResult PutBillOfMaterialRoutingOperationInputOutput([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum, BillOfMaterialRoutingOperationInputOutput model)
        {
            var billOfMaterial = GetObjectInstance(Code);
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutput)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutput, IBillOfMaterialRoutingOperationInputOutput>;
            var Routings = billOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings not found", "Routings not found");

            // Same parent resolution as POST: line number plus routing code.
            var RoutingOperations = billOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");


            // The row must match its line number and all three parent keys. A row with the same
            // line number under another operation is therefore left untouched.
            var RoutingsOperationInputOutput = billOfMaterial.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);

            if (RoutingsOperationInputOutput == null)
                throw new NotFoundException("RoutingsOperationInputOutput not found", "RoutingsOperationInputOutput not found");

            // Replaces the row's fields from the full request model.
            Serializer.Update(RoutingsOperationInputOutput, model);

            Update(billOfMaterial);
            return Ok(Serializer.ToModel(RoutingsOperationInputOutput));
        }

        //PATCH
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperationInputOutput([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum, DeepDelta<BillOfMaterialRoutingOperationInputOutput> model)
        {
            // The body is a DeepDelta, so only the properties the client sent are applied below.
            var billOfMaterial = GetObjectInstance(Code);
            var Serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationInputOutput)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutput, IBillOfMaterialRoutingOperationInputOutput>;

            var Routings = billOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = billOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");

            // Row lookup uses the same four-part match as PUT.
            var RoutingsOperationInputOutput = billOfMaterial.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode && RoutingOperations.U_OprCode == item.U_OprCode);

            if (RoutingsOperationInputOutput == null)
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");

            // ToModel snapshots the current row into a model, and the delta is applied to that
            // copy. Properties absent from the request keep their stored values when the merged
            // model is written back by Update.
            var cloned = Serializer.ToModel(RoutingsOperationInputOutput);
            model.Patch(cloned);


            Serializer.Update(RoutingsOperationInputOutput, cloned);

            Update(billOfMaterial);
            return Ok(Serializer.ToModel(RoutingsOperationInputOutput));
        }

        //DELETE
        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationInputOutput([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum)
        {
            // DELETE needs no serializer; it removes the row by position instead.
            var billOfMaterial = GetObjectInstance(Code);
            var Routings = billOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            var RoutingOperations = billOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            // The search runs over the master bean's Childs list, not the typed collection. Each
            // child is cast to the input/output interface and compared on the three parent keys
            // and the line number. IsRowFilled excludes empty rows, so a blank row carrying
            // matching keys is never picked.
            var toDelete = (billOfMaterial.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return ((childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == RoutingOperations.U_RtgCode &&
                (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == RoutingOperations.U_RtgOprCode &&
                (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == RoutingOperations.U_OprCode &&
                (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == RoutingsOperationInputOutputLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
            });
            if (toDelete != null)
            {
                // The found bean's CurrentPosition is the index that DelRowAtPos removes through
                // the typed collection.
                var position = (toDelete as IAdvancedUDOChildBean).CurrentPosition;
                billOfMaterial.RoutingsOperationInputOutput.DelRowAtPos(position);
            }
            else
            {
                // When no filled row matches, NotFoundException is raised before Update, so
                // nothing is saved.
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Saves the bill without the removed row. Ok carries no body.
            Update(billOfMaterial);
            return Ok();
        }
        //GET
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationInputOutput({RoutingsOperationInputOutputLineNum})/RoutingsOperationInputOutputProperties")]
        public IQueryable<BillOfMaterialRoutingOperationInputOutputProperties> GetBillOfMaterialRoutingOperationInputOutputProperties([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingsOperationInputOutputLineNum)
        {
            var billOfMaterial = GetObjectInstance(Code);
            // Here Serializer is the controller's own bill serializer, not a local variable.
            // ToModel builds the nested model, so each level is searched only within its parent's
            // children, by line number alone. Parent codes need no comparison because the nesting
            // already encodes them.
            var Routings = Serializer.ToModel(billOfMaterial).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
                throw new NotFoundException("Routings", "Routings");

            // Only operations under the found routing are searched, so equal line numbers in other
            // routings cannot match.
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            var RoutingsOperationInputOutput = RoutingOperations.RoutingsOperationInputOutput.FirstOrDefault(item => RoutingsOperationInputOutputLineNum == item.U_LineNum);

            if (RoutingsOperationInputOutput == null)
                throw new NotFoundException("RoutingsOperationInputOutput", "RoutingsOperationInputOutput");
            // AsQueryable lets EnableQuery apply the client's query options to the properties in
            // memory, with expansion capped at depth 10.
            return RoutingsOperationInputOutput.RoutingsOperationInputOutputProperties.AsQueryable();
        }


    }
}

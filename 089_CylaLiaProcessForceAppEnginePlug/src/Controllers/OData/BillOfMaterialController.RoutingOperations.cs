/*
 * Serves OData endpoints below a bill of material addressed by Code: they edit or delete one
 * routing line and read, add or edit the routing operations under it. Every write handler loads
 * the whole parent with GetObjectInstance and finds the child row by its U_LineNum. It then
 * changes that row through a child-bean serializer resolved from the serializer handler, saves the
 * parent with Update and returns the row mapped back to its model. Read handlers instead map the
 * whole parent with Serializer and filter the model collections. On the parent, routing operations
 * sit in one collection beside Routings and are linked to a routing only by sharing its U_RtgCode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<Models.Models.BillOfMaterials.BillOfMaterial, API.Documents.BillOfMaterials.IBillOfMaterial, string>
    {

        /// <summary>
        /// Replaces the routing row's fields with those of the full model sent in the body.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult PutBillOfMaterialRouting([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, BillOfMaterialRouting model)
        {
            var oEntity = GetObjectInstance(Code);
            // Resolves the serializer registered for the routing interface and casts it to the
            // child-bean serializer, which can map between bean and model in both directions.
            var oSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.BillOfMaterials.IBillOfMaterialRouting)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, API.Documents.BillOfMaterials.IBillOfMaterialRouting>);
            // The row is found by the U_LineNum value from the URL, not by its position; if two
            // rows share a line number, the first one wins.
            var entity = oEntity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }
            // Writing into the bean alone saves nothing; the Update call on the parent is what
            // persists the change.
            oSerializer.Update(entity, model);
            Update(oEntity);
            // The response is read back from the bean after the save, not echoed from the request
            // body.
            return Ok(oSerializer.ToModel(entity));
        }

        /// <summary>
        /// Applies only the properties present in the delta to the routing row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRouting([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, DeepDelta<BillOfMaterialRouting> model)
        {
            var oEntity = GetObjectInstance(Code);
            var oSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.BillOfMaterials.IBillOfMaterialRouting)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, API.Documents.BillOfMaterials.IBillOfMaterialRouting>);
            var entity = oEntity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            // Maps the current row to a model and applies the delta over it, then writes the whole
            // model back. For example, a delta with one property leaves every other property as
            // ToModel read it.
            var pModel = oSerializer.ToModel(entity);
            model.Patch(pModel);
            oSerializer.Update(entity, pModel);
            Update(oEntity);
            return Ok(oSerializer.ToModel(entity));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRouting([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum)
        {
            var oEntity = GetObjectInstance(Code);
            // The search runs over the Childs of the routings' master bean and skips rows for
            // which IsRowFilled is false. A line number that matches only an unfilled row
            // therefore ends in NotFoundException.
            var item = (oEntity.Routings as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as API.Documents.BillOfMaterials.IBillOfMaterialRouting).U_LineNum == RoutingsLineNum && (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (item != null)
            {
                // The matched child's CurrentPosition is the position passed to DelRowAtPos on the
                // routings collection.
                int pos = (item as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                oEntity.Routings.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The deletion is persisted only by this parent Update.
            Update(oEntity);
            return Ok();
        }

        /// <summary>
        /// Maps the entire parent to its model and returns the nested operations of the chosen
        /// routing; EnableQuery applies the request's OData query options to this in-memory
        /// queryable, allowing expansion up to 10 levels.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations")]
        public IQueryable<BillOfMaterialRoutingOperations> GetBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum)
        {
            var oEntity = GetObjectInstance(Code);
            var entity = Serializer.ToModel(oEntity).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            return entity.RoutingOperations.AsQueryable();
        }


        /// <summary>
        /// Reading a single operation matches it only by U_LineNum within the routing's model list,
        /// while the write handlers also compare U_RtgCode.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperations> GetBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri]int RoutingOperationsLineNum)
        {
            var oEntity = GetObjectInstance(Code);
            var entity = Serializer.ToModel(oEntity).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var infoDetails = entity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (infoDetails == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // Wrapping the single item in a one-element queryable lets EnableQuery still apply
            // options such as $select and $expand.
            return SingleResult.Create(
                new List<BillOfMaterialRoutingOperations>() { infoDetails }.AsQueryable());
        }

        /// <summary>
        /// Appends a new operation row and ties it to the routing named in the URL.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations")]
        public IHttpActionResult PostBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, BillOfMaterialRoutingOperations model)
        {
            var oEntity = GetObjectInstance(Code);
            var oSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperations, API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations>);

            // The routing is looked up only to take its U_RtgCode; an unknown RoutingsLineNum
            // aborts before any row is added.
            var Routings = oEntity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            // Add appends a row, and SetCurrentLine moves the cursor to it so that the setter and
            // FillNew write into the new row. For example, with 3 rows before Add, Count becomes 4
            // and index 3 is selected.
            oEntity.RoutingOperations.Add();
            oEntity.RoutingOperations.SetCurrentLine(oEntity.RoutingOperations.Count - 1);
            // Copying the routing code before FillNew is what links the operation to its routing.
            oEntity.RoutingOperations.U_RtgCode = Routings.U_RtgCode;
            oSerializer.FillNew(oEntity.RoutingOperations, model);
            Update(oEntity);
            // Returns the row that is still current after the save, which is the one just added.
            return Ok(oSerializer.ToModel(oEntity.RoutingOperations));
        }

        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})")]
        public IHttpActionResult PutBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, BillOfMaterialRoutingOperations model)
        {
            var oEntity = GetObjectInstance(Code);
            var oSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperations, API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations>);

            var Routings = oEntity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }

            // Because operations of all routings share one collection, the match needs both the
            // line number and the routing's code. Otherwise an operation with the same line number
            // under another routing could be changed.
            var infoDetail = oEntity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (infoDetail == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            oSerializer.Update(infoDetail, model);
            Update(oEntity);
            return Ok(oSerializer.ToModel(infoDetail));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperations([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, DeepDelta<BillOfMaterialRoutingOperations> model)
        {
            var oEntity = GetObjectInstance(Code);
            var oSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperations, API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations>);

            var Routings = oEntity.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            // Same two-part match as in the PUT handler, so the patch only touches an operation of
            // this routing.
            var infoDetail = oEntity.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (infoDetail == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // Uses the same read, patch and write-back order as the routing patch, so properties
            // missing from the delta keep their current values.
            var pModel = oSerializer.ToModel(infoDetail);
            model.Patch(pModel);
            oSerializer.Update(infoDetail, pModel);
            Update(oEntity);
            return Ok(oSerializer.ToModel(infoDetail));
        }
    }
}

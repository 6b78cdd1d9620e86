/*
 * Serves OData endpoints for ResourceCosting records and their two child collections, Costs and
 * OverheadCosts, on top of a base controller configured by the overridden properties below. Each
 * action passes the route Code to GetObjectInstance to get the parent object. Reads convert the
 * whole parent with Serializer.ToModel and pick the child list from the model. Writes get a child
 * serializer from the ISerializerHandler service, change a row of the live collection, then save
 * by calling Update on the whole parent. Rows are addressed by U_LineNum, and both collections
 * follow the same steps, so a change to one usually needs the same change to the other.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ResourceCosting")]
    public class ResourceCostingController :
        ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting.ResourceCosting, IResourceCosting, string>
    {
        /// <summary>
        /// These four values tell the base controller which table, key column, object type and UDO
        /// version this controller serves; the routes bind the key segment as Code, matching
        /// KeyName.
        /// </summary>
        protected override string TableName => "@CT_PF_ORCT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "ResourceCosting";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
        /// <summary>
        /// The whole parent is converted before the Costs list is taken, and EnableQuery then
        /// applies $filter, $top and similar options to that in-memory list; MaxExpansionDepth caps
        /// $expand nesting at 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Costs")]
        public IQueryable<ResourceCostingCosts> GetResourceCostingCosts([FromODataUri] string Code)
        {
            var instance = GetObjectInstance(Code);
            return Serializer.ToModel(instance).Costs.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Costs({CostsLineNum})")]
        public SingleResult<ResourceCostingCosts> GetResourceCostingCosts(
            [FromODataUri] string Code, [FromODataUri] int CostsLineNum)
        {
            var instance = GetObjectInstance(Code);

            // Rows are matched on U_LineNum, not list index; if several rows share a line number,
            // the first one wins.
            var costsItem = Serializer.ToModel(instance).Costs.FirstOrDefault(item =>
              CostsLineNum == item.U_LineNum);

            if (costsItem == null)
                throw new NotFoundException("Costs", "Costs");

            // The single row is wrapped in a one-element queryable so EnableQuery can still apply
            // $select and $expand to it.
            return SingleResult.Create(new List<ResourceCostingCosts>() { costsItem }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Costs")]
        public IHttpActionResult PostResourceCostingCosts([FromODataUri] string Code,
          ResourceCostingCosts model)
        {
            var instance = GetObjectInstance(Code);

            // The child serializer is looked up by the child interface type and cast to the typed
            // child serializer that provides FillNew, Update and ToModel.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingCosts, IResourceCostingCosts>;
            // Add appends a row, and SetCurrentLine moves to the last index (with two rows, Add
            // makes three and the new one is index 2), so the collection's current line is the new
            // row when FillNew is given the collection.
            instance.Costs.Add();
            instance.Costs.SetCurrentLine(instance.Costs.Count - 1);
            serializer.FillNew(instance.Costs, model);
            // Child changes are saved only through the parent; nothing written to the row is
            // stored until Update runs on the instance.
            Update(instance);
            // The collection is converted while its current line is still the new row, so the
            // response describes the row just added.
            return Ok(serializer.ToModel(instance.Costs));
        }

        [HttpPut]
        [ODataRoute("({Code})/Costs({CostsLineNum})")]
        public IHttpActionResult PutResourceCostingCosts([FromODataUri] string Code,
          [FromODataUri] int CostsLineNum, ResourceCostingCosts model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingCosts, IResourceCostingCosts>;
            // The row is found in the live collection rather than in a converted model, so
            // serializer.Update writes into the object that Update(instance) saves.
            var child = instance.Costs.FirstOrDefault(item => CostsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("Costs not found", "Costs not found");

            // A PUT replaces the row's values with the full body model.
            serializer.Update(child, model);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Costs({CostsLineNum})")]
        public IHttpActionResult PatchResourceCostingCosts([FromODataUri] string Code,
          [FromODataUri] int CostsLineNum,
          DeepDelta<ResourceCostingCosts> model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingCosts, IResourceCostingCosts>;
            var child = instance.Costs.FirstOrDefault(item =>
               CostsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("Costs", "Costs");

            // The stored row is first converted to a model and the delta is applied to that copy,
            // so properties absent from the request keep their current values before the copy is
            // written back like a PUT.
            var copy = serializer.ToModel(child);
            model.Patch(copy);
            serializer.Update(child, copy);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Costs({CostsLineNum})")]
        public IHttpActionResult DeleteResourceCostingCosts([FromODataUri] string Code,
          [FromODataUri] int CostsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // The row is searched for through the master bean's Childs list and must both match
            // U_LineNum and report IsRowFilled, so rows that are not filled are never chosen.
            var child =
         (instance.Costs as IAdvancedUDOChildBean).IMasterBean.Childs
        .FirstOrDefault(childBean => (childBean as IResourceCostingCosts).U_LineNum == CostsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // DelRowAtPos takes a position, not a line number, and the two need not be equal,
                // so the position is read from the found row.
                var idx = (child as IAdvancedUDOChildBean).CurrentPosition;
                instance.Costs.DelRowAtPos(idx);
            }
            else
                throw new NotFoundException("udo", "udo");

            // A missing row throws before this point, so a failed delete saves nothing.
            Update(instance);
            return Ok();
        }

        /// <summary>
        /// Same read path as Costs: the whole parent is converted, then the OverheadCosts list is
        /// queried in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OverheadCosts")]
        public IQueryable<ResourceCostingOverheadCosts> GetResourceCostingOverheadCosts([FromODataUri] string Code)
        {
            var instance = GetObjectInstance(Code);
            return Serializer.ToModel(instance).OverheadCosts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public SingleResult<ResourceCostingOverheadCosts> GetResourceCostingOverheadCosts(
            [FromODataUri] string Code, [FromODataUri] int OverheadCostsLineNum)
        {
            var instance = GetObjectInstance(Code);

            // Matching is on U_LineNum with first-wins on duplicates, and no match raises
            // NotFoundException.
            var overheadCostsItem = Serializer.ToModel(instance).OverheadCosts.FirstOrDefault(item =>
              OverheadCostsLineNum == item.U_LineNum);

            if (overheadCostsItem == null)
                throw new NotFoundException("OverheadCosts", "OverheadCosts");

            return SingleResult.Create(new List<ResourceCostingOverheadCosts>() { overheadCostsItem }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/OverheadCosts")]
        public IHttpActionResult PostResourceCostingOverheadCosts([FromODataUri] string Code,
          ResourceCostingOverheadCosts model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingOverheadCosts, IResourceCostingOverheadCosts>;
            instance.OverheadCosts.Add();
            // The new row becomes the current line before FillNew, as with Costs, so the body
            // fills the appended row.
            instance.OverheadCosts.SetCurrentLine(instance.OverheadCosts.Count - 1);
            serializer.FillNew(instance.OverheadCosts, model);
            Update(instance);
            // The response comes from the collection's current line, which is still the new row.
            return Ok(serializer.ToModel(instance.OverheadCosts));
        }

        [HttpPut]
        [ODataRoute("({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult PutResourceCostingOverheadCosts([FromODataUri] string Code,
          [FromODataUri] int OverheadCostsLineNum, ResourceCostingOverheadCosts model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingOverheadCosts, IResourceCostingOverheadCosts>;
            // Looked up in the live OverheadCosts collection so the update lands on the saved
            // object.
            var child = instance.OverheadCosts.FirstOrDefault(item => OverheadCostsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("OverheadCosts not found", "OverheadCosts not found");

            serializer.Update(child, model);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
        [ODataRoute("({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult PatchResourceCostingOverheadCosts([FromODataUri] string Code,
          [FromODataUri] int OverheadCostsLineNum,
          DeepDelta<ResourceCostingOverheadCosts> model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ResourceCostingOverheadCosts, IResourceCostingOverheadCosts>;
            var child = instance.OverheadCosts.FirstOrDefault(item =>
               OverheadCostsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("OverheadCosts", "OverheadCosts");

            // Convert, patch, write back: fields missing from the delta keep their stored values.
            var copy = serializer.ToModel(child);
            model.Patch(copy);
            serializer.Update(child, copy);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult DeleteResourceCostingOverheadCosts([FromODataUri] string Code,
          [FromODataUri] int OverheadCostsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // Same lookup as the Costs delete: through the master bean's Childs, needing a
            // matching line number and a filled row.
            var child =
         (instance.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs
        .FirstOrDefault(childBean => (childBean as IResourceCostingOverheadCosts).U_LineNum == OverheadCostsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // The row's current position, not its line number, is passed to DelRowAtPos.
                var idx = (child as IAdvancedUDOChildBean).CurrentPosition;
                instance.OverheadCosts.DelRowAtPos(idx);
            }
            else
                throw new NotFoundException("udo", "udo");

            // The deletion is saved together with the rest of the parent by this Update call.
            Update(instance);
            return Ok();
        }
    }
}

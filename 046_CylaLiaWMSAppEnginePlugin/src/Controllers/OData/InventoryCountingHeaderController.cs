/*
 * Exposes an inventory counting header over OData and lets clients list, read, add, replace, patch
 * and delete lines in its two child collections, ItemDefinitions and MultipleCountersUsers. Every
 * action first loads the header by its Code through GetObjectInstance. Read actions serialize the
 * whole header and pick lines from the model. Write actions change the child bean collection,
 * using a child serializer taken from ISerializerHandler, and then save the whole header with
 * Update. Child lines are addressed by their U_LineNum value, not by their position in the
 * collection.
 */
using DI = CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using MD = CylaLia.WMS.AppEngine.Plugin.Models.Models.Header;


namespace CylaLia.WMS.AppEngine.Plugin.Controllers.OData
{


    /// <summary>
    /// Every ODataRoute below is relative to this prefix, so a line is addressed as
    /// InventoryCountingHeader('A1')/ItemDefinitions(3). The base class takes the model type, the
    /// bean interface and a string key type.
    /// </summary>
    [ODataRoutePrefix("InventoryCountingHeader")]
    public class InventoryCountingHeaderController : AppEngineCore2ODataBatchController<MD.InventoryCountingHeader, DI.IInventoryCountingHeader, string>
    {
        /// <summary>
        /// The table name is the object type below with an @ prefix added.
        /// </summary>
        protected override string TableName { get { return "@CT_WMS_OINC"; } }

        /// <summary>
        /// The key field matches the {Code} segment that every child route uses to find its header.
        /// </summary>
        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "CT_WMS_OINC"; } }

        /// <summary>
        /// Overrides the UDO version the base controller receives; this header reports UDO_F.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.UDO_F;
            }
        }

        /// <summary>
        /// Get ItemDefinitions
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/ItemDefinitions")]
        public IQueryable<MD.InventoryCountingItemDefinition> GetInventoryCountingItemDefinition([FromODataUri] string Code)
        {
            // The whole header is converted to its model even though only one child list is
            // returned. EnableQuery then applies the client's query options to that in-memory
            // list.
            var obj = GetObjectInstance(Code);
            var model = Serializer.ToModel(obj);
            var linesModel = model.ItemDefinitions;
            return linesModel.AsQueryable();
        }

        /// <summary>
        /// Get single ItemDefinition
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/ItemDefinitions({ItemDefinitionsLineNum})")]
        public SingleResult<MD.InventoryCountingItemDefinition> GetInventoryCountingItemDefinition([FromODataUri] string Code, [FromODataUri] int ItemDefinitionsLineNum)
        {
            var obj = GetObjectInstance(Code);
            var model = Serializer.ToModel(obj);
            // The match is on U_LineNum, not on the list index. For lines numbered 1, 2 and 5,
            // asking for 5 returns the third line and asking for 3 throws NotFound. If two lines
            // share a number, the first one wins.
            var line = model.ItemDefinitions.FirstOrDefault(item => ItemDefinitionsLineNum == item.U_LineNum);
            if (line == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("ItemDefinitions", "ItemDefinitions");
            // Wrapping the one line in a SingleResult lets EnableQuery apply $select and $expand
            // to it as a single entity.
            return SingleResult.Create(new List<MD.InventoryCountingItemDefinition>() { line }.AsQueryable());
        }

        /// <summary>
        /// Post ItemDefinitions
        /// </summary>
        [HttpPost, ODataRoute("({Code})/ItemDefinitions")]
        public IHttpActionResult PostInventoryCountingItemDefinition([FromODataUri] string Code, MD.InventoryCountingItemDefinition model)
        {
            var obj = GetObjectInstance(Code);
            // The as cast expects the handler to have a UdoChildBeanSerializer registered for this
            // child interface.
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingItemDefinition)) as UdoChildBeanSerializer<MD.InventoryCountingItemDefinition, DI.IInventoryCountingItemDefinition>;
            // Add appends an empty row. Setting the current line to Count - 1 makes that new row
            // current before FillNew gets the collection. For example, with three rows Add makes
            // Count 4 and the current line becomes 3.
            obj.ItemDefinitions.Add();
            obj.ItemDefinitions.SetCurrentLine(obj.ItemDefinitions.Count - 1);
            children.FillNew(obj.ItemDefinitions, model);
            // The new line is saved together with the header, then converted from the collection,
            // whose current row was set to the added line.
            Update(obj);
            return Ok(children.ToModel(obj.ItemDefinitions));
        }

        /// <summary>
        ///Update ItemDefinitions
        /// </summary>
        [HttpPut, ODataRoute("({Code})/ItemDefinitions({ItemDefinitionsLineNum})")]
        public IHttpActionResult PutInventoryCountingItemDefinition([FromODataUri] string Code, [FromODataUri] int ItemDefinitionsLineNum, MD.InventoryCountingItemDefinition model)
        {
            var obj = GetObjectInstance(Code);
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingItemDefinition)) as UdoChildBeanSerializer<MD.InventoryCountingItemDefinition, DI.IInventoryCountingItemDefinition>;
            // Put searches the bean collection, not the model, because it needs the live bean that
            // children.Update will overwrite from the full model sent by the client.
            var item = obj.ItemDefinitions.FirstOrDefault(q => ItemDefinitionsLineNum == q.U_LineNum);
            if (item == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("ItemDefinitions not found", "ItemDefinitions not found");
            children.Update(item, model);
            Update(obj);
            return Ok(children.ToModel(item));
        }

        /// <summary>
        ///Change ItemDefinitions
        /// </summary>

        [HttpPatch, ODataRoute("({Code})/ItemDefinitions({ItemDefinitionsLineNum})")]
        public IHttpActionResult PatchInventoryCountingItemDefinition([FromODataUri] string Code, [FromODataUri] int ItemDefinitionsLineNum, DeepDelta<MD.InventoryCountingItemDefinition> model)
        {
            var obj = GetObjectInstance(Code);
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingItemDefinition)) as UdoChildBeanSerializer<MD.InventoryCountingItemDefinition, DI.IInventoryCountingItemDefinition>;
            var item = obj.ItemDefinitions.FirstOrDefault(q => ItemDefinitionsLineNum == q.U_LineNum);
            if (item == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("ItemDefinitions", "ItemDefinitions");

            // Patch turns the stored bean into a model and applies only the properties present in
            // the delta. It then writes the merged model back. Fields the client left out
            // therefore keep their stored values, whereas Put takes every field from the request
            // body.
            var modelItem = children.ToModel(item);
            model.Patch(modelItem);
            children.Update(item, modelItem);
            Update(obj);
            return Ok(children.ToModel(item));
        }

        /// <summary>
        ///Delete ItemDefinitions
        /// </summary>
        [HttpDelete, ODataRoute("({Code})/ItemDefinitions({ItemDefinitionsLineNum})")]
        public IHttpActionResult DeleteInventoryCountingItemDefinition([FromODataUri] string Code, [FromODataUri] int ItemDefinitionsLineNum)
        {
            var obj = GetObjectInstance(Code);
            // The search goes through the master bean's Childs. A row only matches if its
            // U_LineNum equals the route value and IsRowFilled is true, so an unfilled row with
            // the same number is passed over.
            var deleteChild = (obj.ItemDefinitions as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as DI.IInventoryCountingItemDefinition).U_LineNum == ItemDefinitionsLineNum && (childBean as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IsRowFilled());
            if (deleteChild != null)
            {
                // DelRowAtPos removes rows by position, so the matched child's CurrentPosition
                // turns the line number into a position. For example, U_LineNum 7 held at position
                // 2 is deleted with DelRowAtPos(2).
                var childPos = (deleteChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean).CurrentPosition;
                obj.ItemDefinitions.DelRowAtPos(childPos);
            }
            else
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            // The removal is only saved when Update runs. The action returns Ok with no body.
            Update(obj);
            return Ok();
        }

        /// <summary>
        /// Get MultipleCounters
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/MultipleCountersUsers")]
        public IQueryable<MD.InventoryCountingMultipleCounters> GetInventoryCountingMultipleCounters([FromODataUri] string Code)
        {
            // Same flow as the ItemDefinitions list, but for the MultipleCountersUsers collection
            // of the same header model.
            var obj = GetObjectInstance(Code);
            var model = Serializer.ToModel(obj);
            var linesModel = model.MultipleCountersUsers;
            return linesModel.AsQueryable();
        }

        /// <summary>
        /// Get single MultipleCounters
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/MultipleCountersUsers({MultipleCountersUsersLineNum})")]
        public SingleResult<MD.InventoryCountingMultipleCounters> GetInventoryCountingMultipleCounters([FromODataUri] string Code, [FromODataUri] int MultipleCountersUsersLineNum)
        {
            var obj = GetObjectInstance(Code);
            var model = Serializer.ToModel(obj);
            // Works like the ItemDefinitions lookup: the first line whose U_LineNum matches is
            // returned, otherwise NotFound is thrown.
            var line = model.MultipleCountersUsers.FirstOrDefault(item => MultipleCountersUsersLineNum == item.U_LineNum);
            if (line == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("MultipleCountersUsers", "MultipleCountersUsers");
            // Wrapped as a SingleResult so query options apply to this one counter line.
            return SingleResult.Create(new List<MD.InventoryCountingMultipleCounters>() { line }.AsQueryable());
        }

        /// <summary>
        /// Post MultipleCounters
        /// </summary>
        [HttpPost, ODataRoute("({Code})/MultipleCountersUsers")]
        public IHttpActionResult PostInventoryCountingMultipleCounters([FromODataUri] string Code, MD.InventoryCountingMultipleCounters model)
        {
            var obj = GetObjectInstance(Code);
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingMultipleCounters)) as UdoChildBeanSerializer<MD.InventoryCountingMultipleCounters, DI.IInventoryCountingMultipleCounters>;
            // Appends an empty counter row and makes it the current line, so FillNew gets the
            // collection positioned on the new row.
            obj.MultipleCountersUsers.Add();
            obj.MultipleCountersUsers.SetCurrentLine(obj.MultipleCountersUsers.Count - 1);
            children.FillNew(obj.MultipleCountersUsers, model);
            // The header is saved with the new counter line, and the response is converted from
            // the collection at the row set above.
            Update(obj);
            return Ok(children.ToModel(obj.MultipleCountersUsers));
        }

        /// <summary>
        ///Update MultipleCounters
        /// </summary>
        [HttpPut, ODataRoute("({Code})/MultipleCountersUsers({MultipleCountersUsersLineNum})")]
        public IHttpActionResult PutInventoryCountingMultipleCounters([FromODataUri] string Code, [FromODataUri] int MultipleCountersUsersLineNum, MD.InventoryCountingMultipleCounters model)
        {
            var obj = GetObjectInstance(Code);
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingMultipleCounters)) as UdoChildBeanSerializer<MD.InventoryCountingMultipleCounters, DI.IInventoryCountingMultipleCounters>;
            // The live counter bean is found by U_LineNum so Update can overwrite all of its
            // fields from the request model.
            var item = obj.MultipleCountersUsers.FirstOrDefault(q => MultipleCountersUsersLineNum == q.U_LineNum);
            if (item == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("MultipleCountersUsers not found", "MultipleCountersUsers not found");
            children.Update(item, model);
            Update(obj);
            return Ok(children.ToModel(item));
        }

        /// <summary>
        ///Change MultipleCounters
        /// </summary>

        [HttpPatch, ODataRoute("({Code})/MultipleCountersUsers({MultipleCountersUsersLineNum})")]
        public IHttpActionResult PatchInventoryCountingMultipleCounters([FromODataUri] string Code, [FromODataUri] int MultipleCountersUsersLineNum, DeepDelta<MD.InventoryCountingMultipleCounters> model)
        {
            var obj = GetObjectInstance(Code);
            var children = GetService<ISerializerHandler>().Get(typeof(DI.IInventoryCountingMultipleCounters)) as UdoChildBeanSerializer<MD.InventoryCountingMultipleCounters, DI.IInventoryCountingMultipleCounters>;
            var item = obj.MultipleCountersUsers.FirstOrDefault(q => MultipleCountersUsersLineNum == q.U_LineNum);
            if (item == null)
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("MultipleCountersUsers", "MultipleCountersUsers");

            // Merges the partial delta into the stored values before writing back, so properties
            // the client did not send keep their current values.
            var modelItem = children.ToModel(item);
            model.Patch(modelItem);
            children.Update(item, modelItem);
            Update(obj);
            return Ok(children.ToModel(item));
        }

        /// <summary>
        ///Delete MultipleCounters
        /// </summary>
        [HttpDelete, ODataRoute("({Code})/MultipleCountersUsers({MultipleCountersUsersLineNum})")]
        public IHttpActionResult DeleteInventoryCountingMultipleCounters([FromODataUri] string Code, [FromODataUri] int MultipleCountersUsersLineNum)
        {
            var obj = GetObjectInstance(Code);
            // Finds the filled counter row whose U_LineNum matches among the master bean's
            // children. Its position is then used for the positional delete.
            var deleteChild = (obj.MultipleCountersUsers as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as DI.IInventoryCountingMultipleCounters).U_LineNum == MultipleCountersUsersLineNum && (childBean as CylaLia.Core2.Beans.IAdvancedUDOChildBean).IsRowFilled());
            if (deleteChild != null)
            {
                var childPos = (deleteChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed by its position, which is taken from the matched child.
                obj.MultipleCountersUsers.DelRowAtPos(childPos);
            }
            else
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            // Saves the header so the deleted counter row is stored. The action returns Ok with no
            // body.
            Update(obj);
            return Ok();
        }

    }
}

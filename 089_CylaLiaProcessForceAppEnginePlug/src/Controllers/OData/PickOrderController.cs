/*
 * Exposes a pick order's three nested line levels as OData sub-resources, each with list, single,
 * create, replace, patch and delete actions: required lines, picked lines under a required line,
 * and bin allocations under a picked line. Read actions turn the whole document into a PickOrder
 * model and walk its nested collections. Write actions instead work on the document object's flat
 * child collections and find a row by its own U_LineNum plus a parent link field: U_ReqItmLn for
 * picked lines, U_SnAndBnLine for bin allocations. Every write gets the document with
 * GetObjectInstance, changes one row, then passes the whole document to Update, so no child row is
 * saved on its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every action template below is relative to this prefix, so
    /// ({DocEntry})/RequiredItems({RequiredItemsLineNum}) answers a URL such as
    /// PickOrder(5)/RequiredItems(2), binding DocEntry 5 and line number 2.
    /// </summary>
    [ODataRoutePrefix("PickOrder")]
    public class PickOrderController : ProcessForceODataController<PickOrder, IPickOrder, int>
    {
        /// <summary>
        /// Values handed to the base controller through overrides; the key field DocEntry matches
        /// the DocEntry route parameter that every action in this controller takes.
        /// </summary>
        protected override string TableName => "@CT_PF_OPOR";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "PickOrder";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_F;

        #region RequiredItems
        /// <summary>
        /// Builds the full PickOrder model from the document and returns its RequiredItems list;
        /// since the result is IQueryable and EnableQuery is set, OData options such as $filter,
        /// $orderby and $expand (nested at most 10 levels deep) are applied over that in-memory
        /// list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems")]
        public IQueryable<PickOrderRequiredItems> GetPickOrderRequiredItems([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            return (Serializer.ToModel(instance) as PickOrder).RequiredItems.AsQueryable<PickOrderRequiredItems>();
        }
        /// <summary>
        /// Lines are found by their U_LineNum field, not by list position, so RequiredItems(3)
        /// means the line whose U_LineNum is 3; if two lines share a number, FirstOrDefault returns
        /// the first one.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public SingleResult<PickOrderRequiredItems> GetPickOrderRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var item = (Serializer.ToModel(instance) as PickOrder).RequiredItems.FirstOrDefault(line => RequiredItemsLineNum == line.U_LineNum);
            // A missing line ends the request with NotFoundException rather than an empty result.
            if (item == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // The single match is wrapped in a one-element queryable so EnableQuery can still
            // apply $select and $expand to it.
            return SingleResult.Create(new[] { item }.AsQueryable<PickOrderRequiredItems>());
        }

        /// <summary>
        /// Creates a required line from the request body and returns the stored line as the
        /// response.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems")]
        public IHttpActionResult PostPickOrderRequiredItems([FromODataUri] int DocEntry, PickOrderRequiredItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            // The child serializer is looked up per request by the row's interface type and cast
            // to the concrete child serializer; the same lookup is repeated in each write action.
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickOrderRequiredItems, IPickOrderRequiredItems>);
            // Add appends a row and SetCurrentLine(Count - 1) makes that last row current: with
            // three rows, Add raises Count to 4 and position 3 becomes current. The collection
            // object then reads and writes its current row, which is why FillNew and ToModel
            // receive instance.RequiredItems itself.
            instance.RequiredItems.Add();
            instance.RequiredItems.SetCurrentLine(instance.RequiredItems.Count - 1);
            _serializer.FillNew(instance.RequiredItems, model);
            // Update receives the whole document and must follow FillNew so the new row's values
            // are part of it.
            Update(instance);
            // ToModel on the collection reads its current row, the one just created, so the
            // response shows the new line.
            return Ok(_serializer.ToModel(instance.RequiredItems));
        }
        /// <summary>
        /// Replaces a required line: the request model goes straight into the serializer's Update,
        /// so all values come from the body, unlike the patch action, which merges into the stored
        /// values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult PutPickOrderRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, PickOrderRequiredItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickOrderRequiredItems, IPickOrderRequiredItems>);
            // The search runs over the document's own rows, and the matched row object is what the
            // serializer's Update and ToModel then work on.
            var requiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (requiredItems == null) throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            _serializer.Update(requiredItems, model);
            Update(instance);
            return Ok(_serializer.ToModel(requiredItems));
        }
        /// <summary>
        /// Applies a partial change to a required line.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult PatchPickOrderRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, DeepDelta<PickOrderRequiredItems> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickOrderRequiredItems, IPickOrderRequiredItems>);
            var requiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (requiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // The stored row is first turned into a model and the delta is applied onto it, so
            // properties absent from the delta keep their current values; a delta holding one
            // field changes just that field before the merged model is written back to the row.
            PickOrderRequiredItems toUpdate = _serializer.ToModel(requiredItems);
            model.Patch(toUpdate);

            _serializer.Update(requiredItems, toUpdate);
            Update(instance);
            return Ok(_serializer.ToModel(requiredItems));
        }
        /// <summary>
        /// Removes a required line by finding its row position and deleting at that position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult DeletePickOrderRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // Searches the master bean's Childs rather than the RequiredItems collection, matching
            // U_LineNum and requiring IsRowFilled so that only a filled row counts; the match's
            // CurrentPosition is the position then handed to DelRowAtPos.
            var udo = (instance.RequiredItems as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IPickOrderRequiredItems).U_LineNum == RequiredItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (udo != null)
            {
                var currentPosition = (udo as IAdvancedUDOChildBean).CurrentPosition;
                instance.RequiredItems.DelRowAtPos(currentPosition);
            }
            else throw new NotFoundException("udo", "udo");
            // As in the other writes, the change is followed by Update on the whole document.
            Update(instance);
            return Ok();
        }
        #endregion
        #region PickedItems
        /// <summary>
        /// Picked lines are read from the model, where they hang under their required line, so only
        /// that line's PickedItems are listed; an unknown required line gives NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems")]
        public IQueryable<PickOrderPickedItems> GetPickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var item = (Serializer.ToModel(instance) as PickOrder).RequiredItems.FirstOrDefault(line => RequiredItemsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            return item.PickedItems.AsQueryable<PickOrderPickedItems>();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public SingleResult<PickOrderPickedItems> GetPickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var requiredItems = (Serializer.ToModel(instance) as PickOrder).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (requiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // Inside the nested model the picked line is matched by U_LineNum alone, because the
            // parent is already fixed by the required line found above.
            var item = requiredItems.PickedItems.FirstOrDefault(line => PickedItemsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("PickedItems", "PickedItems");
            return SingleResult.Create(new[] { item }.AsQueryable<PickOrderPickedItems>());
        }

        /// <summary>
        /// Creates a picked line under an existing required line.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems")]
        public IHttpActionResult PostPickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, PickOrderPickedItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderPickedItems)) as ProcessForceUdoChildBeanSerializer<PickOrderPickedItems, IPickOrderPickedItems>);

            // The parent required line must exist before a picked row is added; otherwise
            // NotFoundException is thrown and no row is appended.
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // Picked rows sit in one flat collection for the whole document, so the new last row
            // is made current and tied to its parent by copying the required line's U_LineNum into
            // U_ReqItmLn before FillNew writes the body. Under RequiredItems(2) the new row gets
            // U_ReqItmLn 2.
            instance.PickedItems.Add();
            instance.PickedItems.SetCurrentLine(instance.PickedItems.Count - 1);
            instance.PickedItems.U_ReqItmLn = RequiredItems.U_LineNum;
            _serializer.FillNew(instance.PickedItems, model);
            Update(instance);
            return Ok(_serializer.ToModel(instance.PickedItems));
        }
        /// <summary>
        /// Replaces a picked line with the request body, after checking both the parent line and
        /// the link between them.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult PutPickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, PickOrderPickedItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderPickedItems)) as ProcessForceUdoChildBeanSerializer<PickOrderPickedItems, IPickOrderPickedItems>);

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            // In the flat collection a picked line number alone is not enough: the row must also
            // carry U_ReqItmLn equal to the parent's U_LineNum, so PickedItems(1) under
            // RequiredItems(2) finds the row with U_LineNum 1 and U_ReqItmLn 2.
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems not found", "PickedItems not found");
            _serializer.Update(PickedItems, model);
            Update(instance);
            return Ok(_serializer.ToModel(PickedItems));
        }
        /// <summary>
        /// Applies a partial change to a picked line found the same way as in the replace action.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult PatchPickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, DeepDelta<PickOrderPickedItems> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderPickedItems)) as ProcessForceUdoChildBeanSerializer<PickOrderPickedItems, IPickOrderPickedItems>);

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems", "PickedItems");
            // Same merge as for required lines: stored row to model, delta onto that model, merged
            // model written back, so untouched fields keep their values.
            PickOrderPickedItems toUpdate = _serializer.ToModel(PickedItems);
            model.Patch(toUpdate);

            _serializer.Update(PickedItems, toUpdate);
            Update(instance);
            return Ok(_serializer.ToModel(PickedItems));
        }
        /// <summary>
        /// Removes a picked line that belongs to the given required line.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult DeletePickOrderPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // The Childs search checks the parent link, the picked line number and IsRowFilled
            // together, so a row with the same number under another required line is not touched;
            // deletion then uses the match's CurrentPosition.
            var udo = (instance.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IPickOrderPickedItems).U_ReqItmLn == RequiredItems.U_LineNum && (childBean as IPickOrderPickedItems).U_LineNum == PickedItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (udo != null)
            {
                var currentPosition = (udo as IAdvancedUDOChildBean).CurrentPosition;
                instance.PickedItems.DelRowAtPos(currentPosition);
            }
            else throw new NotFoundException("RequiredItems", "RequiredItems");
            Update(instance);
            return Ok();
        }
        #endregion
        #region BinAllocations
        /// <summary>
        /// Walks the model two levels down, first the required line and then its picked line, and
        /// lists that picked line's BinAllocations with OData query options applied.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations")]
        public IQueryable<PickOrderBinAllocations> GetPickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var requiredItems = (Serializer.ToModel(instance) as PickOrder).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (requiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            var item = requiredItems.PickedItems.FirstOrDefault(line => PickedItemsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("PickedItems", "PickedItems");
            return item.BinAllocations.AsQueryable<PickOrderBinAllocations>();
        }
        /// <summary>
        /// Resolves all three levels in the nested model, each by U_LineNum, and throws
        /// NotFoundException naming the first level that is missing.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public SingleResult<PickOrderBinAllocations> GetPickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var requiredItems = (Serializer.ToModel(instance) as PickOrder).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (requiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            var pickedItems = requiredItems.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum);
            if (pickedItems == null) throw new NotFoundException("PickedItems", "PickedItems");
            var item = pickedItems.BinAllocations.FirstOrDefault(line => BinAllocationsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("BinAllocations", "BinAllocations");
            return SingleResult.Create(new[] { item }.AsQueryable<PickOrderBinAllocations>());
        }

        /// <summary>
        /// Creates a bin allocation under a picked line that itself must belong to the given
        /// required line.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations")]
        public IHttpActionResult PostPickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, PickOrderBinAllocations model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickOrderBinAllocations, IPickOrderBinAllocations>);
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            // The picked line is resolved by its own number and its U_ReqItmLn link, as in the
            // picked-line writes.
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems", "PickedItems");
            // The new bin allocation row is appended, made current and tied to the picked line by
            // copying that line's U_LineNum into U_SnAndBnLine; under PickedItems(4) the new row
            // gets U_SnAndBnLine 4.
            instance.BinAllocations.Add();
            instance.BinAllocations.SetCurrentLine(instance.BinAllocations.Count - 1);
            instance.BinAllocations.U_SnAndBnLine = PickedItems.U_LineNum;
            _serializer.FillNew(instance.BinAllocations, model);
            Update(instance);
            return Ok(_serializer.ToModel(instance.BinAllocations));
        }
        /// <summary>
        /// Replaces a bin allocation with the request body after resolving the full chain of parent
        /// lines.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult PutPickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum, PickOrderBinAllocations model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickOrderBinAllocations, IPickOrderBinAllocations>);

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems not found", "PickedItems not found");
            // A bin allocation row is matched by its own U_LineNum and by U_SnAndBnLine equal to
            // the picked line's U_LineNum; the required line takes part only through finding that
            // picked line.
            var BinAllocations = instance.BinAllocations.FirstOrDefault(item => BinAllocationsLineNum == item.U_LineNum && PickedItems.U_LineNum == item.U_SnAndBnLine);
            if (BinAllocations == null) throw new NotFoundException("BinAllocations not found", "BinAllocations not found");
            _serializer.Update(BinAllocations, model);
            Update(instance);
            return Ok(_serializer.ToModel(BinAllocations));
        }
        /// <summary>
        /// Applies a partial change to a bin allocation found through the same chain.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult PatchPickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum, DeepDelta<PickOrderBinAllocations> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IPickOrderBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickOrderBinAllocations, IPickOrderBinAllocations>);

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems", "PickedItems");
            var BinAllocations = instance.BinAllocations.FirstOrDefault(item => BinAllocationsLineNum == item.U_LineNum && PickedItems.U_LineNum == item.U_SnAndBnLine);
            if (BinAllocations == null) throw new NotFoundException("BinAllocations", "BinAllocations");
            // Stored row to model, delta onto the model, merged model back to the row, so fields
            // missing from the delta stay as they were.
            PickOrderBinAllocations toUpdate = _serializer.ToModel(BinAllocations);
            model.Patch(toUpdate);

            _serializer.Update(BinAllocations, toUpdate);
            Update(instance);
            return Ok(_serializer.ToModel(BinAllocations));
        }
        /// <summary>
        /// Removes a bin allocation after resolving its required and picked parent lines.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult DeletePickOrderBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);
            if (RequiredItems == null) throw new NotFoundException("RequiredItems", "RequiredItems");
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);
            if (PickedItems == null) throw new NotFoundException("PickedItems", "PickedItems");
            // Matches in the master bean's Childs on the picked-line link, the allocation's own
            // line number and IsRowFilled, then deletes at the match's CurrentPosition.
            var udo = (instance.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IPickOrderBinAllocations).U_SnAndBnLine == PickedItems.U_LineNum && (childBean as IPickOrderBinAllocations).U_LineNum == BinAllocationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (udo != null)
            {
                var currentPosition = (udo as IAdvancedUDOChildBean).CurrentPosition;
                instance.BinAllocations.DelRowAtPos(currentPosition);
            }
            else throw new NotFoundException("PickedItems", "PickedItems");
            Update(instance);
            return Ok();
        }
        #endregion
    }
}

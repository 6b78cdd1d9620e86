/*
 * Exposes OData endpoints for the lines inside a pick receipt document: required items, the picked
 * items under each required item, and the bin allocations under each picked item. Reads turn the
 * document into a model through the serializer, where the three levels are nested, and then apply
 * OData query options to that model. Writes work on the document instance, where picked items and
 * bin allocations are flat row sets that point at their parent through U_ReqItmLn and
 * U_SnAndBnLine. Each write fetches the instance by DocEntry, locates the row by following those
 * links from the top, changes it, and passes the whole instance to Update.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PickReceipt;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    /// <summary>
    /// Each level is addressed by its own U_LineNum in parentheses under the document key, for
    /// example PickReceipt(5)/RequiredItems(2)/PickedItems(1)/BinAllocations(3).
    /// </summary>
    [ODataRoutePrefix("PickReceipt")]
    public class PickReceiptController : ProcessForceODataController<PickReceipt, IPickReceipt, int>
    {
        protected override string TableName => "@CT_PF_OPRE";

        /// <summary>
        /// DocEntry is also the name of the key segment that every route below binds as the first
        /// action parameter.
        /// </summary>
        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "PickReceipt";

        protected override eUDOVersion UDOVersion => eUDOVersion.v2007;

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems")]
        public IQueryable<PickReceiptRequiredItems> GetPickReceiptRequiredItems([FromODataUri] int DocEntry)
        {
            // The base Serializer is cast to the document-level serializer so the whole instance
            // can be turned into a model. The cast throws InvalidCastException if the base
            // supplies another type.
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);
            // All required lines of the model are returned. EnableQuery then applies $filter,
            // $orderby and similar options to this list in memory, with nested expands limited to
            // depth 10.
            return serializer.ToModel(instance).RequiredItems.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public SingleResult<PickReceiptRequiredItems> GetPickReceiptRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);

            // Lines are matched on U_LineNum, not on list position. If two lines shared a number,
            // the first one in the list would be used.
            var requiredItem = serializer.ToModel(instance).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (requiredItem == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The match is wrapped in a one-element list so that SingleResult can carry it and
            // EnableQuery can still apply $select and $expand to the single line.
            return SingleResult.Create(new List<PickReceiptRequiredItems> { requiredItem }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems")]
        public IHttpActionResult PostPickReceiptRequiredItems([FromODataUri] int DocEntry, PickReceiptRequiredItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            // The child serializer is looked up by its interface type. The as-cast yields null if
            // the registered serializer has a different type.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptRequiredItems, IPickReceiptRequiredItems>;

            // Add appends a row, and SetCurrentLine moves the cursor onto it. For example, with 3
            // existing rows Count becomes 4 and index 3 is selected. FillNew and ToModel below act
            // on the current line of instance.RequiredItems, so this order is required.
            instance.RequiredItems.Add();
            instance.RequiredItems.SetCurrentLine(instance.RequiredItems.Count - 1);

            serializer.FillNew(instance.RequiredItems, model);
            // Update is reached only after the new row has been filled, so the instance is handed
            // over once with the row complete.
            Update(instance);

            // The response is read from the row the cursor still points at, which is the row just
            // added.
            return Ok(serializer.ToModel(instance.RequiredItems));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult PutPickReceiptRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, PickReceiptRequiredItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptRequiredItems, IPickReceiptRequiredItems>;

            // The row is looked up on the instance rather than on a model copy, so
            // serializer.Update writes into the live row that is then passed to Update.
            var item = instance.RequiredItems.FirstOrDefault(i => RequiredItemsLineNum == i.U_LineNum);

            if (item == null)
            {
                throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            }

            // This is a full replace: the values of the incoming model are written over the row.
            serializer.Update(item, model);
            Update(instance);

            return Ok(serializer.ToModel(item));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult PatchPickReceiptRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, DeepDelta<PickReceiptRequiredItems> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptRequiredItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptRequiredItems, IPickReceiptRequiredItems>;

            var item = instance.RequiredItems.FirstOrDefault(i => RequiredItemsLineNum == i.U_LineNum);

            if (item == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The stored row is converted to a model first, so that properties absent from the
            // delta keep their current values. A delta carrying one property changes only that
            // property, and the rest are written back with the values just read.
            var UdoItem = serializer.ToModel(item);
            model.Patch(UdoItem);

            // The whole patched copy, and not only the delta, is written back onto the row.
            serializer.Update(item, UdoItem);
            Update(instance);

            return Ok(serializer.ToModel(item));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})")]
        public IHttpActionResult DeletePickReceiptRequiredItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);

            // Deletion searches the master bean's child rows instead of the RequiredItems
            // sequence, because DelRowAtPos needs the row's CurrentPosition. Only rows for which
            // IsRowFilled returns true can match.
            var item = (instance.RequiredItems as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IPickReceiptRequiredItems).U_LineNum == RequiredItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (item != null)
            {
                var currentPosition = (item as IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed at the position recorded on the matched child bean.
                instance.RequiredItems.DelRowAtPos(currentPosition);
            }
            else
            {
                // When nothing matches, the exception is thrown before Update, so the instance is
                // not written.
                throw new NotFoundException("udo", "udo");
            }

            Update(instance);

            return Ok();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems")]
        public IQueryable<PickReceiptPickedItems> GetPickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum)
        {
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);

            // Reads walk the nested model. Picked items are taken from the chosen required line's
            // own list, so no U_ReqItmLn check is needed here, unlike in the write actions.
            var requiredItem = serializer.ToModel(instance).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (requiredItem == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The picked items of that one required line are returned, and query options are
            // applied to them in memory.
            return requiredItem.PickedItems.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public SingleResult<PickReceiptPickedItems> GetPickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);

            var requiredItem = serializer.ToModel(instance).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (requiredItem == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // PickedItemsLineNum is matched only among the picked items of the chosen required
            // line, so the same number under another required line is a different row.
            var pickedItem = requiredItem.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum);

            if (pickedItem == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            return SingleResult.Create(new List<PickReceiptPickedItems> { pickedItem }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems")]
        public IHttpActionResult PostPickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, PickReceiptPickedItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptPickedItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptPickedItems, IPickReceiptPickedItems>;

            // The parent required line must exist before a picked row is added. Otherwise the
            // request fails before the instance is changed.
            var UdoRequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (UdoRequiredItems == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The new row is appended to the instance-wide PickedItems rows, and the cursor is set
            // on it so that the link field, FillNew and ToModel all act on it.
            instance.PickedItems.Add();
            instance.PickedItems.SetCurrentLine(instance.PickedItems.Count - 1);
            // Setting U_ReqItmLn to the parent's U_LineNum is what attaches the row to its
            // required line. The later lookups find picked rows only through this field.
            instance.PickedItems.U_ReqItmLn = UdoRequiredItems.U_LineNum;

            // FillNew runs after the link is set and works on the same current row.
            serializer.FillNew(instance.PickedItems, model);
            Update(instance);

            return Ok(serializer.ToModel(instance.PickedItems));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult PutPickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, PickReceiptPickedItems model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptPickedItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptPickedItems, IPickReceiptPickedItems>;

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            }

            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems not found", "PickedItems not found");
            }

            // The located picked row is overwritten in full from the model before the instance is
            // passed to Update.
            serializer.Update(PickedItems, model);
            Update(instance);

            return Ok(serializer.ToModel(PickedItems));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult PatchPickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, DeepDelta<PickReceiptPickedItems> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptPickedItems)) as ProcessForceUdoChildBeanSerializer<PickReceiptPickedItems, IPickReceiptPickedItems>;

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The same two-field match as in the PUT action picks the row, with the line number
            // and the parent link both checked.
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // The current values are read into a model first, so the delta changes only the
            // properties it carries. The whole model is then written back.
            var UdoItem = serializer.ToModel(PickedItems);
            model.Patch(UdoItem);

            serializer.Update(PickedItems, UdoItem);
            Update(instance);

            return Ok(serializer.ToModel(PickedItems));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})")]
        public IHttpActionResult DeletePickReceiptPickedItems([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);

            // The required line is checked first, so a wrong RequiredItemsLineNum fails before any
            // picked row is searched.
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems is null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // Picked rows are searched among the master bean's children by parent link, own line
            // number and IsRowFilled, so that CurrentPosition can be taken from the match.
            var item = (instance.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == RequiredItems.U_LineNum && (childBean as IPickReceiptPickedItems).U_LineNum == PickedItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (item != null)
            {
                var currentPosition = (item as IAdvancedUDOChildBean).CurrentPosition;
                // Only the picked row is removed here. Bin allocation rows are not touched.
                instance.PickedItems.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // Update runs only when a row was actually removed, because the else branch throws
            // first.
            Update(instance);

            return Ok();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations")]
        public IQueryable<PickReceiptBinAllocations> GetPickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum)
        {
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);

            // Bin allocations are read through the nested model: the document, then the required
            // line, then the picked line.
            var requiredItem = serializer.ToModel(instance).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (requiredItem == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            var pickedItem = requiredItem.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum);

            if (pickedItem == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // The bin allocations of the chosen picked line are returned, and query options are
            // applied to them in memory.
            return pickedItem.BinAllocations.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public SingleResult<PickReceiptBinAllocations> GetPickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum)
        {
            var serializer = (EntitySerializer<PickReceipt, IPickReceipt>)Serializer;
            var instance = GetObjectInstance(DocEntry);

            var requiredItem = serializer.ToModel(instance).RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (requiredItem == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            var pickedItem = requiredItem.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum);

            if (pickedItem == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // BinAllocationsLineNum is matched only among the chosen picked line's own
            // allocations.
            var binAllocationsItem = pickedItem.BinAllocations.FirstOrDefault(item => BinAllocationsLineNum == item.U_LineNum);

            if (binAllocationsItem == null)
            {
                throw new NotFoundException("BinAllocations", "BinAllocations");
            }

            return SingleResult.Create(new List<PickReceiptBinAllocations> { binAllocationsItem }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations")]
        public IHttpActionResult PostPickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, PickReceiptBinAllocations model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickReceiptBinAllocations, IPickReceiptBinAllocations>;
            // The required line and then the picked row under it are both located before a bin row
            // is added. A miss at either level fails without changing the instance.
            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The picked row must carry both the requested line number and the parent link to the
            // required line found above.
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // The new bin row is appended to the instance-wide BinAllocations rows, and the cursor
            // is set on it for the link, FillNew and ToModel.
            instance.BinAllocations.Add();
            instance.BinAllocations.SetCurrentLine(instance.BinAllocations.Count - 1);
            // U_SnAndBnLine gets the picked row's U_LineNum. Only the picked line number is stored
            // on the bin row, and the required line is reached through the picked row.
            instance.BinAllocations.U_SnAndBnLine = PickedItems.U_LineNum;

            serializer.FillNew(instance.BinAllocations, model);
            Update(instance);

            // The response is read from the current BinAllocations line, which is the row just
            // added and filled.
            return Ok(serializer.ToModel(instance.BinAllocations));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult PutPickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum, PickReceiptBinAllocations model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickReceiptBinAllocations, IPickReceiptBinAllocations>;

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems not found", "RequiredItems not found");
            }

            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems not found", "PickedItems not found");
            }

            // Bin rows are matched by their own line number and by U_SnAndBnLine against the
            // picked row found above.
            var BinAllocations = instance.BinAllocations.FirstOrDefault(item => BinAllocationsLineNum == item.U_LineNum && PickedItems.U_LineNum == item.U_SnAndBnLine);

            if (BinAllocations == null)
            {
                throw new NotFoundException("BinAllocations not found", "BinAllocations not found");
            }

            // The located bin row is overwritten in full from the model before the instance is
            // passed to Update.
            serializer.Update(BinAllocations, model);
            Update(instance);

            return Ok(serializer.ToModel(BinAllocations));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult PatchPickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum, DeepDelta<PickReceiptBinAllocations> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IPickReceiptBinAllocations)) as ProcessForceUdoChildBeanSerializer<PickReceiptBinAllocations, IPickReceiptBinAllocations>;

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            var BinAllocations = instance.BinAllocations.FirstOrDefault(item => BinAllocationsLineNum == item.U_LineNum && PickedItems.U_LineNum == item.U_SnAndBnLine);

            if (BinAllocations == null)
            {
                throw new NotFoundException("BinAllocations", "BinAllocations");
            }

            // The stored bin row is converted to a model so the delta is applied on top of the
            // current values. The whole patched model is then written back.
            var UdoItem = serializer.ToModel(BinAllocations);
            model.Patch(UdoItem);

            serializer.Update(BinAllocations, UdoItem);
            Update(instance);

            return Ok(serializer.ToModel(BinAllocations));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RequiredItems({RequiredItemsLineNum})/PickedItems({PickedItemsLineNum})/BinAllocations({BinAllocationsLineNum})")]
        public IHttpActionResult DeletePickReceiptBinAllocations([FromODataUri] int DocEntry, [FromODataUri] int RequiredItemsLineNum, [FromODataUri] int PickedItemsLineNum, [FromODataUri] int BinAllocationsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);

            var RequiredItems = instance.RequiredItems.FirstOrDefault(item => RequiredItemsLineNum == item.U_LineNum);

            if (RequiredItems == null)
            {
                throw new NotFoundException("RequiredItems", "RequiredItems");
            }

            // The picked row is located through the required line first, so a bin row can only be
            // reached by way of a matching picked row.
            var PickedItems = instance.PickedItems.FirstOrDefault(item => PickedItemsLineNum == item.U_LineNum && RequiredItems.U_LineNum == item.U_ReqItmLn);

            if (PickedItems == null)
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // Bin rows are searched among the master bean's children by link, own line number and
            // IsRowFilled, so that CurrentPosition can be taken for DelRowAtPos.
            var item = (instance.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == PickedItems.U_LineNum && (childBean as IPickReceiptBinAllocations).U_LineNum == BinAllocationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (item != null)
            {
                var currentPosition = (item as IAdvancedUDOChildBean).CurrentPosition;
                // Only the matched bin row is removed. Its picked and required parents stay in
                // place.
                instance.BinAllocations.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("PickedItems", "PickedItems");
            }

            // The instance is handed to Update only after a bin row has been removed. A miss
            // throws first and leaves the instance unwritten.
            Update(instance);

            return Ok();
        }
    }
}

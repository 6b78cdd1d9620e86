/*
 * Exposes OData endpoints for the Items and Coproducts child lines of a manufacturing order
 * document, each addressed by the parent DocEntry and, where needed, a child line number. Every
 * action first loads the whole parent through GetObjectInstance. Reads turn the full document into
 * a model with the controller's own serializer and pick lines from that in-memory copy. Writes
 * fetch a serializer registered for the child interface, change the live child bean, then call
 * base.Update on the parent, so a line is saved only as part of its document. Lines are matched on
 * U_LineNum rather than on list position, and a line number with no match raises
 * NotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http.Results;
using Microsoft.AspNet.OData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ManufacturingOrder")]
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {
        protected override string TableName { get => "@CT_PF_OMOR"; }

        /// <summary>
        /// The parent key is DocEntry, the same value each route below takes as its first segment.
        /// </summary>
        protected override string KeyName { get => "DocEntry"; }

        protected override string ObjectType { get => "ManufacturingOrder"; }

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion { get => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Nested; }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Items")]
        public IQueryable<ManufacturingOrderItems> GetManufacturingOrderItems([FromODataUri] int DocEntry)
        {
            // The whole document is serialized before the collection is returned, so EnableQuery
            // applies options such as $filter and $expand to this in-memory list, with expansion
            // limited to ten levels.
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            return (this.Serializer as ManufacturingOrderSerializer).ToModel(manufacturingOrder).Items.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        public SingleResult<ManufacturingOrderItems> GetManufacturingOrderItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            // The match is on the stored U_LineNum, not on the index in the list; if two lines
            // share a number, the first one wins.
            var entry = (this.Serializer as ManufacturingOrderSerializer).ToModel(manufacturingOrder).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // Wrapping the single entry in a one-element queryable lets EnableQuery still apply
            // $select and $expand to a single entity.
            return SingleResult.Create(new List<ManufacturingOrderItems> { entry }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Items")]
        public IHttpActionResult PostManufacturingOrderItems([FromODataUri] int DocEntry, ManufacturingOrderItems model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            // The child-specific serializer is resolved here instead of this.Serializer, which in
            // the read actions converts the whole document model.
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderItems)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderItems, IManufacturingOrderItems>;
            // Add appends an empty row and SetCurrentLine moves the cursor to the last index, so
            // the new row is current when FillNew is given the collection; with three rows before
            // Add, Count becomes 4 and the cursor goes to index 3.
            manufacturingOrder.Items.Add();
            manufacturingOrder.Items.SetCurrentLine((manufacturingOrder.Items as IUDOChildBean).Count - 1);
            serializer.FillNew(manufacturingOrder.Items, model);
            // The new line is written only through the parent's update; nothing is stored for the
            // child alone.
            base.Update(manufacturingOrder);
            // The response is built from the collection after the save, with the cursor still on
            // the new row.
            return Ok(serializer.ToModel(manufacturingOrder.Items));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        public IHttpActionResult PutManufacturingOrderItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum, ManufacturingOrderItems model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderItems)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderItems, IManufacturingOrderItems>;
            // The lookup runs on the live child bean rather than on a model copy, so
            // serializer.Update edits the row that base.Update then saves.
            var entry = manufacturingOrder.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Items not found", "Items not found");
            }

            // PUT passes the whole request model to serializer.Update, replacing the line's values
            // rather than merging them.
            serializer.Update(entry, model);
            base.Update(manufacturingOrder);
            return Ok(serializer.ToModel(entry));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderItems(
            [FromODataUri] System.Int32 DocEntry,
            [FromODataUri] System.Int32 ItemsLineNum,
            DeepDelta<ManufacturingOrderItems> model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderItems)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderItems, IManufacturingOrderItems>;
            var entry = manufacturingOrder.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // PATCH first turns the current row into a model, applies the delta onto it, then
            // writes the merged model back, so a delta that carries one property leaves every
            // other property at its current value.
            var currentModel = serializer.ToModel(entry);
            model.Patch(currentModel);
            serializer.Update(entry, currentModel);
            base.Update(manufacturingOrder);
            return Ok(serializer.ToModel(entry));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);

            // Delete searches the master bean's full set of child beans for a row whose U_LineNum
            // matches and which IsRowFilled reports as filled, so empty rows are not picked.
            var udo = (manufacturingOrder.Items as IAdvancedUDOChildBean)
                .IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as IManufacturingOrderItems).U_LineNum == ItemsLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (udo != null)
            {
                // The matched child's CurrentPosition gives the row index that DelRowAtPos removes
                // from the Items collection.
                int CurrentPosition = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (manufacturingOrder.Items as IUDOChildBean).DelRowAtPos(CurrentPosition);
            }
            else
                throw new NotFoundException("udo", "udo");

            // The row removal takes effect only when the parent document is updated; the response
            // is an empty success.
            base.Update(manufacturingOrder);
            return Ok();
        }

        /// <summary>
        /// The Coproducts actions mirror the Items actions, with the same routes under /Coproducts
        /// and the same in-memory filtering over the serialized document.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Coproducts")]
        public IQueryable<ManufacturingOrderCoproducts> GetManufacturingOrderCoproducts([FromODataUri] int DocEntry)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            return (this.Serializer as ManufacturingOrderSerializer).ToModel(manufacturingOrder).Coproducts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Coproducts({CoproductsLineNum})")]
        public SingleResult<ManufacturingOrderCoproducts> GetManufacturingOrderCoproducts([FromODataUri] int DocEntry, [FromODataUri] int CoproductsLineNum)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            // As with Items, the first coproduct whose U_LineNum equals the route value is
            // returned.
            var entry = (this.Serializer as ManufacturingOrderSerializer).ToModel(manufacturingOrder).Coproducts.FirstOrDefault(item => CoproductsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Coproducts", "Coproducts");
            }

            return SingleResult.Create(new List<ManufacturingOrderCoproducts> { entry }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Coproducts")]
        public IHttpActionResult PostManufacturingOrderCoproducts([FromODataUri] int DocEntry, ManufacturingOrderCoproducts model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderCoproducts)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderCoproducts, IManufacturingOrderCoproducts>;
            manufacturingOrder.Coproducts.Add();
            // The new coproduct row is appended and made current before FillNew writes the model
            // into the collection.
            manufacturingOrder.Coproducts.SetCurrentLine((manufacturingOrder.Coproducts as IUDOChildBean).Count - 1);
            serializer.FillNew(manufacturingOrder.Coproducts, model);
            base.Update(manufacturingOrder);
            return Ok(serializer.ToModel(manufacturingOrder.Coproducts));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult PutManufacturingOrderCoproducts([FromODataUri] int DocEntry, [FromODataUri] int CoproductsLineNum, ManufacturingOrderCoproducts model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderCoproducts)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderCoproducts, IManufacturingOrderCoproducts>;
            // The live coproduct bean is looked up so that the full-replace update below changes
            // the row that the parent save stores.
            var entry = manufacturingOrder.Coproducts.FirstOrDefault(item => CoproductsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Coproducts not found", "Coproducts not found");
            }

            serializer.Update(entry, model);
            base.Update(manufacturingOrder);
            return Ok(serializer.ToModel(entry));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderCoproducts(
            [FromODataUri] System.Int32 DocEntry,
            [FromODataUri] System.Int32 CoproductsLineNum,
            DeepDelta<ManufacturingOrderCoproducts> model)
        {
            IManufacturingOrder manufacturingOrder = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderCoproducts)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderCoproducts, IManufacturingOrderCoproducts>;
            var entry = manufacturingOrder.Coproducts.FirstOrDefault(item => CoproductsLineNum == item.U_LineNum);
            if (entry == null)
            {
                throw new NotFoundException("Coproducts", "Coproducts");
            }

            // The delta is merged into the coproduct's current values before the write, so only
            // the properties sent by the client change.
            var currentModel = serializer.ToModel(entry);
            model.Patch(currentModel);
            serializer.Update(entry, currentModel);
            base.Update(manufacturingOrder);
            return Ok(serializer.ToModel(entry));
        }
    }
}

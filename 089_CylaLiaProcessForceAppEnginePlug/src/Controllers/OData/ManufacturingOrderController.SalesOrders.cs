/*
 * Exposes OData endpoints for the Phantoms, SalesOrders and RoutingOperations child rows of a
 * manufacturing order, addressed by the order's DocEntry and each row's U_LineNum. Every action
 * first loads the whole parent order through GetObjectInstance. Reads turn the full order into its
 * model with the controller's Serializer and then pick out the child collection. Writes fetch a
 * child-row serializer from ISerializerHandler, change the row on the loaded order, then call
 * Update(instance) so the whole parent is saved before the response is built.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {
        #region Phantoms

        /// <summary>
        /// Partial update of one phantom row: only the properties present in the delta change, and
        /// the rest keep their stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderPhantoms([FromODataUri] int DocEntry, [FromODataUri] int PhantomsLineNum, DeepDelta<ManufacturingOrderPhantoms> model)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>()
                .Get(typeof(IManufacturingOrderPhantoms)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderPhantoms,
                    IManufacturingOrderPhantoms>;

            // Rows are matched by their U_LineNum field, not by their position in the collection,
            // so a gap in line numbers does not shift the lookup.
            var phantomsItem =
                instance.Phantoms.FirstOrDefault(item => PhantomsLineNum == item.U_LineNum);

            if (phantomsItem == null)
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Phantoms", "Phantoms");
            }

            // The stored row becomes the starting model, so the patched result carries every
            // current value as well as the sent ones.
            var resultItem = serializer.ToModel(phantomsItem);
            // Applies only the properties set in the request body. For example, a delta carrying
            // one field changes that field and leaves every other value as read on the line above.
            model.Patch(resultItem);
            // Writes the merged model back into the row object, which belongs to the loaded order,
            // so the next line's save includes the change.
            serializer.Update(phantomsItem, resultItem);
            Update(instance);
            // The response is read back from the row after saving, so it shows the values as
            // stored rather than the values that were sent.
            return Ok(serializer.ToModel(phantomsItem));
        }

        /// <summary>
        /// Removes a phantom row by its line number and then saves the parent order.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderPhantoms([FromODataUri] int DocEntry, [FromODataUri] int PhantomsLineNum)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            // Searches the master bean's child beans for one whose line number matches and whose
            // row is filled. The filled check keeps an empty row that happens to carry the same
            // number from being picked.
            IUDOChildBean childBean = (instance.Phantoms as IAdvancedUDOChildBean).IMasterBean.Childs.Cast<IUDOChildBean>().FirstOrDefault(
                    item => (item as IManufacturingOrderPhantoms).U_LineNum == PhantomsLineNum
                            && ((item as IAdvancedUDOChildBean).IsRowFilled()));

            if (childBean != null)
            {
                // DelRowAtPos takes a position, so the matched bean's current position is used to
                // translate the line number into the row index to delete.
                var position = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                instance.Phantoms.DelRowAtPos(position);
            }
            else
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }

            Update(instance);
            return Ok();
        }
        #endregion

        #region SalesOrders

        /// <summary>
        /// EnableQuery applies OData query options such as filter, order and expand to the
        /// in-memory queryable, with nested expansion limited to ten levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/SalesOrders")]
        public IQueryable<ManufacturingOrderSalesOrders> GetManufacturingOrderSalesOrders([FromODataUri] int DocEntry)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            // Serializes the whole order and returns only its SalesOrders list, so the query
            // options run over rows already loaded in memory.
            return Serializer.ToModel(instance).SalesOrders.AsQueryable();
        }

        /// <summary>
        /// Returns one sales-order row by line number, or throws NotFoundException when no row has
        /// that number.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/SalesOrders({SalesOrdersLineNum})")]
        public SingleResult<ManufacturingOrderSalesOrders> GetManufacturingOrderSalesOrders([FromODataUri] int DocEntry, [FromODataUri] int SalesOrdersLineNum)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            var salesOrders =
                Serializer.ToModel(instance).SalesOrders.FirstOrDefault(item => SalesOrdersLineNum == item.U_LineNum);

            if (salesOrders == null)
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("SalesOrders", "SalesOrders");
            }

            // SingleResult needs a queryable, so the found row is wrapped in a one-element array.
            // This lets EnableQuery still apply select and expand to a single entity.
            return SingleResult.Create(new ManufacturingOrderSalesOrders[] { salesOrders }.AsQueryable());
        }
        
        /// <summary>
        /// Appends a new sales-order row built from the posted model and saves the order.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/SalesOrders")]
        public IHttpActionResult PostManufacturingOrderSalesOrders([FromODataUri] int DocEntry, ManufacturingOrderSalesOrders model)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);

            // Add appends an empty row, and the next line moves the cursor to it. For example,
            // with three existing rows Count becomes four, so index three, the new last row, is
            // selected.
            instance.SalesOrders.Add();
            instance.SalesOrders.SetCurrentLine(instance.SalesOrders.Count - 1);
            var serializer =
                GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderSalesOrders))
                    as ProcessForceUdoChildBeanSerializer<ManufacturingOrderSalesOrders, IManufacturingOrderSalesOrders>;
            // FillNew writes the model into the collection at its current line, which is why the
            // cursor has to be placed on the new row first.
            serializer.FillNew(instance.SalesOrders, model);
            Update(instance);
            // The collection is serialized while still positioned on the new row, so the response
            // describes that row.
            return Ok(serializer.ToModel(instance.SalesOrders));
        }
        /// <summary>
        /// Full replacement of a sales-order row: every field is taken from the sent model, unlike
        /// the patch action below, which merges the request into the stored values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/SalesOrders({SalesOrdersLineNum})")]
        public IHttpActionResult PutManufacturingOrderSalesOrders([FromODataUri] int DocEntry, [FromODataUri] int SalesOrdersLineNum, ManufacturingOrderSalesOrders model)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>()
                .Get(typeof(IManufacturingOrderSalesOrders)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderSalesOrders,
                    IManufacturingOrderSalesOrders>;

            var salesOrdersItem =
                instance.SalesOrders.FirstOrDefault(item => SalesOrdersLineNum == item.U_LineNum);

            if (salesOrdersItem == null)
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("SalesOrders not found", "SalesOrders not found");
            }

            // The model is written straight onto the stored row, with no read-and-merge step
            // first.
            serializer.Update(salesOrdersItem, model);
            Update(instance);
            return Ok(serializer.ToModel(salesOrdersItem));
        }

        /// <summary>
        /// Same read-merge-write sequence as the phantom patch, so fields left out of the delta
        /// keep their stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/SalesOrders({SalesOrdersLineNum})")]
        public IHttpActionResult PatchManufacturingOrderSalesOrders([FromODataUri] int DocEntry, [FromODataUri] int SalesOrdersLineNum, DeepDelta<ManufacturingOrderSalesOrders> model)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>()
                .Get(typeof(IManufacturingOrderSalesOrders)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderSalesOrders,
                    IManufacturingOrderSalesOrders>;

            var salesOrdersItem =
                instance.SalesOrders.FirstOrDefault(item => SalesOrdersLineNum == item.U_LineNum);

            if (salesOrdersItem == null)
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("SalesOrders", "SalesOrders");
            }

            // Starting from the stored row is what lets the delta leave unspecified fields
            // untouched when the next two lines run.
            var resultItem = serializer.ToModel(salesOrdersItem);
            model.Patch(resultItem);
            serializer.Update(salesOrdersItem, resultItem);
            Update(instance);
            return Ok(serializer.ToModel(salesOrdersItem));
        }

        /// <summary>
        /// Deletes by line number through the master bean's child list, then saves. If no filled
        /// row matches, it throws NotFoundException.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/SalesOrders({SalesOrdersLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderSalesOrders([FromODataUri] int DocEntry, [FromODataUri] int SalesOrdersLineNum)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            // The IsRowFilled condition skips blank rows, so only a row that holds data can be
            // matched and deleted.
            IUDOChildBean childBean = (instance.SalesOrders as IAdvancedUDOChildBean).IMasterBean.Childs.Cast<IUDOChildBean>().FirstOrDefault(
                    item => (item as IManufacturingOrderSalesOrders).U_LineNum == SalesOrdersLineNum
                            && ((item as IAdvancedUDOChildBean).IsRowFilled()));

            if (childBean != null)
            {
                var position = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                instance.SalesOrders.DelRowAtPos(position);
            }
            else
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }

            Update(instance);
            return Ok();
        }
        #endregion
        #region RoutingOperations

        /// <summary>
        /// Lists the routing operations of one order, built from the serialized order and limited
        /// to ten levels of expansion.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations")]
        public IQueryable<ManufacturingOrderRoutingOperations> GetManufacturingOrderRoutingOperations([FromODataUri] int DocEntry)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            return Serializer.ToModel(instance).RoutingOperations.AsQueryable();
        }

        /// <summary>
        /// Single routing operation by U_LineNum, wrapped as a SingleResult. It throws
        /// NotFoundException when no row matches.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RoutingOperations({RoutingOperationsLineNum})")]
        public SingleResult<ManufacturingOrderRoutingOperations> GetManufacturingOrderRoutingOperations([FromODataUri] int DocEntry, [FromODataUri] int RoutingOperationsLineNum)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);
            var routingOperations =
                Serializer.ToModel(instance).RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);

            if (routingOperations == null)
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("RoutingOperations", "RoutingOperations");
            }

            return SingleResult.Create(new ManufacturingOrderRoutingOperations[] { routingOperations }.AsQueryable());
        }
        
        /// <summary>
        /// Adds a routing operation using the same sequence as the sales-order post: append a row,
        /// move the cursor to it, fill it from the model, then save.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RoutingOperations")]
        public IHttpActionResult PostManufacturingOrderRoutingOperations([FromODataUri] int DocEntry, ManufacturingOrderRoutingOperations model)
        {
            IManufacturingOrder instance = this.GetObjectInstance(DocEntry);

            // The cursor must be on the last index, Count - 1, before FillNew, or the model would
            // be written into whichever row was current.
            instance.RoutingOperations.Add();
            instance.RoutingOperations.SetCurrentLine(instance.RoutingOperations.Count - 1);
            var serializer =
                GetService<ISerializerHandler>().Get(typeof(IManufacturingOrderRoutingOperations))
                    as ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>;
            serializer.FillNew(instance.RoutingOperations, model);
            Update(instance);
            // Serializing the collection while it sits on the new row returns the operation just
            // created.
            return Ok(serializer.ToModel(instance.RoutingOperations));
        }
        #endregion
    }

}

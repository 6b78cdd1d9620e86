/*
 * Exposes OData routes on a maintenance order, keyed by DocEntry, for two of its child line
 * collections: Documents and RouteMaintenanceOrders. Each write action loads the parent with
 * GetObjectInstance and changes the child collection through a child-bean serializer taken from
 * the serializer handler. It then calls Update(obj) to persist the whole parent and returns the
 * affected line as a model. Existing lines are addressed by their U_LineNum value, not by
 * position; deletes map that number to a row position before removing the row. The route-order
 * reads serialize the whole parent and filter the resulting model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using IDocument = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IDocument;
using Document = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Document;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, int>
    {
    #region Documents

        [HttpPost]
        [ODataRoute("({DocEntry})/Documents")]
        public IHttpActionResult PostDocument([FromODataUri] int DocEntry, Document model)
        {
            // Nothing is saved until Update(obj) below, so a failure before then leaves the stored
            // order unchanged.
            var obj = GetObjectInstance(DocEntry);
            // The `as` cast yields null if the handler registers a serializer of another type for
            // IDocument, so the calls below rely on that registration.
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IDocument)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Document, IDocument>);

            // Add appends an empty row. The next line makes it current so that FillNew writes into
            // it: with 3 existing rows, Count becomes 4 and index 3 is selected.
            obj.Documents.Add();
            obj.Documents.SetCurrentLine(obj.Documents.Count - 1);
            
            // FillNew receives the whole collection and fills its current line, which is the row
            // just added.
            ser.FillNew(obj.Documents, model);

            Update(obj);

            // The response is built from the collection while the new row is still current, so it
            // reflects that row after Update.
            return Ok(ser.ToModel(obj.Documents));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Documents({DocumentsLineNum})")]
        public IHttpActionResult PutDocument([FromODataUri] int DocEntry, [FromODataUri] int DocumentsLineNum,  Document model)
        {
            var obj = GetObjectInstance(DocEntry);
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IDocument)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Document, IDocument>);
            // Lines match on U_LineNum, read through the IUDOChildBean cast; if several rows share
            // the number, the first one wins.
            var itm = obj.Documents.FirstOrDefault(item => DocumentsLineNum == ((API.Core.IUDOChildBean)item).U_LineNum);

            // An unknown line number stops the request before any change is made, so the parent is
            // not updated.
            if (itm == null)
            {
                throw new NotFoundException("Documents not found", "Documents not found");
            }
            // PUT copies the supplied model onto the existing row in a single call.
            ser.Update(itm, model);

            Update(obj);

            return Ok(ser.ToModel(itm));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Documents({DocumentsLineNum})")]
        public IHttpActionResult PatchDocument([FromODataUri] int DocEntry, [FromODataUri] int DocumentsLineNum, DeepDelta<Document> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IDocument)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Document, IDocument>);
            var itm = obj.Documents.FirstOrDefault(item => DocumentsLineNum == ((API.Core.IUDOChildBean)item).U_LineNum);

            if (itm == null)
            {
                throw new NotFoundException("Documents", "Documents");
            }
            // PATCH first turns the current row into a model so that fields absent from the delta
            // keep their stored values. For example, a delta carrying one changed field leaves
            // every other field as read here.
            var item = ser.ToModel(itm);
            // Only the properties recorded in the delta are written into the model.
            model.Patch(item);
            // The merged model is then written back onto the row as a whole.
            ser.Update(itm,item);

            Update(obj);

            return Ok(ser.ToModel(itm));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Documents({DocumentsLineNum})")]
        public IHttpActionResult DeleteDocument([FromODataUri] int DocEntry, [FromODataUri] int DocumentsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // The search runs over the parent bean's child rows and also requires IsRowFilled, so
            // an empty row that carries the same U_LineNum is not chosen.
            var udo = (obj.Documents as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (((API.Core.IUDOChildBean)(childBean as IDocument)).U_LineNum == DocumentsLineNum) && (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (udo != null)
            {
                // DelRowAtPos works by position, not line number, so the matched row's
                // CurrentPosition supplies the index.
                var currentPosition = (udo as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                obj.Documents.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo","udo");
            }

            // The deletion only reaches storage when the parent is saved here.
            Update(obj);

            return Ok();
        }

    #endregion

    #region RouteMaintenanceOrders

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders")]
        public IQueryable<RouteMaintenanceOrder> GetRouteMaintenanceOrder([FromODataUri] int DocEntry)
        {
            // The whole parent is serialized, so the line list reflects the stored order as
            // loaded.
            var obj = GetObjectInstance(DocEntry);
            // Returning IQueryable lets EnableQuery apply the client's OData query options, with
            // expansion limited to depth 10.
            return Serializer.ToModel(obj).RouteMaintenanceOrders.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})")]
        public SingleResult<RouteMaintenanceOrder> GetRouteMaintenanceOrder([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // The lookup runs on the serialized models rather than the beans, matching U_LineNum
            // directly.
            var itm = Serializer.ToModel(obj).RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (itm == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            // Wrapping the single item in SingleResult lets EnableQuery still apply select and
            // expand options to one entity.
            return SingleResult.Create(new List<RouteMaintenanceOrder> { itm }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders")]
        public IHttpActionResult PostRouteMaintenanceOrder([FromODataUri] int DocEntry, RouteMaintenanceOrder model)
        {
            var obj = GetObjectInstance(DocEntry);
            // The serializer is resolved for IRouteMaintenanceOrder; the same `as` cast rule as
            // for Documents applies.
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaintenanceOrder)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<RouteMaintenanceOrder, IRouteMaintenanceOrder>);

            // Same append-then-select order as for Documents, so FillNew targets the new last row.
            obj.RouteMaintenanceOrders.Add();
            obj.RouteMaintenanceOrders.SetCurrentLine(obj.RouteMaintenanceOrders.Count - 1);
            
            ser.FillNew(obj.RouteMaintenanceOrders, model);

            Update(obj);

            return Ok(ser.ToModel(obj.RouteMaintenanceOrders));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})")]
        public IHttpActionResult PutRouteMaintenanceOrder([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum,  RouteMaintenanceOrder model)
        {
            var obj = GetObjectInstance(DocEntry);
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaintenanceOrder)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<RouteMaintenanceOrder, IRouteMaintenanceOrder>);
            // Here U_LineNum is read on the route-order interface itself, with no cast to
            // IUDOChildBean.
            var itm = obj.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (itm == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders not found", "RouteMaintenanceOrders not found");
            }
            // The row is overwritten from the request model and then saved with the parent.
            ser.Update(itm, model);

            Update(obj);

            return Ok(ser.ToModel(itm));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})")]
        public IHttpActionResult PatchRouteMaintenanceOrder([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, DeepDelta<RouteMaintenanceOrder> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var ser = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaintenanceOrder)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<RouteMaintenanceOrder, IRouteMaintenanceOrder>);
            var itm = obj.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (itm == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }
            // The model is built from the stored row, patched with the delta's changed properties,
            // and written back, so omitted fields are preserved.
            var item = ser.ToModel(itm);
            model.Patch(item);
            ser.Update(itm,item);

            Update(obj);

            return Ok(ser.ToModel(itm));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})")]
        public IHttpActionResult DeleteRouteMaintenanceOrder([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // Rows are matched on both U_LineNum and IsRowFilled, as in the Documents delete.
            var udo = (obj.RouteMaintenanceOrders as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IRouteMaintenanceOrder).U_LineNum == RouteMaintenanceOrdersLineNum) && (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (udo != null)
            {
                var currentPosition = (udo as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed at the matched row's CurrentPosition.
                obj.RouteMaintenanceOrders.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo","udo");
            }

            // The parent is saved only after the row has been removed, so a missing line throws
            // before any save.
            Update(obj);

            return Ok();
        }
    #endregion
    }
}

/*
 * Exposes OData endpoints for the route material lines under one route maintenance order line of a
 * maintenance order, plus read endpoints for that line's route tools. Every action first loads the
 * native document by DocEntry through GetObjectInstance and then finds the parent line by its
 * U_LineNum. Reads convert the whole document to a model with the controller's Serializer and
 * filter the nested model collections. Writes change native child rows through a serializer looked
 * up for IRouteMaterial, link each material to its parent through U_MainOrderLineNo, and save only
 * when Update is called on the whole document.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using OModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using OSrlzr = CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<OModel.MaintenanceOrder, IMaintenanceOrder, Int32>
    {
        /// <summary>
        /// Looks up the parent and then the material by U_LineNum inside the serialized model, so a
        /// material is only found under the parent that nests it in the model.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public SingleResult<OModel.RouteMaterial> GetRouteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, [FromODataUri] Int32 RouteMaterialsLineNum)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            // The match is on the U_LineNum field, not on the position in the collection, and the
            // first match wins if values repeat.
            var order = Serializer.ToModel(nativeObject).RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (order is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders", $"RouteMaintenanceOrders");
            }

            var newOrder = order.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum);

            if (newOrder is null)
            {
                throw new NotFoundException($"RouteMaterials", $"RouteMaterials");
            }

            // A one-element queryable is wrapped in SingleResult so that EnableQuery can still
            // apply $select and $expand to a single entity.
            return SingleResult.Create(new List<OModel.RouteMaterial>() { newOrder }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials")]
        public IHttpActionResult PostRouteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, OModel.RouteMaterial model)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            // The serializer is found by the native interface type IRouteMaterial, and FillNew,
            // Update and ToModel below all go through it.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as OSrlzr.ProcessForceUdoChildBeanSerializer<OModel.RouteMaterial, IRouteMaterial>;

            // The parent is looked up on the native object here, not on a model, so the document
            // is not fully serialized just to check that it exists.
            var RouteMaintenanceOrder = nativeObject.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (RouteMaintenanceOrder is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders", $"RouteMaintenanceOrders");
            }

            // Add appends an empty row, and SetCurrentLine(Count - 1) makes it the current row so
            // that the setter and FillNew below write into it. For example, with 3 existing rows
            // the count becomes 4 and position 3 is selected.
            nativeObject.RouteMaterials.Add();
            nativeObject.RouteMaterials.SetCurrentLine(nativeObject.RouteMaterials.Count - 1);

            // The parent link comes from the parent line found by the route, not from the posted
            // body.
            nativeObject.RouteMaterials.U_MainOrderLineNo = RouteMaintenanceOrder.U_LineNum;
            serializer.FillNew(nativeObject.RouteMaterials, model);

            // The new row is only saved when the whole document is updated.
            Update(nativeObject);

            // The response is built from the current row, which is still the row just added.
            return Ok(serializer.ToModel(nativeObject.RouteMaterials));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult PutRouteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, [FromODataUri] Int32 RouteMaterialsLineNum, OModel.RouteMaterial model)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as OSrlzr.ProcessForceUdoChildBeanSerializer<OModel.RouteMaterial, IRouteMaterial>;

            var RouteMaintenanceOrders = nativeObject.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders not found", $"RouteMaintenanceOrders not found");
            }

            // Native RouteMaterials is one flat collection for all parents, so a row must match
            // both its own U_LineNum and the parent's line through U_MainOrderLineNo. Materials
            // that share a U_LineNum under different parents are told apart this way.
            var so = nativeObject.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (so is null)
            {
                throw new NotFoundException($"RouteMaterials not found", $"RouteMaterials not found");
            }

            // The row is overwritten from the full model in the request body, unlike the PATCH
            // action below, which keeps values that were not sent.
            serializer.Update(so, model);

            Update(nativeObject);

            return Ok(serializer.ToModel(so));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult PatchRouteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, [FromODataUri] Int32 RouteMaterialsLineNum, DeepDelta<OModel.RouteMaterial> model)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as OSrlzr.ProcessForceUdoChildBeanSerializer<OModel.RouteMaterial, IRouteMaterial>;

            var RouteMaintenanceOrders = nativeObject.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders is null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            var so = nativeObject.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (so is null)
            {
                throw new NotFoundException("RouteMaterials", "RouteMaterials");
            }

            // The current row is turned into a model, the delta changes only the properties the
            // client sent, and the merged model is written back. Fields left out of the request
            // therefore keep their stored values.
            var srlzmodel = serializer.ToModel(so);
            model.Patch(srlzmodel);
            serializer.Update(so, srlzmodel);
            Update(nativeObject);

            return Ok(serializer.ToModel(so));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult DeleteRouteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, [FromODataUri] Int32 RouteMaterialsLineNum)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            var RouteMaintenanceOrders = nativeObject.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders", $"RouteMaintenanceOrders");
            }
            // The row is searched among the master bean's child rows and must match both the
            // parent link and the line number. Rows for which IsRowFilled is false are skipped, so
            // an empty row is never picked.
            var childBean = (nativeObject.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(child => (child as IRouteMaterial).U_MainOrderLineNo == RouteMaintenanceOrders.U_LineNum && (child as IRouteMaterial).U_LineNum == RouteMaterialsLineNum && (child as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean is { })
            {
                // The matched child's CurrentPosition is used as the row index that DelRowAtPos
                // removes.
                int currentLine = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                nativeObject.RouteMaterials.DelRowAtPos(currentLine);
            }
            else
            {
                throw new NotFoundException($"RouteMaterials", $"RouteMaterials");
            }

            // The deletion only takes effect once the whole document is updated.
            Update(nativeObject);

            return Ok();
        }

        /// <summary>
        /// Returns every route tool of the parent line from the serialized model, and EnableQuery
        /// applies any filtering, paging or expansion the query asks for.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools")]
        public IQueryable<OModel.RouteTool> GetRouteTool([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            var order = Serializer.ToModel(nativeObject).RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (order is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders", $"RouteMaintenanceOrders");
            }

            return order.RouteTools.AsQueryable();
        }

        /// <summary>
        /// Single route tool lookup. It follows the same model-based pattern as GetRouteMaterial,
        /// matching the parent and then the tool by U_LineNum.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools({RouteToolsLineNum})")]
        public SingleResult<OModel.RouteTool> GetRouteTool([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 RouteMaintenanceOrdersLineNum, [FromODataUri] Int32 RouteToolsLineNum)
        {
            var nativeObject = GetObjectInstance(DocEntry);

            var order = Serializer.ToModel(nativeObject).RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);

            if (order is null)
            {
                throw new NotFoundException($"RouteMaintenanceOrders", $"RouteMaintenanceOrders");
            }

            // The variable named newOrder holds the matched route tool.
            var newOrder = order.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum);

            if (newOrder is null)
            {
                throw new NotFoundException($"RouteTools", $"RouteTools");
            }

            // The tool is wrapped in a one-element SingleResult so that EnableQuery options still
            // apply.
            return SingleResult.Create(new List<OModel.RouteTool>() { newOrder }.AsQueryable());
        }
    }
}

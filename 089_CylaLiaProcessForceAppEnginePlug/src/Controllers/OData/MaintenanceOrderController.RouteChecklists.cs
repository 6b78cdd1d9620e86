/*
 * Exposes OData endpoints for the route checklists of a maintenance order, which sit under a route
 * maintenance order line and a route task line, plus a read of the route materials under a route
 * maintenance order line. Every action first loads the whole document with
 * GetObjectInstance(DocEntry) and then narrows down by U_LineNum at each level, throwing
 * NotFoundException at the first level with no match. Reads go through the nested model tree that
 * the controller's Serializer builds. Writes go through the flat child collections of the document
 * bean, where tasks point to their order line through U_MainOrderLineNo and checklists point to
 * their task through U_RouteTaskLineNum. Each write ends by saving the whole document with Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, Int32>
    {
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist> GetRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, [FromODataUri] int RouteChecklistsLineNum)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);
            // Converts the entire document to its model first, so the lookup walks the nested
            // model collections rather than the bean rows; if line numbers repeat, FirstOrDefault
            // returns the first match.
            var RouteMaintenanceOrders = ((Serializer.ToModel(MaintenanceOrder)).RouteMaintenanceOrders).FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            // The task and checklist searches only look inside the parent found one step earlier,
            // so a matching line number under another parent is ignored.
            var RouteTasks = (RouteMaintenanceOrders.RouteTasks).FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }

            var RouteChecklists = (RouteTasks.RouteChecklists).FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum);
            if (RouteChecklists == null)
            {
                throw new NotFoundException("RouteChecklists", "RouteChecklists");
            }

            // Wraps the single match in a queryable so that EnableQuery can still apply OData
            // options such as $select or $expand to it.
            return SingleResult.Create(new[] { RouteChecklists }.AsQueryable());
        }

        /// <summary>
        /// Creates a checklist under an existing order line and task line, then returns the stored
        /// row as a model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists")]
        public IHttpActionResult PostRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist model)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);
            // Resolves the child serializer registered for IRouteChecklist. This local variable
            // hides the controller's Serializer inside this method.
            var Serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist, API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist>;

            var RouteMaintenanceOrders = MaintenanceOrder.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }
            var RouteTasks = MaintenanceOrder.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }
            // The new row must be made the current line before any field is set, because the
            // assignments below write to the collection's current row. After Add on a collection
            // that held 4 rows, Count is 5 and the cursor moves to index 4.
            MaintenanceOrder.RouteChecklists.Add();
            MaintenanceOrder.RouteChecklists.SetCurrentLine(MaintenanceOrder.RouteChecklists.Count - 1);
            // Links the new checklist to its task before the model's fields are filled in.
            MaintenanceOrder.RouteChecklists.U_RouteTaskLineNum = RouteTasks.U_LineNum;

            Serializer.FillNew(MaintenanceOrder.RouteChecklists, model);
            // The row only reaches storage when the whole document is saved; the result is read
            // back from the collection's current row.
            Update(MaintenanceOrder);

            return Ok(Serializer.ToModel(MaintenanceOrder.RouteChecklists));
        }

        /// <summary>
        /// Replaces the fields of an existing checklist with the posted model, after the same
        /// parent checks as the create action.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
        public IHttpActionResult PutRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, [FromODataUri] int RouteChecklistsLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist model)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);
            var Serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist, API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist>;
            var RouteMaintenanceOrders = MaintenanceOrder.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders not found", "RouteMaintenanceOrders not found");
            }
            var RouteTasks = MaintenanceOrder.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks not found", "RouteTasks not found");
            }
            // A checklist is matched on its own line number and on U_RouteTaskLineNum equal to the
            // task found above.
            var RouteChecklists = MaintenanceOrder.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum && RouteTasks.U_LineNum == item.U_RouteTaskLineNum);
            if (RouteChecklists == null)
            {
                throw new NotFoundException("RouteChecklists not found", "RouteChecklists not found");
            }

            // Unlike the create action, this writes into the row object found by the search
            // instead of the collection's current row.
            Serializer.Update(RouteChecklists, model);
            Update(MaintenanceOrder);

            return Ok(Serializer.ToModel(RouteChecklists));
        }

        /// <summary>
        /// Applies a partial update. Only the properties carried by the DeepDelta change, and every
        /// other field keeps its stored value.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
        public IHttpActionResult PatchRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, [FromODataUri] int RouteChecklistsLineNum, DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist> model)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);

            var Serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist, API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist>;
            var RouteMaintenanceOrders = MaintenanceOrder.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }
            var RouteTasks = MaintenanceOrder.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }
            var RouteChecklists = MaintenanceOrder.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum && RouteTasks.U_LineNum == item.U_RouteTaskLineNum);
            if (RouteChecklists == null)
            {
                throw new NotFoundException("RouteChecklists", "RouteChecklists");
            }
            // Patching goes through a model round trip: the row becomes a model, the delta is
            // applied to that model, and the whole model is written back to the row.
            var RouteChecklistsModel = Serializer.ToModel(RouteChecklists);
            model.Patch(RouteChecklistsModel);
            Serializer.Update(RouteChecklists, RouteChecklistsModel);
            Update(MaintenanceOrder);

            return Ok(Serializer.ToModel(RouteChecklists));
        }

        /// <summary>
        /// Deletes a checklist row. The row is searched in the master bean's child list rather than
        /// through the typed collection.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
        public IHttpActionResult DeleteRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, [FromODataUri] int RouteChecklistsLineNum)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);
            var RouteMaintenanceOrders = MaintenanceOrder.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }
            var RouteTasks = MaintenanceOrder.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }

            // Walks every child of the master bean and casts each one to IRouteChecklist. A row
            // matches only when it belongs to the task, carries the requested line number and
            // IsRowFilled is true, so rows that are not filled are never chosen.
            var childBeanToRemove = (MaintenanceOrder.RouteChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.
                            FirstOrDefault(childBean => (childBean as API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist).U_RouteTaskLineNum == RouteTasks.U_LineNum &&
                                                        ((childBean as API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist).U_LineNum == RouteChecklistsLineNum) &&
                                                        (childBean as API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist).IsRowFilled());

            if (childBeanToRemove != null)
            {
                // The child's CurrentPosition is the index that DelRowAtPos expects on the
                // checklist collection.
                var pos = (childBeanToRemove as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                MaintenanceOrder.RouteChecklists.DelRowAtPos(pos);
            }
            else
            {
                // Raised when no filled checklist row matches the task and line number, so nothing
                // is deleted and nothing is saved.
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }
            // The removal is stored only when the document is saved.
            Update(MaintenanceOrder);

            return Ok();
        }

        /// <summary>
        /// Returns every route material of one route maintenance order line. EnableQuery then
        /// applies the client's filters, ordering and paging to that list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteMaterials")]
        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteMaterial> GetRouteMaterial([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum)
        {
            var MaintenanceOrder = GetObjectInstance(DocEntry);
            var RouteMaintenanceOrders = ((Serializer.ToModel(MaintenanceOrder)).RouteMaintenanceOrders).FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            // An order line with no materials gives an empty result rather than an error; only an
            // unknown order line throws.
            return (RouteMaintenanceOrders.RouteMaterials).AsQueryable();
        }
    }
}

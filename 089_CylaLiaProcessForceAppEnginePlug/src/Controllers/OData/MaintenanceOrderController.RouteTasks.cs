/*
 * Exposes the route tasks of a maintenance order, and the checklists under each task, as OData
 * sub-resources nested below a route maintenance order line. The read actions load the order with
 * GetObjectInstance and convert it to the header model with Serializer.ToModel. They then walk the
 * nested RouteMaintenanceOrders and RouteTasks collections by U_LineNum. The write actions work on
 * the document bean instead, where route tasks form one flat child collection tied to their parent
 * line by U_MainOrderLineNo. Each write finds the parent line first, changes the task row through
 * the child serializer from ISerializerHandler, and then saves the whole order with Update before
 * replying.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, int>
    {





        /// <summary>
        /// Lists the tasks of one route maintenance order line. EnableQuery applies OData query
        /// options to the returned IQueryable and allows expansion up to ten levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks")]
        public IQueryable<RouteTask> GetRouteTask([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum)
        {
            var udo = GetObjectInstance(DocEntry);
            var headerModel = Serializer.ToModel(udo);
            // The parent line is matched on U_LineNum in the serialized model, where its tasks are
            // already grouped under it. If line numbers repeat, the first match is used.
            var item = headerModel.RouteMaintenanceOrders.FirstOrDefault(i => (RouteMaintenanceOrdersLineNum == i.U_LineNum));
            if (item == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }



            return item.RouteTasks.AsQueryable();
        }

        /// <summary>
        /// Returns one task using the same parent lookup as the list action, then a second lookup
        /// on the task's U_LineNum within that parent.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})")]
        public SingleResult<RouteTask> GetRouteTask([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var udo = GetObjectInstance(DocEntry);
            var headerModel = Serializer.ToModel(udo);
            var RouteMaintenanceOrders = headerModel.RouteMaintenanceOrders.FirstOrDefault(i => (RouteMaintenanceOrdersLineNum == i.U_LineNum));
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            var item = RouteMaintenanceOrders.RouteTasks.FirstOrDefault(i => (RouteTasksLineNum == i.U_LineNum));
            if (item == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }



            // The task is wrapped in a one-element list so that SingleResult can carry it as a
            // queryable. This lets EnableQuery still apply options such as $select and $expand to
            // a single entity.
            var result = new List<RouteTask>() { item };



            return SingleResult.Create(result.AsQueryable());
        }

        /// <summary>
        /// Adds a task under the addressed parent line and replies with the task as read back from
        /// the bean.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks")]
        public IHttpActionResult PostRouteTask([FromODataUri]int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, RouteTask model)
        {
            var udo = GetObjectInstance(DocEntry);
            // The child serializer is looked up by the IRouteTask interface type and converts
            // between a bean row and the RouteTask model.
            var RouteTaskSerializer = GetService<ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;

            // The parent is looked up on the bean rather than the model, because the new row has
            // to be written into the bean.
            var RouteMaintenanceOrders = udo.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }



            // Add appends a row and SetCurrentLine selects it, so the assignment and FillNew below
            // act on the new row. For example, with three task rows present, Add makes four and
            // position 3 is selected.
            udo.RouteTasks.Add();
            udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
            // U_MainOrderLineNo is the only link between a flat task row and its parent line. It
            // is set before the model's fields are filled in.
            udo.RouteTasks.U_MainOrderLineNo = RouteMaintenanceOrders.U_LineNum;


            RouteTaskSerializer.FillNew(udo.RouteTasks, model);

            // Update saves the whole order, and the reply is then built from the bean's current
            // row.
            Update(udo);
            return Ok(RouteTaskSerializer.ToModel(udo.RouteTasks));
        }



        /// <summary>
        /// Overwrites an existing task with the supplied model through the child serializer.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult PutRouteTask([FromODataUri]int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, RouteTask model)
        {
            var udo = GetObjectInstance(DocEntry);
            var RouteTaskSerializer = GetService<ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;

            var RouteMaintenanceOrders = udo.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders not found", "RouteMaintenanceOrders not found");
            }



            // Tasks sit in one flat collection, so a task is found only when both its own
            // U_LineNum and its U_MainOrderLineNo match. A task with the right number under a
            // different parent line gives a not-found error.
            var RouteTasks = udo.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks not found", "RouteTasks not found");
            }

            RouteTaskSerializer.Update(RouteTasks, model);

            Update(udo);
            return Ok(RouteTaskSerializer.ToModel(RouteTasks));
        }

        /// <summary>
        /// Applies a partial change. The stored task is converted to a model, and the delta
        /// overwrites only the properties it carries. The merged model is then written back along
        /// the same Update path as PUT, so fields that were not sent keep their stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult PatchRouteTask([FromODataUri]int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum, DeepDelta<RouteTask> model)
        {
            var udo = GetObjectInstance(DocEntry);
            var RouteTaskSerializer = GetService<ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;

            var RouteMaintenanceOrders = udo.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            var RouteTasks = udo.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum == item.U_MainOrderLineNo);
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }

            var tempmodel = RouteTaskSerializer.ToModel(RouteTasks);
            model.Patch(tempmodel);
            RouteTaskSerializer.Update(RouteTasks, tempmodel);


            Update(udo);

            return Ok(RouteTaskSerializer.ToModel(RouteTasks));
        }
        /// <summary>
        /// Removes one task row from the order.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult DeleteRouteTask([FromODataUri]int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var udo = GetObjectInstance(DocEntry);
            var RouteMaintenanceOrders = udo.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            // The search runs over the master bean's Childs rather than the typed collection. A
            // row matches only if its parent link, its task line number and IsRowFilled all hold,
            // so rows without data are never chosen.
            var result = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IRouteTask).U_MainOrderLineNo == RouteMaintenanceOrders.U_LineNum && (childBean as IRouteTask).U_LineNum == RouteTasksLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (result != null)
            {
                // CurrentPosition of the matched child gives the row index that DelRowAtPos
                // removes.
                var index = (result as IAdvancedUDOChildBean).CurrentPosition;

                udo.RouteTasks.DelRowAtPos(index);
            }
            else
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }



            // Update saves the order with the row removed, and the reply carries no body.
            Update(udo);
            return Ok();
        }

        /// <summary>
        /// Lists the checklists of one task. It walks the serialized model from parent line to
        /// task, as GetRouteTask does, so a missing parent line and a missing task each raise their
        /// own not-found error.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists")]
        public IQueryable<RouteChecklist> GetRouteChecklist([FromODataUri] int DocEntry, [FromODataUri] int RouteMaintenanceOrdersLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var udo = GetObjectInstance(DocEntry);
            var headerModel = Serializer.ToModel(udo);
            var RouteMaintenanceOrders = headerModel.RouteMaintenanceOrders.FirstOrDefault(i => (RouteMaintenanceOrdersLineNum == i.U_LineNum));
            if (RouteMaintenanceOrders == null)
            {
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            }

            var RouteTasks = RouteMaintenanceOrders.RouteTasks.FirstOrDefault(i => (RouteTasksLineNum == i.U_LineNum));
            if (RouteTasks == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }



            return RouteTasks.RouteChecklists.AsQueryable();
        }

    }
}

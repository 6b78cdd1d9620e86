/*
 * Exposes OData endpoints for the route tasks under one route template of a maintenance order
 * template document, plus a read-only list of route checklists under one task. Reads turn the
 * whole document into a model with Serializer.ToModel and walk its nested collections by
 * U_LineNum. Writes work on the live document from GetObjectInstance, whose RouteTasks collection
 * holds the tasks of every template and links each one to its template through U_TemplateLineNo.
 * Each write first finds the parent template, throws NotFoundException if it is missing, changes
 * the task rows and saves with Update(factory).
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData;
using Microsoft.AspNet.OData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string>
    {
        #region RouteTask
        /// <summary>
        /// Returns every task of one template; EnableQuery applies the client's OData query options
        /// to the in-memory result and allows expansions up to 10 levels deep.
        /// </summary>
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks")]
        public IQueryable<RouteTask> GetRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum)
        {
            var documentBase = GetObjectInstance(Code);
            var Sale = Serializer.ToModel(documentBase);
            // Templates are matched by U_LineNum and the first match wins, so a duplicate line
            // number hides any later template.
            var RouteTemplates = Sale.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));

            // In the model, tasks are already nested under their template, so no U_TemplateLineNo
            // filter is needed here, unlike the write actions.
            return RouteTemplates.RouteTasks.AsQueryable();
        }

        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})")]
        public SingleResult<RouteTask> GetRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var documentBase = GetObjectInstance(Code);
            var Sale = Serializer.ToModel(documentBase);
            var RouteTemplates = Sale.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));

            var RouteTasks = RouteTemplates.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);

            if (RouteTasks == null)
                throw new NotFoundException(nameof(RouteTasks), nameof(RouteTasks));

            // The single task is wrapped in a one-element queryable so that SingleResult and
            // EnableQuery can still apply $select and $expand to it.
            return SingleResult.Create(new[] { RouteTasks }.AsQueryable());
        }
        [System.Web.Http.HttpPost]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks")]
        public IHttpActionResult PostRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromBody] RouteTask model)
        {
            var factory = GetObjectInstance(Code);
            // The serializer handler is looked up by the IRouteTask interface, and the result is
            // cast to the child-row serializer that provides FillNew, Update and ToModel.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;
            var RouteTemplates = factory.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));
            // Add appends an empty row, and SetCurrentLine moves the cursor to it at index Count -
            // 1; for example, with 3 rows the new row is index 3. The lines that follow write
            // through factory.RouteTasks, so they affect whichever row is current, which is why
            // this order is needed.
            factory.RouteTasks.Add();
            factory.RouteTasks.SetCurrentLine(factory.RouteTasks.Count - 1);
            // The new row is linked to its parent template, because the document's task collection
            // is flat and this link is the only thing that places the task under the template.
            factory.RouteTasks.U_TemplateLineNo = RouteTemplates.U_LineNum;
            serializer.FillNew(factory.RouteTasks, model);
            Update(factory);
            // The returned model is read from the current row, which is the newly filled task,
            // after the save.
            return Ok(serializer.ToModel(factory.RouteTasks));
        }

        [System.Web.Http.HttpPut]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult PutRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteTasksLineNum, [FromBody] RouteTask model)
        {
            var factory = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;
            var RouteTemplates = factory.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");

            // Task line numbers are matched together with the template link, so a task with the
            // requested U_LineNum that belongs to a different template is not found.
            var RouteTasks = factory.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);

            if (RouteTasks == null)
                throw new NotFoundException("RouteTasks not found", "RouteTasks not found");

            // The full body model is applied to the found row.
            serializer.Update(RouteTasks, model);
            Update(factory);
            return Ok(serializer.ToModel(RouteTasks));
        }

        [System.Web.Http.HttpPatch]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult PatchRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteTasksLineNum, [FromBody] CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<RouteTask> model)
        {
            var factory = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>;
            var RouteTemplates = factory.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));

            var RouteTasks = factory.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);

            if (RouteTasks == null)
                throw new NotFoundException(nameof(RouteTasks), nameof(RouteTasks));

            // A PATCH is turned into a full update: the current row becomes a model, the delta
            // overwrites only the properties the client sent, and the merged model is written back
            // the same way as in PUT.
            var toPatch = serializer.ToModel(RouteTasks);
            model.Patch(toPatch);
            serializer.Update(RouteTasks, toPatch);
            Update(factory);
            return Ok(serializer.ToModel(RouteTasks));
        }

        [System.Web.Http.HttpDelete]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})")]
        public IHttpActionResult DeleteRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var factory = GetObjectInstance(Code);
            var RouteTemplates = factory.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));

            // The search runs over the master bean's child list instead of the typed collection.
            // Each candidate must match the template link and the line number and must pass
            // IsRowFilled, so empty rows are skipped.
            var RouteTasks = (factory.RouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IRouteTask).U_TemplateLineNo == RouteTemplates.U_LineNum) && ((childBean as IRouteTask).U_LineNum == RouteTasksLineNum) && ((childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (RouteTasks != null)
            {
                // CurrentPosition of the matched child gives the index that DelRowAtPos needs to
                // remove the row from the task collection.
                var index = (RouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                factory.RouteTasks.DelRowAtPos(index);
            }
            else
            {
                throw new NotFoundException(nameof(RouteTemplates), nameof(RouteTemplates));
            }

            // The document is saved only after a row has been removed, because the not-found
            // branch throws before this point.
            Update(factory);
            return Ok();
        }
        #endregion 
        #region Route Checklist
        /// <summary>
        /// Works like the task GET one level deeper: the task is looked up among the template's
        /// nested tasks in the model, so it is found only when it belongs to the requested
        /// template.
        /// </summary>
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists")]
        public IQueryable<RouteChecklist> GetRouteChecklist([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteTasksLineNum)
        {
            var documentBase = GetObjectInstance(Code);
            var Sale = Serializer.ToModel(documentBase);
            var Users = Sale.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (Users == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            var SaleTask = Users.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
            if (SaleTask == null)
                throw new NotFoundException("RouteTasks", "RouteTasks");
            return SaleTask.RouteChecklists.AsQueryable();
        }
        #endregion
    }
}

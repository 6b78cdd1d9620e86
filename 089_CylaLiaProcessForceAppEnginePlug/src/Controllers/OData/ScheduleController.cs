/*
 * Exposes the child line collections of a plant-maintenance schedule object as OData navigation
 * routes under the Schedule prefix, with six actions for each of ten collections. Every action
 * first loads the header object for the route's Code through GetObjectInstance and then works on
 * one collection. Reads serialize the header with Serializer and hand the chosen model list to
 * OData query processing. POST, PUT and PATCH get a per-row serializer from the ISerializerHandler
 * service, DELETE removes a row by position, and every write passes the whole header to Update.
 * Rows are addressed by their U_LineNum value, not by their position, and a missing row ends in a
 * NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Binds every route below to the Schedule segment, so a full path reads like
    /// Schedule('S1')/Tasks(3), with 'S1' landing in Code and 3 in the LineNum parameter.
    /// </summary>
    [ODataRoutePrefix("Schedule")]
    public class ScheduleController : ProcessForceODataController<Schedule, ProcessForce.API.Documents.PlantMaintenance.Schedule.ISchedule, string>
    {
        /// <summary>
        /// Table name handed to the ProcessForceODataController base through this override; the
        /// string is returned exactly as written, leading @ sign included.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OPMS";
            }
        }

        /// <summary>
        /// Key column name; it pairs with the {Code} segment that every route here binds, so a
        /// schedule is identified by this one string key, in line with the string type argument
        /// given to the base class.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        /// <summary>
        /// Object type identifier reported to the base class for this controller.
        /// </summary>
        protected override string ObjectType
        {
            get
            {
                return "PMSchedule";
            }
        }

        /// <summary>
        /// Reports the UDO2 member of eUDOVersion to the base class; the value is fixed and does
        /// not vary per request.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.UDO2;
            }
        }

        /// <summary>
        /// Returns every serviced line of one schedule. The whole header is serialized with
        /// Serializer.ToModel and only its ServicedMIs list is kept, so the work done does not
        /// shrink when the client asks for a few rows. EnableQuery then applies options such as
        /// $filter, $orderby and $top over that list, allowing $expand nested up to 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/ServicedMIs")]
        public IQueryable<ServicedMI> GetServicedMI([FromODataUri] string Code)
        {
            // Resolves the header from the route key; this method does no check of its own for a
            // Code that matches nothing and leaves that to GetObjectInstance.
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            // AsQueryable wraps the in-memory list, so the OData query options run as LINQ to
            // Objects over rows that are already loaded.
            return model.ServicedMIs.AsQueryable();
        }

        /// <summary>
        /// Returns one serviced line chosen by U_LineNum rather than by index: for the route
        /// ServicedMIs(7) it scans the serialized list and takes the first row whose U_LineNum
        /// equals 7, even if that row sits at position 2.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/ServicedMIs({ServicedMIsLineNum})")]
        public SingleResult<ServicedMI> GetServicedMI([FromODataUri] string Code, [FromODataUri] int ServicedMIsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            // FirstOrDefault stops at the first hit, so if two rows shared a line number, the
            // later one could not be reached through this route.
            var filteredModel = model.ServicedMIs.FirstOrDefault(item => ServicedMIsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                // An absent line number raises NotFoundException instead of returning an empty
                // SingleResult; both arguments carry the collection name.
                throw new NotFoundException("ServicedMIs", "ServicedMIs");
            }

            // SingleResult needs a queryable source, so the found model is wrapped in a
            // one-element array; EnableQuery can still apply $select or $expand to it.
            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Appends a new serviced line from the request body and returns the stored row. The order
        /// matters: a blank row is added, the collection cursor is moved onto it, and only then is
        /// the body copied in. FillNew receives the collection object rather than a single row, so
        /// the row it fills depends on the current line set just before.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/ServicedMIs")]

        public IHttpActionResult PostServicedMI([FromODataUri] string Code, ServicedMI model)
        {
            var entity = this.GetObjectInstance(Code);
            // The child-row serializer is looked up from the ISerializerHandler service by the
            // IServicedMI interface type and cast with as, so a registration of any other
            // serializer type yields null here rather than an InvalidCastException.
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI)) as ProcessForceUdoChildBeanSerializer<ServicedMI, ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI>;
            entity.ServicedMIs.Add();
            // Count - 1 is the last row in zero-based terms: with 4 rows before Add, Count becomes
            // 5 and the cursor goes to position 4, the row just added.
            entity.ServicedMIs.SetCurrentLine(entity.ServicedMIs.Count - 1);
            serializer.FillNew(entity.ServicedMIs, model);
            // Update receives the whole header, not the single row, so the new line travels
            // together with its parent object.
            Update(entity);
            // Reads the row back through the collection object, which was positioned on the new
            // line before Update, so the response shows whatever the bean holds after that call,
            // not just the values that were posted.
            return Ok(serializer.ToModel(entity.ServicedMIs));
        }

        /// <summary>
        /// Replaces one serviced line with the request body. The row is found by U_LineNum directly
        /// among the beans of entity.ServicedMIs, the row serializer's Update applies the full
        /// model to it, and the parent header is then handed to Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/ServicedMIs({ServicedMIsLineNum})")]

        public IHttpActionResult PutServicedMI([FromODataUri] string Code, [FromODataUri] int ServicedMIsLineNum, ServicedMI model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI)) as ProcessForceUdoChildBeanSerializer<ServicedMI, ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI>;
            // Unlike the delete route, this search does not check IsRowFilled, so it takes the
            // first bean with the matching line number whatever its fill state.
            var filteredEntity = entity.ServicedMIs.FirstOrDefault(item => ServicedMIsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                // This route's message reads 'ServicedMIs not found', while the GET and PATCH
                // routes pass only the collection name.
                throw new NotFoundException("ServicedMIs not found", "ServicedMIs not found");
            }
            // The whole ServicedMI model is passed as received, so what the bean ends up with for
            // fields the client omitted depends on the serializer, not on this method; PATCH is
            // the route that starts from the current values.
            serializer.Update(filteredEntity, model);
            Update(entity);
            // The response is built from the bean after Update, not echoed from the request body.
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Applies a partial change to one serviced line. The current bean is serialized to a
        /// model, the DeepDelta sets only the properties the client sent on that model, and the
        /// merged model is written back, so fields missing from the request are written with the
        /// values just read.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/ServicedMIs({ServicedMIsLineNum})")]

        public IHttpActionResult PatchServicedMI([FromODataUri] string Code, [FromODataUri] int ServicedMIsLineNum, DeepDelta<ServicedMI> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI)) as ProcessForceUdoChildBeanSerializer<ServicedMI, ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI>;
            var filteredEntity = entity.ServicedMIs.FirstOrDefault(item => ServicedMIsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("ServicedMIs", "ServicedMIs");
            }
            // The model must be taken from the bean before Patch runs; patching a fresh ServicedMI
            // instead would hand serializer.Update default values for every property the client
            // left out.
            var filteredModel = serializer.ToModel(filteredEntity);
            // Patch changes filteredModel in place; for example, a body holding a single property
            // changes only that property and leaves the rest as read from the bean.
            model.Patch(filteredModel);
            // The merged model goes through the same serializer.Update call as PUT, so both routes
            // write a row the same way.
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Removes one serviced line chosen by U_LineNum and returns an empty 200 OK. The search
        /// runs over the master bean's Childs rather than over the ServicedMIs collection, and the
        /// CurrentPosition of the found child is what DelRowAtPos takes.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/ServicedMIs({ServicedMIsLineNum})")]

        public IHttpActionResult DeleteServicedMI([FromODataUri] string Code, [FromODataUri] int ServicedMIsLineNum)
        {
            var entity = GetObjectInstance(Code);
            // The collection is cast to IAdvancedUDOChildBean to reach IMasterBean.Childs; each
            // child is cast to IServicedMI to read its line number, and IsRowFilled limits the
            // match to filled rows, so an unfilled row sharing the number is skipped.
            var filteredEntity = (entity.ServicedMIs as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI).U_LineNum == ServicedMIsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.ServicedMIs.DelRowAtPos(pos);
            }
            else
            {
                // A line number with no filled row is reported with the generic 'udo' message, not
                // the collection name used by the other routes.
                throw new NotFoundException("udo", "udo");
            }

            // Update runs only after a removal, since the not-found branch throws first.
            Update(entity);
            // Ok() carries no body, so the client gets no copy of the removed row.
            return Ok();
        }

        /// <summary>
        /// Lists the Tasks lines of a schedule with the same route shape as the serviced lines; a
        /// request such as Schedule('S1')/Tasks?$top=2 is evaluated over the Tasks list of S1 only
        /// after that list is fully loaded.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/Tasks")]
        public IQueryable<Task> GetTask([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.Tasks.AsQueryable();
        }

        /// <summary>
        /// Picks one task by its U_LineNum: Tasks(3) returns the first task numbered 3, and a
        /// schedule whose tasks are numbered 1, 2 and 4 answers Tasks(3) with NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]
        public SingleResult<Task> GetTask([FromODataUri] string Code, [FromODataUri] int TasksLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.Tasks.FirstOrDefault(item => TasksLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a task line; Add, SetCurrentLine and FillNew must keep this order because FillNew
        /// gets the Tasks collection, not a row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Tasks")]

        public IHttpActionResult PostTask([FromODataUri] string Code, Task model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask)) as ProcessForceUdoChildBeanSerializer<Task, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask>;
            entity.Tasks.Add();
            // With an empty Tasks list, Add makes Count 1 and the cursor lands on position 0, the
            // only row.
            entity.Tasks.SetCurrentLine(entity.Tasks.Count - 1);
            serializer.FillNew(entity.Tasks, model);
            Update(entity);
            // Returns the task read through the collection's current line after the header went
            // through Update.
            return Ok(serializer.ToModel(entity.Tasks));
        }

        /// <summary>
        /// Overwrites one task from a full Task body; the lookup runs over the Tasks beans by
        /// U_LineNum and the first match wins.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]

        public IHttpActionResult PutTask([FromODataUri] string Code, [FromODataUri] int TasksLineNum, Task model)
        {
            var entity = GetObjectInstance(Code);
            // If the line is missing, the NotFoundException below is thrown before this serializer
            // is ever used.
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask)) as ProcessForceUdoChildBeanSerializer<Task, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask>;
            var filteredEntity = entity.Tasks.FirstOrDefault(item => TasksLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Tasks not found", "Tasks not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Patches one task: its current values are serialized, the DeepDelta overlays the sent
        /// properties, then the merged Task is written back and read again for the response.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]

        public IHttpActionResult PatchTask([FromODataUri] string Code, [FromODataUri] int TasksLineNum, DeepDelta<Task> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask)) as ProcessForceUdoChildBeanSerializer<Task, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask>;
            var filteredEntity = entity.Tasks.FirstOrDefault(item => TasksLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            // Example: if the stored task has three populated properties and the body sends one of
            // them, the other two reach serializer.Update with their stored values.
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a task line by number; a child of IMasterBean.Childs must match both the line
        /// number and IsRowFilled, and the row is then removed at its CurrentPosition.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/Tasks({TasksLineNum})")]

        public IHttpActionResult DeleteTask([FromODataUri] string Code, [FromODataUri] int TasksLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.Tasks as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask).U_LineNum == TasksLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                // DelRowAtPos works by position, so the lookup above first turns the route's line
                // number into that position.
                entity.Tasks.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // As on the other delete routes, the header passes to Update and the reply is an empty
            // Ok().
            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists a schedule's Checklists; a filter such as $filter=U_LineNum gt 2 is applied in
        /// memory by EnableQuery after the full list is built.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/Checklists")]
        public IQueryable<Checklist> GetChecklist([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.Checklists.AsQueryable();
        }

        /// <summary>
        /// Returns one checklist line; Checklists(5) compares 5 with each model's U_LineNum in list
        /// order and stops at the first equal value.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]
        public SingleResult<Checklist> GetChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                // A missing line throws with 'Checklists' in both message arguments.
                throw new NotFoundException("Checklists", "Checklists");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Creates a checklist line on the loaded header and returns the model read back through
        /// the collection after Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Checklists")]

        public IHttpActionResult PostChecklist([FromODataUri] string Code, Checklist model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist>;
            entity.Checklists.Add();
            entity.Checklists.SetCurrentLine(entity.Checklists.Count - 1);
            // FillNew copies the request body onto the row made current on the line above.
            serializer.FillNew(entity.Checklists, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.Checklists));
        }

        /// <summary>
        /// Full replacement of one checklist line, found among the Checklists beans by U_LineNum
        /// without regard to IsRowFilled.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]

        public IHttpActionResult PutChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum, Checklist model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist>;
            var filteredEntity = entity.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Checklists not found", "Checklists not found");
            }
            // serializer.Update gets the request model as received; nothing here merges it with
            // stored values.
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Partial update of a checklist line through the read-patch-write sequence: ToModel, then
        /// the DeepDelta Patch, then serializer.Update and Update of the header.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]

        public IHttpActionResult PatchChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum, DeepDelta<Checklist> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist>;
            var filteredEntity = entity.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Checklists", "Checklists");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a checklist line; only filled rows are candidates, and an unmatched number
        /// throws before the header reaches Update.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]

        public IHttpActionResult DeleteChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.Checklists as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist).U_LineNum == ChecklistsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.Checklists.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists the RouteTemplates lines; each call builds the full header model even though only
        /// this one list is returned.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/RouteTemplates")]
        public IQueryable<RouteTemplate> GetRouteTemplate([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.RouteTemplates.AsQueryable();
        }

        /// <summary>
        /// Returns a route template by U_LineNum; RouteTemplates(0) succeeds only if some row
        /// actually carries line number 0, since the key is not an index.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]
        public SingleResult<RouteTemplate> GetRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Appends a route template; the serializer is fetched first, then the new row is added and
        /// selected by SetCurrentLine before FillNew copies the body in.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteTemplates")]

        public IHttpActionResult PostRouteTemplate([FromODataUri] string Code, RouteTemplate model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate)) as ProcessForceUdoChildBeanSerializer<RouteTemplate, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate>;
            entity.RouteTemplates.Add();
            entity.RouteTemplates.SetCurrentLine(entity.RouteTemplates.Count - 1);
            serializer.FillNew(entity.RouteTemplates, model);
            Update(entity);
            // ToModel gets the RouteTemplates collection itself, matching the FillNew call that
            // also took the collection.
            return Ok(serializer.ToModel(entity.RouteTemplates));
        }

        /// <summary>
        /// Replaces a route template line; a missing number throws 'RouteTemplates not found'
        /// before anything is written to a bean.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]

        public IHttpActionResult PutRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, RouteTemplate model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate)) as ProcessForceUdoChildBeanSerializer<RouteTemplate, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate>;
            var filteredEntity = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Merges sent properties into a route template: the DeepDelta is applied to the model read
        /// from the bean, never straight onto the bean.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]

        public IHttpActionResult PatchRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, DeepDelta<RouteTemplate> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate)) as ProcessForceUdoChildBeanSerializer<RouteTemplate, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate>;
            var filteredEntity = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a route template at the position of the first filled child whose line number
        /// matches, then passes the header to Update.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]

        public IHttpActionResult DeleteRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum)
        {
            var entity = GetObjectInstance(Code);
            // Each child is cast to IRouteTemplate only to read U_LineNum; the cast to
            // IAdvancedUDOChildBean gives access to IsRowFilled.
            var filteredEntity = (entity.RouteTemplates as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate).U_LineNum == RouteTemplatesLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteTemplates.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists RouteTasks lines; $expand on these models is allowed to 10 levels by
        /// MaxExpansionDepth.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/RouteTasks")]
        public IQueryable<RouteTask> GetRouteTask([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.RouteTasks.AsQueryable();
        }

        /// <summary>
        /// Returns one route task: RouteTasks(12) yields the model whose U_LineNum is 12, wrapped
        /// so that $select still applies.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTasks({RouteTasksLineNum})")]
        public SingleResult<RouteTask> GetRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTasksLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a route task line and answers with the row read back after Update, not with the
        /// posted body.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteTasks")]

        public IHttpActionResult PostRouteTask([FromODataUri] string Code, RouteTask model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask>;
            entity.RouteTasks.Add();
            entity.RouteTasks.SetCurrentLine(entity.RouteTasks.Count - 1);
            serializer.FillNew(entity.RouteTasks, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.RouteTasks));
        }

        /// <summary>
        /// Full update of a route task line; the reply is serialized from the bean after the header
        /// Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteTasks({RouteTasksLineNum})")]

        public IHttpActionResult PutRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTasksLineNum, RouteTask model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask>;
            var filteredEntity = entity.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTasks not found", "RouteTasks not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Partial update of a route task: only properties recorded in the DeepDelta change on the
        /// model before it is written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteTasks({RouteTasksLineNum})")]

        public IHttpActionResult PatchRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTasksLineNum, DeepDelta<RouteTask> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask)) as ProcessForceUdoChildBeanSerializer<RouteTask, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask>;
            var filteredEntity = entity.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTasks", "RouteTasks");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Removes a route task; if no filled child carries the number, for instance a line already
        /// removed, the call throws NotFoundException with 'udo' in both arguments.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/RouteTasks({RouteTasksLineNum})")]

        public IHttpActionResult DeleteRouteTask([FromODataUri] string Code, [FromODataUri] int RouteTasksLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.RouteTasks as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask).U_LineNum == RouteTasksLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteTasks.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists the RouteChecklists lines of the schedule named by Code.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/RouteChecklists")]
        public IQueryable<RouteChecklist> GetRouteChecklist([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.RouteChecklists.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteChecklists({RouteChecklistsLineNum})")]
        public SingleResult<RouteChecklist> GetRouteChecklist([FromODataUri] string Code, [FromODataUri] int RouteChecklistsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("RouteChecklists", "RouteChecklists");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a route checklist line; the serializer comes from the handler keyed by
        /// IRouteChecklist, and the current line moves to Count - 1 before FillNew.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteChecklists")]

        public IHttpActionResult PostRouteChecklist([FromODataUri] string Code, RouteChecklist model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist>;
            entity.RouteChecklists.Add();
            entity.RouteChecklists.SetCurrentLine(entity.RouteChecklists.Count - 1);
            serializer.FillNew(entity.RouteChecklists, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.RouteChecklists));
        }

        /// <summary>
        /// Replaces a route checklist line, matching on U_LineNum across the RouteChecklists beans.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteChecklists({RouteChecklistsLineNum})")]

        public IHttpActionResult PutRouteChecklist([FromODataUri] string Code, [FromODataUri] int RouteChecklistsLineNum, RouteChecklist model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist>;
            var filteredEntity = entity.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteChecklists not found", "RouteChecklists not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Patches a route checklist line; the response is taken from the bean after both the
        /// serializer update and the header Update.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteChecklists({RouteChecklistsLineNum})")]

        public IHttpActionResult PatchRouteChecklist([FromODataUri] string Code, [FromODataUri] int RouteChecklistsLineNum, DeepDelta<RouteChecklist> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist>;
            var filteredEntity = entity.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteChecklists", "RouteChecklists");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a route checklist line by turning its line number into a CurrentPosition and
        /// calling DelRowAtPos on RouteChecklists.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/RouteChecklists({RouteChecklistsLineNum})")]

        public IHttpActionResult DeleteRouteChecklist([FromODataUri] string Code, [FromODataUri] int RouteChecklistsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.RouteChecklists as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist).U_LineNum == RouteChecklistsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteChecklists.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists RouteMaterials lines; the result is an IQueryable over models, so OData options
        /// never reach the underlying beans.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/RouteMaterials")]
        public IQueryable<RouteMaterial> GetRouteMaterial([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.RouteMaterials.AsQueryable();
        }

        /// <summary>
        /// Single route material by U_LineNum, as in RouteMaterials(4); the lookup runs on
        /// serialized models, not on beans.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteMaterials({RouteMaterialsLineNum})")]
        public SingleResult<RouteMaterial> GetRouteMaterial([FromODataUri] string Code, [FromODataUri] int RouteMaterialsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("RouteMaterials", "RouteMaterials");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a route material line to the schedule, then returns the current line of
        /// RouteMaterials as a model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteMaterials")]

        public IHttpActionResult PostRouteMaterial([FromODataUri] string Code, RouteMaterial model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial>;
            entity.RouteMaterials.Add();
            // With 2 rows, Add gives Count 3 and SetCurrentLine(2) selects the new third row.
            entity.RouteMaterials.SetCurrentLine(entity.RouteMaterials.Count - 1);
            serializer.FillNew(entity.RouteMaterials, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.RouteMaterials));
        }

        /// <summary>
        /// Replaces a route material line from a full RouteMaterial body.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteMaterials({RouteMaterialsLineNum})")]

        public IHttpActionResult PutRouteMaterial([FromODataUri] string Code, [FromODataUri] int RouteMaterialsLineNum, RouteMaterial model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial>;
            var filteredEntity = entity.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteMaterials not found", "RouteMaterials not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Partial update of a route material line through DeepDelta&lt;RouteMaterial&gt;, applied
        /// to the model of the bean's current values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteMaterials({RouteMaterialsLineNum})")]

        public IHttpActionResult PatchRouteMaterial([FromODataUri] string Code, [FromODataUri] int RouteMaterialsLineNum, DeepDelta<RouteMaterial> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial>;
            var filteredEntity = entity.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteMaterials", "RouteMaterials");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a route material line; the search covers the Childs reached through the
        /// RouteMaterials collection and accepts only filled rows.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/RouteMaterials({RouteMaterialsLineNum})")]

        public IHttpActionResult DeleteRouteMaterial([FromODataUri] string Code, [FromODataUri] int RouteMaterialsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.RouteMaterials as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial).U_LineNum == RouteMaterialsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteMaterials.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists the RouteTools lines of one schedule.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/RouteTools")]
        public IQueryable<RouteTool> GetRouteTool([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.RouteTools.AsQueryable();
        }

        /// <summary>
        /// One route tool by its line number; an absent number throws NotFoundException with
        /// 'RouteTools' in both arguments.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTools({RouteToolsLineNum})")]
        public SingleResult<RouteTool> GetRouteTool([FromODataUri] string Code, [FromODataUri] int RouteToolsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("RouteTools", "RouteTools");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Appends a route tool line in the Add, SetCurrentLine, FillNew order and hands the header
        /// to Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteTools")]

        public IHttpActionResult PostRouteTool([FromODataUri] string Code, RouteTool model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool>;
            entity.RouteTools.Add();
            entity.RouteTools.SetCurrentLine(entity.RouteTools.Count - 1);
            serializer.FillNew(entity.RouteTools, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.RouteTools));
        }

        /// <summary>
        /// Overwrites a route tool line; lookup, serializer update, header Update and read-back
        /// follow the same order as the other PUT routes.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteTools({RouteToolsLineNum})")]

        public IHttpActionResult PutRouteTool([FromODataUri] string Code, [FromODataUri] int RouteToolsLineNum, RouteTool model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool>;
            var filteredEntity = entity.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTools not found", "RouteTools not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Merges a DeepDelta&lt;RouteTool&gt; into the current model of a route tool line and
        /// writes it back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteTools({RouteToolsLineNum})")]

        public IHttpActionResult PatchRouteTool([FromODataUri] string Code, [FromODataUri] int RouteToolsLineNum, DeepDelta<RouteTool> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool>;
            var filteredEntity = entity.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("RouteTools", "RouteTools");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a route tool line at the CurrentPosition of the first filled child with that
        /// U_LineNum.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/RouteTools({RouteToolsLineNum})")]

        public IHttpActionResult DeleteRouteTool([FromODataUri] string Code, [FromODataUri] int RouteToolsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.RouteTools as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool).U_LineNum == RouteToolsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteTools.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists Materials lines; this list is separate from RouteMaterials and is read from
        /// model.Materials.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/Materials")]
        public IQueryable<Material> GetMaterial([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.Materials.AsQueryable();
        }

        /// <summary>
        /// One material line by U_LineNum: Materials(1) returns the first model numbered 1.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public SingleResult<Material> GetMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("Materials", "Materials");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a material line; FillNew writes the new row through the Materials collection after
        /// SetCurrentLine has selected it.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Materials")]

        public IHttpActionResult PostMaterial([FromODataUri] string Code, Material model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial>;
            entity.Materials.Add();
            entity.Materials.SetCurrentLine(entity.Materials.Count - 1);
            serializer.FillNew(entity.Materials, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.Materials));
        }

        /// <summary>
        /// Replaces a material line; if no bean carries the number, 'Materials not found' is thrown
        /// before serializer.Update runs.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]

        public IHttpActionResult PutMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, Material model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial>;
            var filteredEntity = entity.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Materials not found", "Materials not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Partial update of a material line; ToModel is called twice, once to seed the patch and
        /// once for the response after Update.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]

        public IHttpActionResult PatchMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, DeepDelta<Material> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial>;
            var filteredEntity = entity.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Materials", "Materials");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a material line from the Materials collection, chosen through Childs and
        /// IsRowFilled.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]

        public IHttpActionResult DeleteMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.Materials as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial).U_LineNum == MaterialsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.Materials.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }

        /// <summary>
        /// Lists Tools lines; this list is separate from RouteTools and is read from model.Tools.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]

        [ODataRoute("({Code})/Tools")]
        public IQueryable<Tool> GetTool([FromODataUri] string Code)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            return model.Tools.AsQueryable();
        }

        /// <summary>
        /// One tool line by its U_LineNum; an empty Tools list makes every requested number fail
        /// with NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]
        public SingleResult<Tool> GetTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum)
        {
            var entity = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(entity);
            var filteredModel = model.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (filteredModel == null)
            {
                throw new NotFoundException("Tools", "Tools");
            }

            return SingleResult.Create(new[] { filteredModel }.AsQueryable());
        }

        /// <summary>
        /// Adds a tool line; on an empty list the new row takes position 0 after SetCurrentLine.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Tools")]

        public IHttpActionResult PostTool([FromODataUri] string Code, Tool model)
        {
            var entity = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool)) as ProcessForceUdoChildBeanSerializer<Tool, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool>;
            entity.Tools.Add();
            entity.Tools.SetCurrentLine(entity.Tools.Count - 1);
            serializer.FillNew(entity.Tools, model);
            Update(entity);
            return Ok(serializer.ToModel(entity.Tools));
        }

        /// <summary>
        /// Replaces a tool line from a full Tool body and returns the bean's model after Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]

        public IHttpActionResult PutTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum, Tool model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool)) as ProcessForceUdoChildBeanSerializer<Tool, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool>;
            var filteredEntity = entity.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Tools not found", "Tools not found");
            }
            serializer.Update(filteredEntity, model);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Partial update of a tool line through DeepDelta&lt;Tool&gt;, seeded from the bean's
        /// current model.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]

        public IHttpActionResult PatchTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum, DeepDelta<Tool> model)
        {
            var entity = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool)) as ProcessForceUdoChildBeanSerializer<Tool, ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool>;
            var filteredEntity = entity.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (filteredEntity == null)
            {
                throw new NotFoundException("Tools", "Tools");
            }
            var filteredModel = serializer.ToModel(filteredEntity);
            model.Patch(filteredModel);
            serializer.Update(filteredEntity, filteredModel);
            Update(entity);
            return Ok(serializer.ToModel(filteredEntity));
        }

        /// <summary>
        /// Deletes a tool line, the last of the ten collections handled here; like every delete
        /// route, it returns Ok() with no body.
        /// </summary>
        [HttpDelete]

        [ODataRoute("({Code})/Tools({ToolsLineNum})")]

        public IHttpActionResult DeleteTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var filteredEntity = (entity.Tools as ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool).U_LineNum == ToolsLineNum && (childBean as ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (filteredEntity != null)
            {
                var pos = (filteredEntity as ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.Tools.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(entity);
            return Ok();
        }
    }
}

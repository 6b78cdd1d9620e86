/*
 * Serves OData endpoints for the Tasks lines of a maintenance order template and for the
 * Checklists lines nested under each task, addressed by the template's Code key and integer line
 * numbers. Every action first loads the template with GetObjectInstance(Code) and then finds the
 * target line by comparing a URI line number with the line's U_LineNum value. Reads project the
 * whole template into a model through the controller's Serializer and walk that model's
 * collections. Writes instead change the loaded object's child collections through a per-line
 * serializer taken from ISerializerHandler, then call Update(MaintenanceOrderTemplate) before
 * building the response model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("MaintenanceOrderTemplate")]
    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string>
    {
        #region boilerplate

        /// <summary>
        /// Fixed values read by the base controller; none is computed from another member, so each
        /// override can be changed only by editing its literal.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OMOT";
            }
        }

        /// <summary>
        /// The key name "Code" matches the {Code} parameter that every route in this controller
        /// uses to pick the template.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        protected override string ObjectType
        {
            get
            {
                return "MaintenanceOrderTemplate";
            }
        }

        /// <summary>
        /// Selects one eUDOVersion value for the base controller; the choice is a constant, not
        /// read from the loaded object.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get
            {
                return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.ProcessForceVersion9;
            }

        }



        #endregion

        #region Tasks
        /// <summary>
        /// Returns all task lines of one template. The template is fully projected to a model
        /// first, and EnableQuery then applies any query options to that in-memory list, with
        /// expansion depth capped at 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tasks")]
        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task> GetTask([FromODataUri] string Code)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            // A direct cast, so if Serializer is not an EntitySerializer for this model and
            // interface pair the call fails with InvalidCastException rather than yielding null.
            var udo = ((CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>)Serializer).ToModel(MaintenanceOrderTemplate);
            return udo.Tasks.AsQueryable();
        }

        /// <summary>
        /// Returns one task line, chosen by its U_LineNum field value rather than by its position
        /// in the list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]
        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task> GetTask([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var udo = ((CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>)Serializer).ToModel(MaintenanceOrderTemplate);
            // The line number is matched against a field, not an index: Tasks(3) returns the task
            // whose U_LineNum is 3 even if it is the first element. If two tasks share a number,
            // FirstOrDefault returns the earlier one.
            var item = udo.Tasks.FirstOrDefault(task => (TasksLineNum) == task.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            // The single item is wrapped in a one-element list so that SingleResult, together with
            // EnableQuery, can still apply select and expand options to it.
            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task>() { item }.AsQueryable());
        }

        /// <summary>
        /// Appends a new task line to the template from the posted model and returns that line as a
        /// model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Tasks")]
        public IHttpActionResult PostTask([FromODataUri] string Code, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task model)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            // The serializer is found by the ITask interface type and converted with "as". If the
            // registered serializer is of another type, serializer is null and the FillNew call
            // below throws NullReferenceException.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>;
            (MaintenanceOrderTemplate.Tasks as CylaLia.ProcessForce.API.Core.IUDOChildBean).Add();
            (MaintenanceOrderTemplate.Tasks as CylaLia.ProcessForce.API.Core.IUDOChildBean).SetCurrentLine((MaintenanceOrderTemplate.Tasks as CylaLia.ProcessForce.API.Core.IUDOChildBean).Count - 1);
            (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).FillNew(MaintenanceOrderTemplate.Tasks, model);
            // The steps above must run in this order: Add appends a row, SetCurrentLine(Count - 1)
            // points the Tasks bean at that row, and only then does FillNew write the model into
            // it. With two existing tasks, Add makes Count 3 and SetCurrentLine(2) selects the new
            // third row.
            Update(MaintenanceOrderTemplate);
            // ToModel receives the Tasks bean itself, whose current line was set to the new row
            // before FillNew.
            return Ok((serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).ToModel(MaintenanceOrderTemplate.Tasks));
        }

        /// <summary>
        /// Replaces one task line with the posted model. The row is looked up in the loaded
        /// object's live Tasks collection, not in a projected model, so the serializer's Update
        /// writes directly onto that row.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]
        public IHttpActionResult PutTask([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task model)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>;
            // Same U_LineNum match as the GET action; a missing line throws before any change is
            // made, so Update is never reached.
            var TasksItem = MaintenanceOrderTemplate.Tasks.FirstOrDefault(item => (TasksLineNum) == item.U_LineNum);
            if (TasksItem == null)
            {
                throw new NotFoundException("Tasks not found", "Tasks not found");
            }
            (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).Update(TasksItem, model);
            Update(MaintenanceOrderTemplate);
            return Ok((serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).ToModel(TasksItem));
        }

        /// <summary>
        /// Applies a partial change to one task line. The current row is converted to a model, the
        /// delta's changed properties are applied to that model, and the merged model is written
        /// back through the serializer.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]
        public IHttpActionResult PatchTask([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum, DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task> model)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>;
            var TasksItem = MaintenanceOrderTemplate.Tasks.FirstOrDefault(item => (TasksLineNum) == item.U_LineNum);
            if (TasksItem == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            // A model snapshot of the existing row; because the delta is applied to this snapshot,
            // properties absent from the request keep their current values when it is written
            // back.
            var _TasksItem = (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).ToModel(TasksItem);

            // Patch mutates _TasksItem in place, and the serializer Update below then copies the
            // merged values onto the live row.
            model.Patch(_TasksItem);
            (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).Update(TasksItem, _TasksItem);
            Update(MaintenanceOrderTemplate);
            return Ok((serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask>).ToModel(TasksItem));
        }


        /// <summary>
        /// Removes one task line, found among all child beans of the template's master bean rather
        /// than through the Tasks collection.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Tasks({TasksLineNum})")]
        public IHttpActionResult DeleteTask([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            // A child matches only when its U_LineNum equals the requested number and
            // IsRowFilled() is true, so rows that are not filled are never chosen even if their
            // number matches.
            var udo = (MaintenanceOrderTemplate.Tasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask).U_LineNum == TasksLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (udo != null)
            {
                // The row to delete is identified by the matched child's CurrentPosition;
                // DelRowAtPos on the Tasks bean then removes the row at that position.
                int pos = (udo as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                (MaintenanceOrderTemplate.Tasks as CylaLia.ProcessForce.API.Core.IUDOChildBean).DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(MaintenanceOrderTemplate);
            // Returns 200 with no body, because the deleted line no longer exists to be
            // serialized.
            return Ok();
        }


        #endregion
        #region Checklists
        /// <summary>
        /// Lists the checklist lines of one task by projecting the whole template to a model and
        /// returning that task's Checklists collection for EnableQuery to filter.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists")]
        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist> GetChecklist([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var udo = ((CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>)Serializer).ToModel(MaintenanceOrderTemplate);
            var item = udo.Tasks.FirstOrDefault(task => (TasksLineNum) == task.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            return item.Checklists.AsQueryable();
        }

        /// <summary>
        /// Returns one checklist line: the task is located first, then the checklist within that
        /// task's own list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist> GetChecklist([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum, [FromODataUri] Int32 ChecklistsLineNum)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var udo = ((CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>)Serializer).ToModel(MaintenanceOrderTemplate);
            var tasksItem = udo.Tasks.FirstOrDefault(task => (TasksLineNum) == task.U_LineNum);
            if (tasksItem == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            // Checklist numbers are searched only inside the chosen task's list, so the same
            // ChecklistsLineNum under two different tasks addresses two different lines.
            var item = tasksItem.Checklists.FirstOrDefault(checklist => (ChecklistsLineNum) == checklist.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Checklists", "Checklists");
            }

            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist>() { item }.AsQueryable());
        }

        /// <summary>
        /// Adds a checklist line under an existing task and returns it as a model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists")]
        public IHttpActionResult PostChecklist([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist model)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>;
            // The parent task must exist in the live Tasks collection; otherwise NotFoundException
            // is thrown before any row is added.
            var Tasks = MaintenanceOrderTemplate.Tasks.FirstOrDefault(item => (TasksLineNum) == item.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            (MaintenanceOrderTemplate.Checklists as CylaLia.ProcessForce.API.Core.IUDOChildBean).Add();
            (MaintenanceOrderTemplate.Checklists as CylaLia.ProcessForce.API.Core.IUDOChildBean).SetCurrentLine((MaintenanceOrderTemplate.Checklists as CylaLia.ProcessForce.API.Core.IUDOChildBean).Count - 1);
            // Links the new row to its parent by copying the task's U_LineNum into U_TaskLineNum.
            // This runs after Add and SetCurrentLine, so it lands on the newly appended row.
            MaintenanceOrderTemplate.Checklists.U_TaskLineNum = Tasks.U_LineNum;
            (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>).FillNew(MaintenanceOrderTemplate.Checklists, model);
            Update(MaintenanceOrderTemplate);

            // ToModel is given the Checklists bean itself, whose current line is the row added
            // above.
            return Ok((serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>).ToModel(MaintenanceOrderTemplate.Checklists));
        }

        /// <summary>
        /// Replaces one checklist line, located by both its own line number and its parent task's
        /// line number.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PutChecklist([FromODataUri] string Code, [FromODataUri] Int32 TasksLineNum, [FromODataUri] Int32 ChecklistsLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist model)
        {
            IMaintenanceOrderTemplate MaintenanceOrderTemplate = this.GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>;
            var Tasks = MaintenanceOrderTemplate.Tasks.FirstOrDefault(item => (TasksLineNum) == item.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks not found", "Tasks not found");
            }
            // Rows in the loaded object's Checklists collection record their parent task in
            // U_TaskLineNum, as PostChecklist sets it, so both numbers must match. For example,
            // Tasks(2)/Checklists(1) selects only the row with U_LineNum 1 and U_TaskLineNum 2.
            var ChecklistsItem = MaintenanceOrderTemplate.Checklists.FirstOrDefault(item => (ChecklistsLineNum) == item.U_LineNum && Tasks.U_LineNum == item.U_TaskLineNum);
            if (ChecklistsItem == null)
            {
                throw new NotFoundException("Checklists not found", "Checklists not found");
            }
            (serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>).Update(ChecklistsItem, model);
            Update(MaintenanceOrderTemplate);
            // The response is built from the live row after Update(MaintenanceOrderTemplate) has
            // run.
            return Ok((serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist>).ToModel(ChecklistsItem));
        }

        #endregion

    }
}

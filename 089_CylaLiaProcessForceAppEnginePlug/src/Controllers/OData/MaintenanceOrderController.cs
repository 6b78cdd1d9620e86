/*
 * Exposes the task lines of a maintenance order, and the checklist lines nested under each task,
 * as OData sub-resources of a MaintenanceOrder entity addressed by DocEntry. Every action first
 * loads the whole order with GetObjectInstance. Reads convert it to a model through the base
 * Serializer and filter in memory. Writes take a child-bean serializer for ITask or IChecklist
 * from the ISerializerHandler service, change the order's child rows and then save the whole order
 * with Update. Rows are matched by U_LineNum, checklists are tied to their task through
 * U_TaskLineNum, and a missing row raises NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// MaintenanceOrder Controller class
    /// </summary>
    [ODataRoutePrefix("MaintenanceOrder")]
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, int>
    {
        /// <summary>
        /// These overrides configure the generic base controller; its int key type matches the
        /// DocEntry route parameters used by every action below.
        /// </summary>
        protected override string TableName => "@CT_PF_OMTR";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "MaintenanceOrder";
        protected override eUDOVersion UDOVersion => eUDOVersion.Version1;

        #region CRUDStandardToODataMapping-801

        #region StandardTask

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Tasks")]
        public IQueryable<Task> GetTask([FromODataUri]int DocEntry)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            // The tasks are copied into a list so that EnableQuery can apply $filter, $top and
            // $expand in memory over all tasks of the loaded order.
            return (new List<Task>(Serializer.ToModel(item).Tasks)).AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})")]
        public SingleResult<Task> GetTask([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            // The route key is U_LineNum, not the row's position, so Tasks(2) returns the task
            // whose U_LineNum is 2. If several tasks share that value, the first one wins.
            var returnItem = Serializer.ToModel(item).Tasks.FirstOrDefault(i => TasksLineNum == i.U_LineNum);

            if (returnItem == null)
                throw new NotFoundException("Tasks", "Tasks");

            // Wrapping the single task in a one-item queryable keeps $select and $expand working
            // on this route.
            return SingleResult.Create((new List<Task> { returnItem }).AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Tasks")]
        public IHttpActionResult PostTask([FromODataUri]int DocEntry, Task model)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(ITask)) as ProcessForceUdoChildBeanSerializer<Task, ITask>;
            // Add appends a row, and SetCurrentLine moves the cursor to its index (Count - 1, so 3
            // when three tasks exist). FillNew receives the collection rather than a row, so it
            // fills this new row.
            item.Tasks.Add();
            item.Tasks.SetCurrentLine(item.Tasks.Count - 1);
            serializer.FillNew(item.Tasks, model);

            // Nothing is stored until Update saves the order; the response is built from the row
            // that is still current.
            Update(item);
            return base.Ok(serializer.ToModel(item.Tasks));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})")]
        public IHttpActionResult PutTask([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum, Task model)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(ITask)) as ProcessForceUdoChildBeanSerializer<Task, ITask>;
            // The search runs over the live bean collection rather than a serialized model, so
            // serializer.Update edits the stored row itself.
            var chJE = item.Tasks.FirstOrDefault(task => TasksLineNum == task.U_LineNum);

            if (chJE == null)
                throw new NotFoundException("Tasks not found", "Tasks not found");

            serializer.Update(chJE, model);
            Update(item);

            return base.Ok(serializer.ToModel(chJE));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})")]
        public IHttpActionResult PatchTask([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum, DeepDelta<Task> model)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(ITask)) as ProcessForceUdoChildBeanSerializer<Task, ITask>;
            var chJE = item.Tasks.FirstOrDefault(task => TasksLineNum == task.U_LineNum);

            if (chJE == null)
                throw new NotFoundException("Tasks", "Tasks");

            // The row's current values are read into a model and the delta overwrites only the
            // properties it carries. Writing the full model back therefore leaves untouched fields
            // as they were.
            var patchData = serializer.ToModel(chJE);

            model.Patch(patchData);

            serializer.Update(chJE, patchData);

            Update(item);

            return base.Ok(serializer.ToModel(chJE));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})")]
        public IHttpActionResult DeleteTask([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);

            // The lookup runs over the master bean's Childs list and keeps only rows with the
            // requested U_LineNum that report IsRowFilled. The matched bean's CurrentPosition then
            // gives the index that DelRowAtPos removes.
            var chJE = (item.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ITask).U_LineNum == TasksLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()) as ITask;

            if (chJE != null)
            {
                var currentPosition = (chJE as IAdvancedUDOChildBean).CurrentPosition;

                item.Tasks.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The deletion only takes effect once the order is saved; the response has no body.
            this.Update(item);
            return base.Ok();
        }

        #endregion StandardTask

        #region StandardChecklist

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists")]
        public IQueryable<Checklist> GetChecklist([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            // Checklists are reached through their task's model, so a missing task gives a 404
            // before any checklist is examined.
            var task = Serializer.ToModel(item).Tasks.FirstOrDefault(i => TasksLineNum == i.U_LineNum);

            if (task == null)
                throw new NotFoundException("Tasks", "Tasks");

            return task.Checklists.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public SingleResult<Checklist> GetChecklist([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum, [FromODataUri]int ChecklistsLineNum)
        {
            IMaintenanceOrder item = GetObjectInstance(DocEntry);
            var task = Serializer.ToModel(item).Tasks.FirstOrDefault(i => TasksLineNum == i.U_LineNum);

            if (task == null)
                throw new NotFoundException("Tasks", "Tasks");


            // ChecklistsLineNum is matched only among the checklists of the task found above, so
            // equal line numbers under other tasks are ignored.
            var returnItem = task.Checklists.FirstOrDefault(i => ChecklistsLineNum == i.U_LineNum);

            if (returnItem == null)
                throw new NotFoundException("Checklists", "Checklists");

            return SingleResult.Create((new List<Checklist> { returnItem }).AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists")]
        public IHttpActionResult PostChecklist([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum, Checklist model)
        {

            IMaintenanceOrder item = GetObjectInstance(DocEntry);

            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, IChecklist>;

            // The parent task is checked before any row is added, so an unknown TasksLineNum
            // leaves the order unchanged.
            ITask Tasks = item.Tasks.FirstOrDefault(task => TasksLineNum == task.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }

            // The new checklist row becomes current and is linked to its task by copying the
            // task's U_LineNum into U_TaskLineNum before the client's values are applied.
            item.Checklists.Add();
            item.Checklists.SetCurrentLine(item.Checklists.Count - 1);
            item.Checklists.U_TaskLineNum = Tasks.U_LineNum;

            serializer.FillNew(item.Checklists, model);

            Update(item);
            return base.Ok(serializer.ToModel(item.Checklists));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PutChecklist([FromODataUri]int DocEntry, [FromODataUri]int TasksLineNum, [FromODataUri]int ChecklistsLineNum, Checklist model)
        {

            IMaintenanceOrder item = GetObjectInstance(DocEntry);

            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, IChecklist>;

            ITask Tasks = item.Tasks.FirstOrDefault(task => TasksLineNum == task.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks not found", "Tasks not found");
            }

            // Checklists live in one flat collection on the order, so both the checklist line and
            // the owning task line must match. Otherwise a checklist with the same line number
            // under another task could be edited.
            var chDef = item.Checklists.FirstOrDefault(checklist => ChecklistsLineNum == checklist.U_LineNum && Tasks.U_LineNum == checklist.U_TaskLineNum);

            if (chDef == null)
                throw new NotFoundException("Checklists not found", "Checklists not found");



            // Put replaces the row's fields with the whole incoming model, unlike a patch, and the
            // order is then saved as a unit.
            serializer.Update(chDef, model);
            Update(item);

            return base.Ok(serializer.ToModel(chDef));
        }

        #endregion StandardChecklist

        #endregion CRUDStandardToODataMapping-801
    }
}

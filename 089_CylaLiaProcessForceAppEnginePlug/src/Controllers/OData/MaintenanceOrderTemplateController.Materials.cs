/*
 * Exposes OData endpoints for the child rows of a maintenance order template: patch and delete for
 * checklists nested under a task, full read and write for materials, and reads for tools. Every
 * handler first loads the template by Code through GetObjectInstance and finds the child row by
 * its U_LineNum. Writes change that row through a child serializer fetched from
 * ISerializerHandler, then save the whole template with base.Update. Reads convert the whole
 * template with the controller's Serializer and filter the model, and a row that cannot be found
 * raises NotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData {
    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string> {
        #region Checklist endpoints
        /// <summary>
        /// A checklist row is addressed by the parent task's line number and its own line number,
        /// and the task must exist before any checklist is searched.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PatchChecklist([FromODataUri] string Code, [FromODataUri] int TasksLineNum, [FromODataUri] int ChecklistsLineNum, DeepDelta<Checklist> model) {
            var entity = GetObjectInstance(Code);
            // The serializer is looked up by the child interface, and the cast gives the typed
            // serializer whose ToModel and Update map between the Checklist model and the
            // IChecklist bean.
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, IChecklist>;

            var Tasks =entity.Tasks.FirstOrDefault(item => TasksLineNum.Equals(item.U_LineNum));
            if (Tasks == null) {
                throw new NotFoundException("Tasks", "Tasks");
            }

            // Checklists are held in one flat collection on the template and tied to a task
            // through U_TaskLineNum, so both numbers must match. For example, task 2 with
            // checklist 1 only selects the row where U_TaskLineNum is 2 and U_LineNum is 1.
            var Checklists = entity.Checklists.FirstOrDefault(item => ChecklistsLineNum.Equals(item.U_LineNum)&&Tasks.U_LineNum.Equals(item.U_TaskLineNum));
            if (Checklists == null) {
                throw new NotFoundException("Checklists", "Checklists");
            }
            // The delta is applied to a model copy of the current row, so fields missing from the
            // request keep their stored values before the merged model is written back onto the
            // bean.
            var model1 = serializer.ToModel(Checklists);
            model.Patch(model1);
            serializer.Update(Checklists, model1);
            // Changing the child bean alone is not stored; the whole template is saved here.
            base.Update(entity);
            // The row is serialized again after saving, so the response shows the bean's values
            // rather than the request body.
            return Ok<Checklist>(serializer.ToModel(Checklists));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult DeleteChecklist([FromODataUri] string Code, [FromODataUri] int TasksLineNum, [FromODataUri] int ChecklistsLineNum)  { 
            var entity = GetObjectInstance(Code);

            var Tasks = entity.Tasks.FirstOrDefault(item => TasksLineNum.Equals(item.U_LineNum));
            if (Tasks == null) {
                throw new NotFoundException("Tasks", "Tasks");
            }

            // The search runs over the master bean's Childs rather than entity.Checklists, because
            // each child there exposes the CurrentPosition that DelRowAtPos needs.
            var childs = (entity.Checklists as IAdvancedUDOChildBean)
            .IMasterBean.Childs;

            // Rows for which IsRowFilled is false are passed over, so only a filled row with both
            // matching line numbers is removed.
            var child = childs.FirstOrDefault(childBean => (childBean as IChecklist).U_TaskLineNum.Equals(Tasks.U_LineNum)&&(childBean as IChecklist).U_LineNum.Equals(ChecklistsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null) {

                var index = (child as IAdvancedUDOChildBean).CurrentPosition;
                entity.Checklists.DelRowAtPos(index);
            }
            else {
                throw new NotFoundException("Tasks", "Tasks");
            }

            base.Update(entity);
            return Ok();
        }
        #endregion

        #region Material endpoints
        /// <summary>
        /// The query attributes let OData options such as filter and expand run over the in-memory
        /// list, with expansion limited to 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Materials")]
        public IQueryable<Material> GetMaterial([FromODataUri] string Code)  { 
            var entity = GetObjectInstance(Code);
            // The whole template is serialized and only its Materials list is returned, so nothing
            // is read from the child bean directly.
            return Serializer.ToModel(entity).Materials.AsQueryable();
        }
        
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public SingleResult<Material> GetMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)  { 
            var entity = GetObjectInstance(Code);
            // The lookup runs over the serialized models, not over the beans.
            var model = Serializer.ToModel(entity).Materials.FirstOrDefault(item => MaterialsLineNum.Equals(item.U_LineNum));
            if (model == null) {
                throw new NotFoundException("Materials", "Materials");
            }
            // Wrapping the single match in a one-item list lets OData handle it as a single entity
            // while still applying query options.
            return SingleResult.Create(new List<Material>() { model }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("({Code})/Materials")]
        public IHttpActionResult PostMaterial([FromODataUri] string Code, Material model)  { 
            var entity = GetObjectInstance(Code);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, IMaterial>;

            // Add appends an empty row, and SetCurrentLine moves the cursor to its index, Count -
            // 1 (with 3 rows, index 2), so FillNew writes into the new row. The return value
            // serializes the collection at that same current line.
            entity.Materials.Add();
            entity.Materials.SetCurrentLine(entity.Materials.Count - 1);
            serializer.FillNew(entity.Materials, model);

            base.Update(entity);
            return Ok<Material>(serializer.ToModel(entity.Materials));
        }
        
        [HttpPut]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PutMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, Material model)  {
            var entity = GetObjectInstance(Code);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, IMaterial>;

            // The PUT passes the request model straight to Update, without the merge against
            // current values that PatchMaterial does.
            var child = entity.Materials.FirstOrDefault(item => MaterialsLineNum.Equals(item.U_LineNum));
            if (child == null) {
                throw new NotFoundException("Materials not found", "Materials not found");
            }
            serializer.Update(child, model);

            base.Update(entity);
            return Ok(serializer.ToModel(child));
        }
        
        [HttpPatch]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PatchMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, DeepDelta<Material> model)  {
            var entity = GetObjectInstance(Code);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(IMaterial)) as ProcessForceUdoChildBeanSerializer<Material, IMaterial>;

            var child = entity.Materials.FirstOrDefault(item => MaterialsLineNum.Equals(item.U_LineNum));
            if (child == null) {
                throw new NotFoundException("Materials", "Materials");
            }
            var model1 = serializer.ToModel(child);
            model.Patch(model1);
            serializer.Update(child, model1);
            base.Update(entity);
            return Ok(serializer.ToModel(child));
        }
        
        [HttpDelete]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult DeleteMaterial([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)  { 
            var entity = GetObjectInstance(Code);

            // This works like DeleteChecklist, but materials are matched on U_LineNum alone
            // because they have no parent task.
            var childs = (entity.Materials as IAdvancedUDOChildBean)
            .IMasterBean.Childs;

            var child = childs.FirstOrDefault(childBean => (childBean as IMaterial).U_LineNum.Equals(MaterialsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null) {

                var index = (child as IAdvancedUDOChildBean).CurrentPosition;
                entity.Materials.DelRowAtPos(index);
            }
            else {
                throw new NotFoundException("udo", "udo");
            }

            base.Update(entity);
            return Ok();
        }
        #endregion

        #region Tool endpoints
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tools")]
        public IQueryable<Tool> GetTool([FromODataUri] string Code)  { 
            var entity = GetObjectInstance(Code);
            // Tools have only the collection and single-row reads here, both built from the
            // serialized template.
            return Serializer.ToModel(entity).Tools.AsQueryable();
        }
        
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]
        public SingleResult<Tool> GetTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum)  { 
            var entity = GetObjectInstance(Code);
            var model = Serializer.ToModel(entity).Tools.FirstOrDefault(item => ToolsLineNum.Equals(item.U_LineNum));
            if (model == null) {
                throw new NotFoundException("Tools", "Tools");
            }
            return SingleResult.Create(new List<Tool>() { model }.AsQueryable());
        }
        #endregion
    }
}

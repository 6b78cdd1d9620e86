/*
 * Exposes OData endpoints for a maintenance order's child rows: checklists nested under tasks,
 * plus materials and tools. Each handler loads the parent document by DocEntry and finds the child
 * row by its U_LineNum. Checklists are also matched on the owning task's line number. Writes go
 * through a child serializer from ISerializerHandler, which converts between the API row and the
 * model, and then call Update on the whole document to persist it. Reads use the document-level
 * Serializer and filter the resulting model lists. Deletes find the row in the master bean's
 * Childs collection and remove it by its CurrentPosition before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, Int32>
    {
        #region Checklists
        /// <summary>
        /// Partially updates one checklist row. The row must match both the checklist line number
        /// and the task's line number, so checklists with the same line number under different
        /// tasks stay distinct.
        /// </summary>
        [HttpPatch,
         ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PatchChecklist([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 TasksLineNum, [FromODataUri] Int32 ChecklistsLineNum, DeepDelta<Checklist> model)
        {
            var doc = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist>;
            // The task is resolved first, so a missing task is reported before the checklist is
            // looked up.
            var Tasks = doc.Tasks.FirstOrDefault(item => TasksLineNum == item.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            var obj = doc.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum && Tasks.U_LineNum == item.U_TaskLineNum);
            if (obj == null)
            {
                throw new NotFoundException("Checklists", "Checklists");
            }
            // The current row is snapshotted into a model, the delta overwrites only the
            // properties it carries, and the merged model is written back. Fields absent from the
            // request therefore keep their stored values.
            var source = childSerializer.ToModel(obj);
            model.Patch(source);
            childSerializer.Update(obj, source);
            // Row edits only take effect in memory until the whole document is saved here.
            Update(doc);
            // The response re-reads the row after the save, so it shows the values as stored.
            return Ok(childSerializer.ToModel(obj));
        }

        /// <summary>
        /// Deletes a checklist by searching the master bean's Childs rather than doc.Checklists.
        /// Three conditions must all hold: task line number, checklist line number, and a filled
        /// row.
        /// </summary>
        [HttpDelete,
         ODataRoute("({DocEntry})/Tasks({TasksLineNum})/Checklists({ChecklistsLineNum})")]
        public System.Web.Http.IHttpActionResult DeleteChecklist([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 TasksLineNum, [FromODataUri] Int32 ChecklistsLineNum)
        {
            var doc = GetObjectInstance(DocEntry);
            var Tasks = doc.Tasks.FirstOrDefault(item => TasksLineNum == item.U_LineNum);
            if (Tasks == null)
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            var obj = (doc.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault
            (
                childBean =>
                ((childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist).U_TaskLineNum == Tasks.U_LineNum)
                && ((childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist).U_LineNum == ChecklistsLineNum)
                && (childBean as IAdvancedUDOChildBean).IsRowFilled()
            );

            if (obj != null)
            {
                // CurrentPosition gives the index that DelRowAtPos expects. The line number is a
                // stored field and not necessarily the row's position.
                var position = (obj as IAdvancedUDOChildBean).CurrentPosition;
                doc.Checklists.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("Tasks", "Tasks");
            }
            Update(doc);
            return Ok();
        }

        #endregion

        #region Materials
        /// <summary>
        /// Converts the whole document to its model and returns the Materials list. EnableQuery
        /// then applies the client's OData query options to that in-memory list, allowing expansion
        /// up to depth 10.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10),
         ODataRoute("({DocEntry})/Materials")]
        [HttpGet]

        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material> GetMaterial([FromODataUri] int DocEntry)
        {
            var doc = GetObjectInstance(DocEntry);
            return Serializer.ToModel(doc).Materials.AsQueryable();
        }

        /// <summary>
        /// Returns one material by line number, or throws NotFoundException when no model row
        /// matches.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10),
         ODataRoute("({DocEntry})/Materials({MaterialsLineNum})")]
        [HttpGet]

        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material> GetMaterial([FromODataUri] int DocEntry, [FromODataUri] int MaterialsLineNum)
        {
            var doc = GetObjectInstance(DocEntry);
            var doc_ToModel = Serializer.ToModel(doc);
            var Materials = doc_ToModel.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (Materials == null)
            {
                throw new NotFoundException("Materials", "Materials");
            }
            // Wrapping the single item in SingleResult keeps the OData query options applicable to
            // a one-entity response.
            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material>() { Materials }.AsQueryable());
        }




        /// <summary>
        /// Appends a new material row and fills it from the posted model.
        /// </summary>
        [HttpPost,
         ODataRoute("({DocEntry})/Materials")]
        public IHttpActionResult PostMaterial([FromODataUri] Int32 DocEntry, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material model)
        {
            var doc = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial>;
            // Add appends an empty row, and SetCurrentLine moves the cursor onto it. For example,
            // with 3 existing rows Count becomes 4 and the cursor goes to index 3, so FillNew
            // writes into the new row.
            doc.Materials.Add();
            doc.Materials.SetCurrentLine(doc.Materials.Count - 1);
            childSerializer.FillNew(doc.Materials, model);
            Update(doc);
            // The collection is passed while its cursor still sits on the new row, so that row is
            // the one converted for the response.
            return this.Ok(childSerializer.ToModel(doc.Materials));

        }

        /// <summary>
        /// Replaces a material row with the posted model. Unlike the patch handler, the model is
        /// passed straight to Update without first reading the current row.
        /// </summary>
        [HttpPut,
         ODataRoute("({DocEntry})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PutMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 MaterialsLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material model)
        {
            var doc = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial>;
            var obj = doc.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (obj == null) throw new NotFoundException("Materials not found", "Materials not found");
            childSerializer.Update(obj, model);
            Update(doc);
            return Ok(childSerializer.ToModel(obj));
        }

        /// <summary>
        /// Follows the same snapshot, patch, write-back and save sequence as the checklist patch,
        /// but matches on the material line number alone.
        /// </summary>
        [HttpPatch,
         ODataRoute("({DocEntry})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PatchMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 MaterialsLineNum, DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material> model)
        {
            var doc = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial>;
            var obj = doc.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (obj == null) throw new NotFoundException("Materials", "Materials");
            var source = childSerializer.ToModel(obj);
            model.Patch(source);
            childSerializer.Update(obj, source);
            Update(doc);
            return Ok(childSerializer.ToModel(obj));
        }

        /// <summary>
        /// Deletes a material found among the master bean's Childs by line number, skipping rows
        /// that IsRowFilled reports as empty.
        /// </summary>
        [HttpDelete,
         ODataRoute("({DocEntry})/Materials({MaterialsLineNum})")]
        public System.Web.Http.IHttpActionResult DeleteMaterial([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 MaterialsLineNum)
        {
            var doc = GetObjectInstance(DocEntry);
            var obj = (doc.Materials as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault
            (
                childBean =>
                (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial).U_LineNum == MaterialsLineNum
                && (childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            if (obj != null)
            {
                // The bean's cursor position is the index DelRowAtPos removes.
                var position = (obj as IAdvancedUDOChildBean).CurrentPosition;
                doc.Materials.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The deletion is persisted only by this document update.
            Update(doc);
            return Ok();
        }
        #endregion


        #region Tools
        /// <summary>
        /// Returns the document's Tools from the full model conversion, with OData query options
        /// applied by EnableQuery.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10),
         ODataRoute("({DocEntry})/Tools")]
        [HttpGet]

        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool> GetTool([FromODataUri] int DocEntry)
        {
            var doc = GetObjectInstance(DocEntry);
            return Serializer.ToModel(doc).Tools.AsQueryable();
        }

        /// <summary>
        /// Looks up one tool by line number in the converted model and throws NotFoundException if
        /// it is absent.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10),
         ODataRoute("({DocEntry})/Tools({ToolsLineNum})")]
        [HttpGet]

        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool> GetTool([FromODataUri] int DocEntry, [FromODataUri] int ToolsLineNum)
        {
            var doc = GetObjectInstance(DocEntry);
            var doc_ToModel = Serializer.ToModel(doc);
            var Tools = doc_ToModel.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (Tools == null)
            {
                throw new NotFoundException("Tools", "Tools");
            }
            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool>() { Tools }.AsQueryable());
        }




        /// <summary>
        /// Uses the same append-then-position pattern as PostMaterial: Add, then SetCurrentLine to
        /// Count - 1, so FillNew targets the new tool row.
        /// </summary>
        [HttpPost,
         ODataRoute("({DocEntry})/Tools")]
        public IHttpActionResult PostTool([FromODataUri] Int32 DocEntry, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool model)
        {
            var doc = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool>;
            doc.Tools.Add();
            doc.Tools.SetCurrentLine(doc.Tools.Count - 1);
            childSerializer.FillNew(doc.Tools, model);
            Update(doc);
            // The response converts the collection at its current line, which is still the row
            // just added.
            return this.Ok(childSerializer.ToModel(doc.Tools));

        }
        #endregion
    }
}

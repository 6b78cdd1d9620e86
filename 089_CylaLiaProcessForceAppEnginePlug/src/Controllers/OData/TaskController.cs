/*
 * Exposes the checklist rows of one Task record as the OData sub-collection Task(Code)/Checklists,
 * with list, single read, create, replace, patch and delete actions. Each action first loads the
 * parent by its key and finds a row by its U_LineNum value, not by its position. Writes change the
 * row on the API object through a child serializer taken from the serializer handler, then pass
 * the whole parent to Update, so a row is never written on its own. Reads work on the model built
 * by the parent serializer.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using PF = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
    /// <summary>
    /// Every ODataRoute below is relative to this prefix, e.g. Task('T1')/Checklists(3).
    /// </summary>
    [ODataRoutePrefix("Task")]

    public class TaskController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Task, PF.ITask, string>
    {
         

        /// <summary>
        /// Table, key column and object type used by the base controller; the key column matches
        /// the {Code} route parameter.
        /// </summary>
        protected override string TableName { get { return "@CT_PF_OTSK"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "Task"; } }

        protected override eUDOVersion UDOVersion { get { return eUDOVersion.MD; } }

        #region Checklists

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Checklists")]
        public IQueryable<Checklist> GetChecklist([FromODataUri] string Code)
        {
            // The whole parent is converted to its model and its Checklists list is handed to
            // EnableQuery, so query options run in memory with expansion limited to depth 10.
            var instance = this.GetObjectInstance(Code);
            var udoBean = Serializer.ToModel(instance);
            return udoBean.Checklists.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]
        public SingleResult<Checklist> GetChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum)
        {
            PF.ITask instance = this.GetObjectInstance(Code);
            var udoBean = Serializer.ToModel(instance);
            // Matches on U_LineNum, not on the list index; if two rows share a line number, only
            // the first is returned.
            var item = udoBean.Checklists.FirstOrDefault(i => ChecklistsLineNum.Equals(i.U_LineNum));
            if (item == null)
            {
                throw new NotFoundException("Checklists", "Checklists");
            }
            // Wrapped in a one-item queryable so EnableQuery can still apply $select and $expand
            // to a single row.
            return SingleResult.Create(new List<Checklist>() { item }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Checklists")]
        public IHttpActionResult PostChecklist([FromODataUri] string Code, Checklist model)
        {
            PF.ITask instance = this.GetObjectInstance(Code);

            // The handler must return exactly this generic serializer type, because the as cast
            // yields null for any other type.
            ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist> childSerializer = GetService<ISerializerHandler>().Get(typeof(PF.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist>;
            instance.Checklists.Add();
            // Add appends an empty row, and SetCurrentLine moves to it so that FillNew, which
            // receives the whole collection, writes into the new row; with 3 rows, Add gives 4 and
            // the current line becomes index 3.
            instance.Checklists.SetCurrentLine(instance.Checklists.Count - 1);
            childSerializer.FillNew(instance.Checklists, model);

            this.Update(instance); 
            // The collection is still positioned on the new row, so the response is built from
            // that row.
            return this.Ok(childSerializer.ToModel(instance.Checklists));
        }

        [HttpPut]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PutChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum, Checklist model)
        {
            PF.ITask instance = this.GetObjectInstance(Code);

            ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist> childSerializer = GetService<ISerializerHandler>().Get(typeof(PF.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist>;
            
            // Searched on the API object rather than the model, because the serializer writes into
            // the matching child bean.
            var childInstance = instance.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum);
            if (childInstance == null)
            {
                throw new NotFoundException("Checklists not found", "Checklists not found");
            }

            // A PUT overwrites the row with the full model sent in the body.
            childSerializer.Update(childInstance, model);
            this.Update(instance); 
            return this.Ok(childSerializer.ToModel(childInstance));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult PatchChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum, DeepDelta<Checklist> model)
        {
            PF.ITask instance = this.GetObjectInstance(Code);

            ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist> childSerializer = GetService<ISerializerHandler>().Get(typeof(PF.IChecklist)) as ProcessForceUdoChildBeanSerializer<Checklist, PF.IChecklist>;
            var childInstance = instance.Checklists.FirstOrDefault(item => ChecklistsLineNum == item.U_LineNum);
            if (childInstance == null)
            {
                throw new NotFoundException("Checklists", "Checklists");
            }

            // The row is first read into a model and the delta is applied on top of it, so fields
            // missing from the request keep their current values when the whole model is written
            // back.
            var udoBean = childSerializer.ToModel(childInstance);
            model.Patch(udoBean);
            childSerializer.Update(childInstance, udoBean);
            this.Update(instance); 
            return this.Ok(childSerializer.ToModel(childInstance));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Checklists({ChecklistsLineNum})")]
        public IHttpActionResult DeleteChecklist([FromODataUri] string Code, [FromODataUri] int ChecklistsLineNum)
        {
            PF.ITask instance = this.GetObjectInstance(Code);

            // Searches the master bean's children and keeps only filled rows, because deletion
            // works by position and a line number alone does not give one.
            var item = (instance.Checklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as PF.IChecklist).U_LineNum == ChecklistsLineNum
                    && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()
                );

            if (item != null)
            {
                // CurrentPosition of the matched bean is the row index that DelRowAtPos expects.
                int currentPosition = (item as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                instance.Checklists.DelRowAtPos(currentPosition);
            }
            else
            {
                // A missing or unfilled row ends in a not-found error before the parent is
                // updated.
                throw new NotFoundException("udo", "udo");
            }
            this.Update(instance); 
            return this.Ok();
        }

        #endregion
    }
}

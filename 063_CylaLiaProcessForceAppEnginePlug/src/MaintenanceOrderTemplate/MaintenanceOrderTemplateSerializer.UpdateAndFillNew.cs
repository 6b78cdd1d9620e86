/*
 * Copies a maintenance order template model onto an API document object, either as an update
 * (Update) or as the fill of a new document (FillNew). Both methods first copy the header, where a
 * null or valueless model field leaves the document's field as it is. They then handle the tasks,
 * materials, tools and route templates collections in turn, using the same pattern for each. For
 * each collection, a null model list is replaced with an empty one on the model itself, and chosen
 * existing document rows are deleted by position from highest to lowest. Each model row is then
 * appended and passed to that row type's own serializer. The methods differ only in which existing
 * rows they delete, and both return the same document object they were given.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Task;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<
        AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate,
        API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Treats the model as a partial change set: only fields the caller actually set are
        /// written, so a field cannot be cleared to null through this method.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate Update(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model)
        {
            // Reference-typed fields are tested against null and nullable value fields with
            // HasValue; in both cases a missing value keeps the document's current value.
            if (model.Code != null) { udo.Code = model.Code; }
            if (model.Name != null) { udo.Name = model.Name; }
            if (model.U_ProblemCode != null) { udo.U_ProblemCode = model.U_ProblemCode; }
            if (model.U_MIClassCode != null) { udo.U_MIClassCode = model.U_MIClassCode; }
            if (model.U_MICategoryCode != null) { udo.U_MICategoryCode = model.U_MICategoryCode; }
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; }
            // The model's numeric value is cast straight to the API enum, and a C# enum cast does
            // not check that the number is a defined member, so an out-of-range value passes
            // through unchanged.
            if (model.U_MIDefaultsMO.HasValue) { udo.U_MIDefaultsMO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIDefaultsMO.Value); }
            if (model.U_MIExclude.HasValue) { udo.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value); }
            if (model.U_JobScope != null) { udo.U_JobScope = model.U_JobScope; }
            if (model.U_MOClassCode != null) { udo.U_MOClassCode = model.U_MOClassCode; }
            if (model.U_MOCategoryCode != null) { udo.U_MOCategoryCode = model.U_MOCategoryCode; }
            if (model.U_MODependent.HasValue) { udo.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value); }
            if (model.U_MOType.HasValue) { udo.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value); }
            // Duration and hours per day are copied as plain values with no range check here; zero
            // or negative numbers are written as given.
            if (model.U_Duration.HasValue) { udo.U_Duration = model.U_Duration.Value; }
            if (model.U_HoursPerDay.HasValue) { udo.U_HoursPerDay = model.U_HoursPerDay.Value; }
            if (model.U_MOStatus.HasValue) { udo.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value); }
            if (model.U_MOPriority != null) { udo.U_MOPriority = model.U_MOPriority; }
            if (model.U_MaterialListCode != null) { udo.U_MaterialListCode = model.U_MaterialListCode; }
            if (model.U_MaterialListName != null) { udo.U_MaterialListName = model.U_MaterialListName; }
            if (model.U_MaterialListClass != null) { udo.U_MaterialListClass = model.U_MaterialListClass; }
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; }
            UDFsToUdo(udo, model, true);

            // Replacing a null list mutates the caller's model, and with an empty list unfilled
            // rows are still deleted below while nothing is appended.
            if (model.Tasks == null) { model.Tasks = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task>(); }

            // The master bean's Childs is read to find whether each row is filled and its current position,
            // which the typed collection does not expose here.
            var tasksMasterBean = ((IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
            // OrderByDescending reads the whole source before yielding its first position, so
            // deleting rows inside the loop does not disturb the enumeration. For example, with
            // rows at positions 0, 1 and 2 where 1 and 2 are unfilled, the loop deletes 2 and then
            // 1, leaving row 0.
            foreach (var i in tasksMasterBean.Where(i => !(i as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                // Going from the highest position down means a deletion never moves a row that is
                // still waiting to be deleted, provided the collection only renumbers rows above
                // the one removed.
                udo.Tasks.DelRowAtPos(i);
            }
            // Filled rows stay in place, and every model row is appended after them.
            // Sending a row that already exists therefore adds a second copy instead of editing
            // the first.
            model.Tasks.ForEach(i => {
                // A new row comes from Add, and a fresh TaskSerializer receives the whole
                // collection instead of the row. Continuing the example, two model tasks give
                // three rows: the kept row 0 plus two appended rows.
                udo.Tasks.Add(); new TaskSerializer().FillNew(udo.Tasks, i);
            });

            // The same steps repeat for materials. Empty rows are removed highest
            // position first, then every model row is appended.
            if (model.Materials == null) { model.Materials = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Material>(); }

            // Same read of the master bean's Childs as for tasks, because the row filled state and
            // positions are only reached through IAdvancedUDOChildBean.
            var materialsMasterBean = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            foreach (var i in materialsMasterBean.Where(i => !(i as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Materials.DelRowAtPos(i);
            }
            // MaterialSerializer is used here, and, as with tasks, each model row is appended
            // after the rows that were kept.
            model.Materials.ForEach(i => {
                udo.Materials.Add(); new MaterialSerializer().FillNew(udo.Materials, i);
            });

            // A null tools list is replaced on the model in the same way, so after this call the
            // caller sees an empty list instead of null.
            if (model.Tools == null) { model.Tools = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Tool>(); }

            var toolsMasterBean = ((IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
            foreach (var i in toolsMasterBean.Where(i => !(i as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Tools.DelRowAtPos(i);
            }
            model.Tools.ForEach(i => {
                udo.Tools.Add(); new ToolSerializer().FillNew(udo.Tools, i);
            });

            // Route templates are the last collection handled; the order of the four collections
            // does not matter, because no collection reads another.
            if (model.RouteTemplates == null) { model.RouteTemplates = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTemplate>(); }

            var routeTemplatesMasterBean = ((IAdvancedUDOChildBean)udo.RouteTemplates).IMasterBean.Childs;
            foreach (var i in routeTemplatesMasterBean.Where(i => !(i as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.RouteTemplates.DelRowAtPos(i);
            }
            model.RouteTemplates.ForEach(i => {
                udo.RouteTemplates.Add(); new RouteTemplateSerializer().FillNew(udo.RouteTemplates, i);
            });

            // The same udo instance is returned after being modified in place, not a copy.
            return udo;
        }

        /// <summary>
        /// Header handling matches Update. For the rows, existing rows are cleared or kept
        /// according to WithDefauls instead of by whether it is filled.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate FillNew(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model)
        {
            // This header block repeats Update's line for line, and neither method calls the
            // other, so a field added to one must be added to the other by hand.
            if (model.Code != null) { udo.Code = model.Code; }
            if (model.Name != null) { udo.Name = model.Name; }
            if (model.U_ProblemCode != null) { udo.U_ProblemCode = model.U_ProblemCode; }
            if (model.U_MIClassCode != null) { udo.U_MIClassCode = model.U_MIClassCode; }
            if (model.U_MICategoryCode != null) { udo.U_MICategoryCode = model.U_MICategoryCode; }
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; }
            if (model.U_MIDefaultsMO.HasValue) { udo.U_MIDefaultsMO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIDefaultsMO.Value); }
            if (model.U_MIExclude.HasValue) { udo.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value); }
            if (model.U_JobScope != null) { udo.U_JobScope = model.U_JobScope; }
            if (model.U_MOClassCode != null) { udo.U_MOClassCode = model.U_MOClassCode; }
            if (model.U_MOCategoryCode != null) { udo.U_MOCategoryCode = model.U_MOCategoryCode; }
            if (model.U_MODependent.HasValue) { udo.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value); }
            if (model.U_MOType.HasValue) { udo.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value); }
            if (model.U_Duration.HasValue) { udo.U_Duration = model.U_Duration.Value; }
            if (model.U_HoursPerDay.HasValue) { udo.U_HoursPerDay = model.U_HoursPerDay.Value; }
            if (model.U_MOStatus.HasValue) { udo.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value); }
            if (model.U_MOPriority != null) { udo.U_MOPriority = model.U_MOPriority; }
            if (model.U_MaterialListCode != null) { udo.U_MaterialListCode = model.U_MaterialListCode; }
            if (model.U_MaterialListName != null) { udo.U_MaterialListName = model.U_MaterialListName; }
            if (model.U_MaterialListClass != null) { udo.U_MaterialListClass = model.U_MaterialListClass; }
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; }
            UDFsToUdo(udo, model, true);

            if (model.Tasks == null) { model.Tasks = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task>(); }

            var tasksMasterBean = ((IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
            // WithDefauls must have a value, since .Value on an empty nullable throws
            // InvalidOperationException. When it is false, there is no filled-row filter, so every
            // existing row is deleted. For example, positions 0, 1 and 2 are deleted as 2, 1, 0,
            // leaving only the model's rows.
            if (!model.WithDefauls.Value) { foreach (var i in tasksMasterBean.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) { udo.Tasks.DelRowAtPos(i); } }
            // When WithDefauls is true, nothing is deleted and the model's tasks are appended
            // after every existing row, including unfilled ones.
            model.Tasks.ForEach(i => {
                udo.Tasks.Add(); new TaskSerializer().FillNew(udo.Tasks, i);
            });

            if (model.Materials == null) { model.Materials = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Material>(); }

            var materialsMasterBean = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            // Materials follow the same rule: either every existing row is removed or all of them
            // are kept.
            if (!model.WithDefauls.Value) { foreach (var i in materialsMasterBean.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) { udo.Materials.DelRowAtPos(i); } }
            model.Materials.ForEach(i => {
                udo.Materials.Add(); new MaterialSerializer().FillNew(udo.Materials, i);
            });

            if (model.Tools == null) { model.Tools = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Tool>(); }

            var toolsMasterBean = ((IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
            // Tools are cleared or kept by the same WithDefauls test, which is read again for each
            // collection.
            if (!model.WithDefauls.Value) { foreach (var i in toolsMasterBean.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) { udo.Tools.DelRowAtPos(i); } }
            model.Tools.ForEach(i => {
                udo.Tools.Add(); new ToolSerializer().FillNew(udo.Tools, i);
            });

            if (model.RouteTemplates == null) { model.RouteTemplates = new List<AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTemplate>(); }

            var routeTemplatesMasterBean = ((IAdvancedUDOChildBean)udo.RouteTemplates).IMasterBean.Childs;
            // The route templates collection is also cleared only when WithDefauls is false,
            // highest position first.
            if (!model.WithDefauls.Value) { foreach (var i in routeTemplatesMasterBean.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) { udo.RouteTemplates.DelRowAtPos(i); } }
            model.RouteTemplates.ForEach(i => {
                udo.RouteTemplates.Add(); new RouteTemplateSerializer().FillNew(udo.RouteTemplates, i);
            });

            // As in Update, the same udo instance is returned, now holding the header fields and
            // the appended rows.
            return udo;
        }
    }
}

/*
 * Copies a Schedule model onto an ISchedule UDO in place, as the Update step of the
 * ScheduleSerializer partial class. Header fields are written only when the model value is
 * non-null, so a null leaves the UDO field as it was. UDFsToUdo runs next, followed by ten child
 * collections in a fixed order: ServicedMIs, Tasks, Checklists, RouteTemplates, RouteTasks,
 * RouteChecklists, RouteMaterials, RouteTools, Materials and Tools. Each collection first has its
 * RowNumber -1 rows removed through DelRowAtPos. It then gets one AddRowIfNeeded call and a set of
 * field writes per model item, and the same udo instance is returned.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, ISchedule>
    {
        /// <summary>
        /// The udo is mutated and returned rather than copied. Neither argument is null-checked: a
        /// null model throws at the first header check, and a null udo throws at the latest when
        /// the first child collection is read.
        /// </summary>
        public override ISchedule Update(ISchedule udo, Models.Models.Schedule.Schedule model)
        {
            // Partial-update rule for the header. For example, a model with Code = "A1" and Name =
            // null changes Code to "A1" and keeps the UDO's existing Name.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            // The null check above guarantees the explicit cast never unwraps a null. An enum cast
            // keeps the underlying numeric value, so model values must match the numbering of the
            // API enum.
            if (model.U_PMType != null) udo.U_PMType = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)model.U_PMType;
            if (model.U_PMClassCode != null) udo.U_PMClassCode = model.U_PMClassCode;
            if (model.U_Supervisor != null) udo.U_Supervisor = model.U_Supervisor;
            // A deactivated date can be set here but never cleared, because a null model value is
            // skipped rather than written.
            if (model.U_DeactivatedDate != null) udo.U_DeactivatedDate = (DateTime)model.U_DeactivatedDate;
            // YesNoType flags follow the same pattern: each nullable model flag is converted by
            // its underlying value, and null means the UDO flag is left unchanged.
            if (model.U_OutOfService != null) udo.U_OutOfService = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OutOfService;
            if (model.U_TimeBased != null) udo.U_TimeBased = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TimeBased;
            if (model.U_MeterBased != null) udo.U_MeterBased = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_MeterBased;
            if (model.U_Extluding != null) udo.U_Extluding = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Extluding;
            // Each value and its unit are checked separately, so a model can change the count
            // without the unit. For example, U_PerformEvery = 3 with a null U_PerformEveryType
            // keeps the stored unit.
            if (model.U_PerformEvery != null) udo.U_PerformEvery = (int)model.U_PerformEvery;
            if (model.U_PerformEveryType != null) udo.U_PerformEveryType = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)model.U_PerformEveryType;
            if (model.U_FreqWarning != null) udo.U_FreqWarning = (int)model.U_FreqWarning;
            if (model.U_FreqWarningType != null) udo.U_FreqWarningType = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)model.U_FreqWarningType;
            // The meter values are unwrapped to double independently, so any subset of them may be
            // updated in one call.
            if (model.U_StartingValue != null) udo.U_StartingValue = (double)model.U_StartingValue;
            if (model.U_MeterInterval != null) udo.U_MeterInterval = (double)model.U_MeterInterval;
            if (model.U_MeterWarning != null) udo.U_MeterWarning = (double)model.U_MeterWarning;
            if (model.U_MeterUnit != null) udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_PMScope != null) udo.U_PMScope = model.U_PMScope;
            if (model.U_MIClassCode != null) udo.U_MIClassCode = model.U_MIClassCode;
            if (model.U_MICategoryCode != null) udo.U_MICategoryCode = model.U_MICategoryCode;
            if (model.U_MICode != null) udo.U_MICode = model.U_MICode;
            if (model.U_MIName != null) udo.U_MIName = model.U_MIName;
            if (model.U_MeterType != null) udo.U_MeterType = model.U_MeterType;
            if (model.U_MOTemplate != null) udo.U_MOTemplate = model.U_MOTemplate;
            if (model.U_MOClassCode != null) udo.U_MOClassCode = model.U_MOClassCode;
            if (model.U_MOCategoryCode != null) udo.U_MOCategoryCode = model.U_MOCategoryCode;
            if (model.U_MaterialListCode != null) udo.U_MaterialListCode = model.U_MaterialListCode;
            if (model.U_MaterialListName != null) udo.U_MaterialListName = model.U_MaterialListName;
            if (model.U_MaterialListClass != null) udo.U_MaterialListClass = model.U_MaterialListClass;
            if (model.U_ManualTrigger != null) udo.U_ManualTrigger = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ManualTrigger;
            if (model.U_SkipRules != null) udo.U_SkipRules = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_SkipRules;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            // Runs after every fixed header field is set and before any child collection is
            // touched; the true flag is passed through to UDFsToUdo as is.
            UDFsToUdo(udo, model, true);

            #region ServicedMIs
            // A missing list is replaced on the caller's model itself, so the caller sees an empty
            // list afterwards. With an empty list no rows are added, but the RowNumber -1 removal
            // below still runs.
            if (model.ServicedMIs == null) model.ServicedMIs = new List<ServicedMI>();
            // Reaches the master bean behind the child collection through IAdvancedUDOChildBean to
            // enumerate its Childs rows. If the collection did not implement that interface, the
            // as-cast would give null and the IMasterBean access would throw.
            var ServicedMIsMasterBean = (udo.ServicedMIs as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Collects the RowNumber of each child row whose RowNumber is -1 and passes each
            // value, highest first, to DelRowAtPos. All of this happens before any model item is
            // written to the collection.
            foreach (var i in ServicedMIsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.ServicedMIs.DelRowAtPos(i);
            // Items are written in list order. The field assignments go to the collection object
            // itself after AddRowIfNeeded, so they land on whichever row that call leaves current.
            model.ServicedMIs.ForEach(model_item =>
            {
                udo.ServicedMIs.AddRowIfNeeded();
                // Unlike the header, child fields are assigned directly without a null check.
                udo.ServicedMIs.U_FrequencyInDays = model_item.U_FrequencyInDays;
            });
            #endregion
            #region Tasks
            // Same sequence as ServicedMIs: default the list, remove RowNumber -1 rows, then add
            // and fill one row per model item, here copying item code, name and remarks.
            if (model.Tasks == null) model.Tasks = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Task>();
            var TasksMasterBean = (udo.Tasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in TasksMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.Tasks.DelRowAtPos(i);
            model.Tasks.ForEach(model_item =>
            {
                udo.Tasks.AddRowIfNeeded();
                udo.Tasks.U_DefItemCode = model_item.U_DefItemCode;
                udo.Tasks.U_DefItemName = model_item.U_DefItemName;
                udo.Tasks.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region Checklists
            // Checklists repeat the sequence with check code, check name and remarks per row.
            if (model.Checklists == null) model.Checklists = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Checklist>();
            var ChecklistsMasterBean = (udo.Checklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in ChecklistsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.Checklists.DelRowAtPos(i);
            model.Checklists.ForEach(model_item =>
            {
                udo.Checklists.AddRowIfNeeded();
                udo.Checklists.U_CheckCode = model_item.U_CheckCode;
                udo.Checklists.U_CheckName = model_item.U_CheckName;
                udo.Checklists.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region RouteTemplates
            // RouteTemplates carry only a route stage code. The RouteTasks, RouteChecklists,
            // RouteMaterials and RouteTools sections that follow also write U_RouteStageCode on
            // every row they fill.
            if (model.RouteTemplates == null) model.RouteTemplates = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTemplate>();
            var RouteTemplatesMasterBean = (udo.RouteTemplates as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in RouteTemplatesMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.RouteTemplates.DelRowAtPos(i);
            model.RouteTemplates.ForEach(model_item =>
            {
                udo.RouteTemplates.AddRowIfNeeded();
                udo.RouteTemplates.U_RouteStageCode = model_item.U_RouteStageCode;
            });
            #endregion
            #region RouteTasks
            // RouteTasks combine the Tasks fields with the route stage code, so one model item
            // yields one row holding all four values.
            if (model.RouteTasks == null) model.RouteTasks = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTask>();
            var RouteTasksMasterBean = (udo.RouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in RouteTasksMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.RouteTasks.DelRowAtPos(i);
            model.RouteTasks.ForEach(model_item =>
            {
                udo.RouteTasks.AddRowIfNeeded();
                udo.RouteTasks.U_RouteStageCode = model_item.U_RouteStageCode;
                udo.RouteTasks.U_DefItemCode = model_item.U_DefItemCode;
                udo.RouteTasks.U_DefItemName = model_item.U_DefItemName;
                udo.RouteTasks.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region RouteChecklists
            // RouteChecklists combine the Checklists fields with the route stage code, in the same
            // default, remove, then add-and-fill order.
            if (model.RouteChecklists == null) model.RouteChecklists = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteChecklist>();
            var RouteChecklistsMasterBean = (udo.RouteChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in RouteChecklistsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.RouteChecklists.DelRowAtPos(i);
            model.RouteChecklists.ForEach(model_item =>
            {
                udo.RouteChecklists.AddRowIfNeeded();
                udo.RouteChecklists.U_RouteStageCode = model_item.U_RouteStageCode;
                udo.RouteChecklists.U_CheckCode = model_item.U_CheckCode;
                udo.RouteChecklists.U_CheckName = model_item.U_CheckName;
                udo.RouteChecklists.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region RouteMaterials
            // RouteMaterials write eight fields per row, including list number, planned quantity,
            // unit of measure and warehouse.
            if (model.RouteMaterials == null) model.RouteMaterials = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteMaterial>();
            var RouteMaterialsMasterBean = (udo.RouteMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in RouteMaterialsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.RouteMaterials.DelRowAtPos(i);
            model.RouteMaterials.ForEach(model_item =>
            {
                udo.RouteMaterials.AddRowIfNeeded();
                udo.RouteMaterials.U_RouteStageCode = model_item.U_RouteStageCode;
                udo.RouteMaterials.U_ItemCode = model_item.U_ItemCode;
                udo.RouteMaterials.U_ItemName = model_item.U_ItemName;
                udo.RouteMaterials.U_ListNum = model_item.U_ListNum;
                // Quantity, unit and warehouse are copied exactly as the model item holds them; no
                // conversion or range check is done here.
                udo.RouteMaterials.U_PlannedQty = model_item.U_PlannedQty;
                udo.RouteMaterials.U_UoM = model_item.U_UoM;
                udo.RouteMaterials.U_Warehouse = model_item.U_Warehouse;
                udo.RouteMaterials.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region RouteTools
            // RouteTools differ from RouteMaterials in having no unit of measure and two warehouse
            // fields instead of one.
            if (model.RouteTools == null) model.RouteTools = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTool>();
            var RouteToolsMasterBean = (udo.RouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in RouteToolsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.RouteTools.DelRowAtPos(i);
            model.RouteTools.ForEach(model_item =>
            {
                udo.RouteTools.AddRowIfNeeded();
                udo.RouteTools.U_RouteStageCode = model_item.U_RouteStageCode;
                udo.RouteTools.U_ItemCode = model_item.U_ItemCode;
                udo.RouteTools.U_ItemName = model_item.U_ItemName;
                udo.RouteTools.U_ListNum = model_item.U_ListNum;
                udo.RouteTools.U_PlannedQty = model_item.U_PlannedQty;
                udo.RouteTools.U_Remarks = model_item.U_Remarks;
                // U_WarehouseToGet and U_WarehouseToReturn are separate fields, and both are
                // copied on every row.
                udo.RouteTools.U_WarehouseToGet = model_item.U_WarehouseToGet;
                udo.RouteTools.U_WarehouseToReturn = model_item.U_WarehouseToReturn;
            });
            #endregion
            #region Materials
            // Materials match RouteMaterials without the route stage code: item, list number,
            // quantity, unit, warehouse and remarks.
            if (model.Materials == null) model.Materials = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Material>();
            var MaterialsMasterBean = (udo.Materials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in MaterialsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.Materials.DelRowAtPos(i);
            model.Materials.ForEach(model_item =>
            {
                udo.Materials.AddRowIfNeeded();
                udo.Materials.U_ItemCode = model_item.U_ItemCode;
                udo.Materials.U_ItemName = model_item.U_ItemName;
                udo.Materials.U_ListNum = model_item.U_ListNum;
                udo.Materials.U_PlannedQty = model_item.U_PlannedQty;
                udo.Materials.U_UoM = model_item.U_UoM;
                udo.Materials.U_Warehouse = model_item.U_Warehouse;
                udo.Materials.U_Remarks = model_item.U_Remarks;
            });
            #endregion
            #region Tools
            // Tools match RouteTools without the route stage code, and this is the last collection
            // written before the UDO is returned.
            if (model.Tools == null) model.Tools = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Tool>();
            var ToolsMasterBean = (udo.Tools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in ToolsMasterBean.Where(row => row.RowNumber == -1).Select(row => row.RowNumber).OrderByDescending(rn => rn))
                udo.Tools.DelRowAtPos(i);
            model.Tools.ForEach(model_item =>
            {
                udo.Tools.AddRowIfNeeded();
                udo.Tools.U_ItemCode = model_item.U_ItemCode;
                udo.Tools.U_ItemName = model_item.U_ItemName;
                udo.Tools.U_ListNum = model_item.U_ListNum;
                udo.Tools.U_PlannedQty = model_item.U_PlannedQty;
                udo.Tools.U_Remarks = model_item.U_Remarks;
                udo.Tools.U_WarehouseToGet = model_item.U_WarehouseToGet;
                udo.Tools.U_WarehouseToReturn = model_item.U_WarehouseToReturn;
            });
            #endregion
            
            // Returns the same instance it was given, now holding the merged header, UDF and child
            // values. This method does not save it.
            return udo;
        }
    }
}

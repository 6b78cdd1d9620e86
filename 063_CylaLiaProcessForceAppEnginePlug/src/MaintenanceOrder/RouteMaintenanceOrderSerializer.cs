/*
 * Converts one route line of a maintenance order between the plugin's RouteMaintenanceOrder model
 * and the ProcessForce bean, together with the route tasks, checklists, materials and tools tied
 * to that line. These rows are not nested under the line bean; they live in collections on the
 * parent IMaintenanceOrder, so each method first reaches the parent through the line bean. Tasks,
 * materials and tools link to the line through U_MainOrderLineNo, and checklists link to a task
 * through U_RouteTaskLineNum. ToModel follows those links to build the nested model. Update,
 * FillNew and FillNewExtended write the model back, skipping null values. Update matches rows by
 * U_LineNum, while the two fill methods append rows and, unless WithDefauls is set, first clear
 * the line's existing rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// Serializer for the route child bean of a maintenance order. The first type argument is the
    /// plugin model and the second is the ProcessForce child interface it maps. The base class
    /// supplies the UDFsToModel and UDFsToUdo helpers used at every level.
    /// </summary>
    public class RouteMaintenanceOrderSerializer : ProcessForceUdoChildBeanSerializer<RouteMaintenanceOrder, IRouteMaintenanceOrder>
    {
        /// <summary>
        /// Builds a detached model from one route line bean. It copies the line's own fields, then
        /// scans the parent order's task, material and tool collections for rows linked to this
        /// line, and scans the checklist collection for rows linked to each task. Collections are
        /// always assigned, so a line with no linked rows yields empty lists rather than null.
        /// </summary>
        public override RouteMaintenanceOrder ToModel(IRouteMaintenanceOrder udoChild)
        {
            // The route collections are read from the parent, so the parent must be an
            // IMaintenanceOrder. With any other parent, `as` yields null and the first
            // udo.RouteTasks access below throws.
            IMaintenanceOrder udo = ((IAdvancedUDOChildBean)udoChild).Parent as IMaintenanceOrder;
            var model = new RouteMaintenanceOrder();
            // This line number is also the key that the task, material and tool filters further
            // down compare against U_MainOrderLineNo.
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_Code = udoChild.U_Code;
            model.U_MICode = udoChild.U_MICode;
            model.U_MIName = udoChild.U_MIName;
            model.U_ProblemCode = udoChild.U_ProblemCode;
            model.U_MIClassCode = udoChild.U_MIClassCode;
            model.U_MICategoryCode = udoChild.U_MICategoryCode;
            // Enum fields are converted by a plain cast between the API enum and the model's
            // nullable enum, which maps members by their underlying numeric value and not by name.
            // Both enum types must keep the same numbers for matching members.
            model.U_MI = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MI);
            model.U_MODoc = udoChild.U_MODoc;
            model.U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MIExclude);
            model.U_MODependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MODependent);
            model.U_JobScope = udoChild.U_JobScope;
            // The order type uses its own enum pair, an API PlantMaintenance type on one side and
            // the model's MaintenanceOrderType on the other, converted by numeric value like the
            // yes/no flags.
            model.U_MOType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udoChild.U_MOType);
            model.U_HasAdvRelation = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasAdvRelation);
            model.U_AdvRelationType = udoChild.U_AdvRelationType;
            model.U_MOPriority = udoChild.U_MOPriority;
            model.U_MOClassCode = udoChild.U_MOClassCode;
            model.U_MOCategoryCode = udoChild.U_MOCategoryCode;
            model.U_Duration = udoChild.U_Duration;
            model.U_HoursPerDay = udoChild.U_HoursPerDay;
            model.U_Remaining = udoChild.U_Remaining;
            model.U_Warranty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Warranty);
            model.U_Complete = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Complete);
            // Start and end are carried as separate date and time fields, each copied unchanged.
            // They are not combined or validated against each other here.
            model.U_StartDate = udoChild.U_StartDate;
            model.U_StartTime = udoChild.U_StartTime;
            model.U_EndDate = udoChild.U_EndDate;
            model.U_EndTime = udoChild.U_EndTime;
            model.U_Percent = udoChild.U_Percent;
            model.U_Dependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Dependent);
            model.U_Source = udoChild.U_Source;
            model.U_Dependence = udoChild.U_Dependence;
            model.U_Branch = udoChild.U_Branch;
            model.U_MO = udoChild.U_MO;
            model.U_Print = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Print);
            // The user-defined fields of the line are copied after the fixed fields. The same
            // helper is called again for every nested task, checklist, material and tool row, so
            // user-defined data travels at every level.
            UDFsToModel(udoChild, model);

            // A fresh list is assigned before filtering, so RouteTasks is empty, not null, when
            // the order has no matching task rows.
            model.RouteTasks = new List<RouteTask>();
            udo.RouteTasks
                    .Where(udoRouteTasks => udoChild.U_LineNum == udoRouteTasks.U_MainOrderLineNo && ((IAdvancedUDOChildBean)udoRouteTasks).IsRowFilled()).ToList()
                    .ForEach(udoRouteTasks =>
            {
                // The row is added to the list before its fields are set. Because the list holds a
                // reference, the values assigned afterwards still appear in the model.
                var routeTasks = new RouteTask();
                model.RouteTasks.Add(routeTasks);
                routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
                routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
                routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
                routeTasks.U_Trade = udoRouteTasks.U_Trade;
                routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
                // The task's done flag uses the same numeric yes/no cast as the line-level flags.
                routeTasks.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTasks.U_Done);
                UDFsToModel(udoRouteTasks, routeTasks);

                // Each task gets its own checklist list, which stays empty when no checklist row
                // points at it.
                routeTasks.RouteChecklists = new List<RouteChecklist>();
                // Checklists are searched across the whole order's checklist collection and
                // matched only by U_RouteTaskLineNum against this task's U_LineNum, together with
                // the filled-row check. A task numbered 4 collects every filled checklist row
                // whose task link is 4.
                udo.RouteChecklists
                        .Where(udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && ((IAdvancedUDOChildBean)udoRouteChecklists).IsRowFilled()).ToList()
                        .ForEach(udoRouteChecklists =>
                {
                    // The variable i here holds the checklist model being filled, not an index.
                    var i = new RouteChecklist();
                    routeTasks.RouteChecklists.Add(i);
                    i.U_Sequence = udoRouteChecklists.U_Sequence;
                    i.U_CheckCode = udoRouteChecklists.U_CheckCode;
                    i.U_CheckScope = udoRouteChecklists.U_CheckScope;
                    // The checkpoint type and the follow-up source below are cast by numeric value
                    // between their API and model enum types, just as the yes/no flags are.
                    i.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udoRouteChecklists.U_Type);
                    i.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_RequiredEntry);
                    i.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_Done);
                    i.U_MeterType = udoRouteChecklists.U_MeterType;
                    i.U_ReadingDocNo = udoRouteChecklists.U_ReadingDocNo;
                    i.U_Aspect = udoRouteChecklists.U_Aspect;
                    i.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                    i.U_PointType = udoRouteChecklists.U_PointType;
                    i.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                    i.U_MethodCode = udoRouteChecklists.U_MethodCode;
                    i.U_Condition = udoRouteChecklists.U_Condition;
                    i.U_Findings = udoRouteChecklists.U_Findings;
                    i.U_MICode = udoRouteChecklists.U_MICode;
                    i.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_FollowUp);
                    i.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoRouteChecklists.U_SourceFollowUp);
                    i.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                    i.U_Remarks = udoRouteChecklists.U_Remarks;
                    i.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                    // The main order status is mapped to the model's MaintenanceOrderStatus by
                    // numeric value, so both enum types must keep identical numbering.
                    i.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoRouteChecklists.U_MainOrderStatus);
                    i.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                    // The checklist's own line number is carried into the model. Update uses it
                    // later to find this row again, and FillNewExtended uses it to write the same
                    // number back.
                    i.U_LineNum = udoRouteChecklists.U_LineNum;
                    UDFsToModel(udoRouteChecklists, i);
                });
            });

            // Materials start from an empty list so the model never exposes a null collection.
            model.RouteMaterials = new List<RouteMaterial>();
            // Material rows use the same link rule as tasks: U_MainOrderLineNo must equal this
            // line's U_LineNum and the row must be filled. Checklists are not involved here.
            udo.RouteMaterials
                    .Where(udoRouteMaterials => udoChild.U_LineNum == udoRouteMaterials.U_MainOrderLineNo && ((IAdvancedUDOChildBean)udoRouteMaterials).IsRowFilled()).ToList()
                    .ForEach(udoRouteMaterials =>
            {
                var i = new RouteMaterial();
                model.RouteMaterials.Add(i);
                i.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
                i.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
                i.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
                i.U_ItemCode = udoRouteMaterials.U_ItemCode;
                i.U_ItemName = udoRouteMaterials.U_ItemName;
                i.U_RevisionCode = udoRouteMaterials.U_RevisionCode;
                i.U_MICode = udoRouteMaterials.U_MICode;
                i.U_MIName = udoRouteMaterials.U_MIName;
                i.U_SerialNo = udoRouteMaterials.U_SerialNo;
                i.U_EquipmentCard = udoRouteMaterials.U_EquipmentCard;
                // Quantity, hours and total hours are copied as stored. Nothing is recomputed from
                // quantity or hours here.
                i.U_Quantity = udoRouteMaterials.U_Quantity;
                i.U_UoM = udoRouteMaterials.U_UoM;
                i.U_WhsCode = udoRouteMaterials.U_WhsCode;
                i.U_IssueType = udoRouteMaterials.U_IssueType;
                i.U_Hours = udoRouteMaterials.U_Hours;
                i.U_TotalHours = udoRouteMaterials.U_TotalHours;
                // The safety flag is cast by numeric value into the model's yes/no enum.
                i.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteMaterials.U_Safety);
                // Keeping the material's line number lets a later Update match this row instead of
                // appending a new one.
                i.U_LineNum = udoRouteMaterials.U_LineNum;
                UDFsToModel(udoRouteMaterials, i);
            });

            // Tools likewise start from an empty list, so callers can enumerate RouteTools without
            // a null check.
            model.RouteTools = new List<RouteTool>();
            // Tool rows are selected by the same line link and filled-row test as tasks and
            // materials.
            udo.RouteTools
                    .Where(udoRouteTools => udoChild.U_LineNum == udoRouteTools.U_MainOrderLineNo && ((IAdvancedUDOChildBean)udoRouteTools).IsRowFilled()).ToList()
                    .ForEach(udoRouteTools =>
            {
                var i = new RouteTool();
                model.RouteTools.Add(i);
                i.U_ItemCode = udoRouteTools.U_ItemCode;
                i.U_ItemName = udoRouteTools.U_ItemName;
                i.U_RevisionCode = udoRouteTools.U_RevisionCode;
                i.U_MICode = udoRouteTools.U_MICode;
                i.U_MIName = udoRouteTools.U_MIName;
                i.U_SerialNo = udoRouteTools.U_SerialNo;
                i.U_EquipmentCard = udoRouteTools.U_EquipmentCard;
                i.U_Description = udoRouteTools.U_Description;
                i.U_Quantity = udoRouteTools.U_Quantity;
                i.U_UoM = udoRouteTools.U_UoM;
                i.U_WhsCode = udoRouteTools.U_WhsCode;
                i.U_IssueType = udoRouteTools.U_IssueType;
                i.U_Hours = udoRouteTools.U_Hours;
                i.U_TotalHours = udoRouteTools.U_TotalHours;
                // A tool row has its own U_MO and U_Duration fields, which are copied alongside
                // the material-like fields.
                i.U_MO = udoRouteTools.U_MO;
                i.U_Duration = udoRouteTools.U_Duration;
                i.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTools.U_Safety);
                // The tool's line number travels with the model so Update can find the same bean
                // row later.
                i.U_LineNum = udoRouteTools.U_LineNum;
                UDFsToModel(udoRouteTools, i);
            });

            // The model is complete only after all four collections are built. Its nested lists
            // are newly allocated, so changing them does not change the beans.
            return model;
        }

        /// <summary>
        /// Applies a model to an existing route line and reconciles its linked rows. Scalar fields
        /// are written only when the model value is non-null. Linked rows are then made to mirror
        /// the model lists: a row whose line number is absent from the list is deleted, a model row
        /// with line number 0 is appended, and any other number must match an existing bean row.
        /// The model's own U_LineNum for the line is never read, so the bean keeps its line number.
        /// </summary>
        public override IRouteMaintenanceOrder Update(IRouteMaintenanceOrder udoChild, RouteMaintenanceOrder model)
        {
            // The parent order supplies the task, checklist, material and tool collections
            // reconciled below. A parent that is not an IMaintenanceOrder leaves udo null.
            var udo = ((IAdvancedUDOChildBean)udoChild).Parent as IMaintenanceOrder;
            // A null model value means leave unchanged. Through this method a caller can set a
            // field but cannot clear it back to empty.
            if (model.U_Sequence != null)
            {
                // The explicit cast unwraps the nullable, which is safe only because the null
                // check above has just passed.
                udoChild.U_Sequence = (int)model.U_Sequence;
            }

            if (model.U_Code != null)
            {
                udoChild.U_Code = model.U_Code;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_ProblemCode != null)
            {
                udoChild.U_ProblemCode = model.U_ProblemCode;
            }

            if (model.U_MIClassCode != null)
            {
                udoChild.U_MIClassCode = model.U_MIClassCode;
            }

            if (model.U_MICategoryCode != null)
            {
                udoChild.U_MICategoryCode = model.U_MICategoryCode;
            }

            if (model.U_MI != null)
            {
                // The model enum is cast back to the API YesNoType by numeric value, mirroring the
                // conversion in ToModel.
                udoChild.U_MI = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MI.Value);
            }

            if (model.U_MODoc != null)
            {
                udoChild.U_MODoc = model.U_MODoc;
            }

            if (model.U_MIExclude != null)
            {
                udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            }

            if (model.U_MODependent != null)
            {
                udoChild.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value);
            }

            if (model.U_JobScope != null)
            {
                udoChild.U_JobScope = model.U_JobScope;
            }

            if (model.U_MOType != null)
            {
                // The order type is cast back to the API PlantMaintenance enum by numeric value.
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            }

            if (model.U_HasAdvRelation != null)
            {
                udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value);
            }

            if (model.U_AdvRelationType != null)
            {
                udoChild.U_AdvRelationType = model.U_AdvRelationType;
            }

            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }

            if (model.U_MOClassCode != null)
            {
                udoChild.U_MOClassCode = model.U_MOClassCode;
            }

            if (model.U_MOCategoryCode != null)
            {
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;
            }

            if (model.U_Duration != null)
            {
                // Durations and hours per day are unwrapped to TimeSpan only after their null
                // check, the same pattern used for int, double and DateTime fields.
                udoChild.U_Duration = (TimeSpan)model.U_Duration;
            }

            if (model.U_HoursPerDay != null)
            {
                udoChild.U_HoursPerDay = (TimeSpan)model.U_HoursPerDay;
            }

            if (model.U_Remaining != null)
            {
                udoChild.U_Remaining = model.U_Remaining;
            }

            if (model.U_Warranty != null)
            {
                udoChild.U_Warranty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Warranty.Value);
            }

            if (model.U_Complete != null)
            {
                udoChild.U_Complete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Complete.Value);
            }

            if (model.U_StartDate != null)
            {
                // Start and end date and time are four independent writes. Sending only a new end
                // date leaves the stored start untouched.
                udoChild.U_StartDate = (DateTime)model.U_StartDate;
            }

            if (model.U_StartTime != null)
            {
                udoChild.U_StartTime = (DateTime)model.U_StartTime;
            }

            if (model.U_EndDate != null)
            {
                udoChild.U_EndDate = (DateTime)model.U_EndDate;
            }

            if (model.U_EndTime != null)
            {
                udoChild.U_EndTime = (DateTime)model.U_EndTime;
            }

            if (model.U_Percent != null)
            {
                // The percentage is stored as a double with no range check. A value such as 150 is
                // written as given.
                udoChild.U_Percent = (double)model.U_Percent;
            }

            if (model.U_Dependent != null)
            {
                udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            }

            if (model.U_Source != null)
            {
                udoChild.U_Source = model.U_Source;
            }

            if (model.U_Dependence != null)
            {
                udoChild.U_Dependence = model.U_Dependence;
            }

            if (model.U_Branch != null)
            {
                udoChild.U_Branch = model.U_Branch;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }

            if (model.U_Print != null)
            {
                udoChild.U_Print = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Print.Value);
            }

            // The line's user-defined fields are written after all fixed fields. The third
            // argument is true here and in every other UDFsToUdo call in this class.
            UDFsToUdo(udoChild, model, true);

            #region RouteTasks

            // A null task list is replaced by an empty one, which makes the deletion step below
            // remove every task of this line. Sending null does not mean leave the tasks alone.
            // The replacement also changes the caller's model object.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new List<RouteTask>();
            }

            // Childs covers every task row of the whole order, not just this line's. The deletion
            // filter and the lookup by line number below both work on this captured sequence.
            var routeTasksMasterBean = ((IAdvancedUDOChildBean)udo.RouteTasks).IMasterBean.Childs;
            // A task row is deleted when it is linked to this line and either its line number is
            // absent from the model list or IsRowFilled reports it as unfilled. ToList fixes the
            // positions before any deletion. Deleting from the highest position down means each
            // removal only shifts rows that have already been handled. For example, positions 1
            // and 4 are removed as 4 then 1, so position 1 still points at the intended row.
            routeTasksMasterBean
                    .Where(childBean => ((IRouteTask)childBean).U_MainOrderLineNo == udoChild.U_LineNum && (!model.RouteTasks.Any(routeTasks => ((IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()))
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                    .ForEach(i => udo.RouteTasks.DelRowAtPos(i));
            // Model tasks are applied in list order. New rows are therefore appended in the order
            // they appear in the model.
            model.RouteTasks.ForEach(routeTasks =>
            {
                // The bean row to write into is resolved first, either a fresh row at the end of
                // the collection or an existing row found by line number.
                IRouteTask routeTasksItem = null;
                // A line number of 0 marks a task that does not exist yet and must be appended.
                if (routeTasks.U_LineNum == 0)
                {
                    // The cursor moves to the last row, so that an empty trailing row can be
                    // reused instead of always adding one.
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    // Only when IsRowFilled reports the last row as filled is a new row added and
                    // the cursor moved onto it. An empty last row is reused as it is.
                    if (((IAdvancedUDOChildBean)udo.RouteTasks).IsRowFilled())
                    {
                        udo.RouteTasks.Add();
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    }
                    // The collection bean itself acts as the row handle. Its field setters write
                    // to whichever row the cursor is on, so the cursor must not move before the
                    // fields below are set.
                    routeTasksItem = udo.RouteTasks;
                }
                else
                {
                    // An existing task is found by U_LineNum anywhere in the order's task rows.
                    // Its current main-line link is not checked, and the assignment further down
                    // re-links it to this line.
                    routeTasksItem =
                                routeTasksMasterBean.FirstOrDefault(childBean => ((IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) as IRouteTask;
                }
                // A non-zero line number with no matching row stops the method with
                // NotFoundException, naming the field and the number. Rows handled before it have
                // already been written to the beans.
                if (routeTasksItem == null)
                {
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IRouteTask.U_LineNum", $"{routeTasks.U_LineNum}");
                }

                // The link to this route line is set for both new and matched rows. This is what
                // ToModel and the next reconciliation use to find the task.
                routeTasksItem.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTasks.U_Sequence != null)
                {
                    routeTasksItem.U_Sequence = (int)routeTasks.U_Sequence;
                }

                if (routeTasks.U_TaskCode != null)
                {
                    routeTasksItem.U_TaskCode = routeTasks.U_TaskCode;
                }

                if (routeTasks.U_TaskName != null)
                {
                    routeTasksItem.U_TaskName = routeTasks.U_TaskName;
                }

                if (routeTasks.U_Trade != null)
                {
                    routeTasksItem.U_Trade = routeTasks.U_Trade;
                }

                if (routeTasks.U_EstimatedDuration != null)
                {
                    // The estimated duration is unwrapped to TimeSpan after its null check, and
                    // people required to int, just as on the line.
                    routeTasksItem.U_EstimatedDuration = (TimeSpan)routeTasks.U_EstimatedDuration;
                }

                if (routeTasks.U_PeopleRequired != null)
                {
                    routeTasksItem.U_PeopleRequired = (int)routeTasks.U_PeopleRequired;
                }

                if (routeTasks.U_Done != null)
                {
                    routeTasksItem.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTasks.U_Done.Value);
                }

                // The task's user-defined fields are written through the same row handle, whether
                // it is the cursor row or a matched child bean.
                UDFsToUdo(routeTasksItem, routeTasks, true);

                #region RouteChecklists

                // A null checklist list is turned into an empty list, so all checklists linked to
                // this task are deleted below.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                }

                // Checklist rows for the whole order are captured once per task. Both the deletion
                // filter and the lookup search this sequence.
                var routeChecklistsMasterBean = ((IAdvancedUDOChildBean)udo.RouteChecklists).IMasterBean.Childs;
                // A checklist row is deleted when its U_RouteTaskLineNum equals this task's
                // U_LineNum and its line number is either missing from the model's checklists or
                // the row is unfilled. Positions are collected first and removed highest first so
                // that earlier deletions do not move the remaining targets.
                routeChecklistsMasterBean
                        .Where(childBean => ((IRouteChecklist)childBean).U_RouteTaskLineNum == routeTasksItem.U_LineNum && (!routeTasks.RouteChecklists.Any(routeChecklists => ((IUDOChildBean)childBean).U_LineNum == routeChecklists.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()))
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => udo.RouteChecklists.DelRowAtPos(i));
                // Checklists follow the same append-or-match rule as tasks, within the current
                // task.
                routeTasks.RouteChecklists.ForEach(routeChecklists =>
                {
                    IRouteChecklist routeChecklistsItem = null;
                    // Zero again means a new checklist row, either a reused empty last row or a
                    // newly added one.
                    if (routeChecklists.U_LineNum == 0)
                    {
                        // The checklist cursor is moved to the last row before the filled test,
                        // exactly as for tasks.
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        if (((IAdvancedUDOChildBean)udo.RouteChecklists).IsRowFilled())
                        {
                            udo.RouteChecklists.Add();
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        }
                        // The checklist collection bean acts as the row handle for the cursor row.
                        routeChecklistsItem = udo.RouteChecklists;
                    }
                    else
                    {
                        // An existing checklist is matched by its own U_LineNum across the order,
                        // with no check that it currently belongs to this task.
                        routeChecklistsItem =
                                    routeChecklistsMasterBean.FirstOrDefault(childBean => ((IUDOChildBean)childBean).U_LineNum == routeChecklists.U_LineNum) as IRouteChecklist;
                    }
                    // An unknown checklist line number aborts the update with NotFoundException.
                    // Tasks and checklists processed before it keep their new values in the beans.
                    if (routeChecklistsItem == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist.U_LineNum", $"{routeChecklists.U_LineNum}");
                    }

                    // Linking by routeTasksItem.U_LineNum ties the checklist to the task row just
                    // written. This is the link ToModel follows.
                    routeChecklistsItem.U_RouteTaskLineNum = routeTasksItem.U_LineNum;
                    if (routeChecklists.U_Sequence != null)
                    {
                        routeChecklistsItem.U_Sequence = (int)routeChecklists.U_Sequence;
                    }

                    if (routeChecklists.U_CheckCode != null)
                    {
                        routeChecklistsItem.U_CheckCode = routeChecklists.U_CheckCode;
                    }

                    if (routeChecklists.U_CheckScope != null)
                    {
                        routeChecklistsItem.U_CheckScope = routeChecklists.U_CheckScope;
                    }

                    if (routeChecklists.U_Type != null)
                    {
                        // The checkpoint type is cast back to the API PlantMaintenance enum by
                        // numeric value.
                        routeChecklistsItem.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                    }

                    if (routeChecklists.U_RequiredEntry != null)
                    {
                        routeChecklistsItem.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }

                    if (routeChecklists.U_Done != null)
                    {
                        routeChecklistsItem.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                    }

                    if (routeChecklists.U_MeterType != null)
                    {
                        routeChecklistsItem.U_MeterType = routeChecklists.U_MeterType;
                    }

                    if (routeChecklists.U_ReadingDocNo != null)
                    {
                        routeChecklistsItem.U_ReadingDocNo = routeChecklists.U_ReadingDocNo;
                    }

                    if (routeChecklists.U_Aspect != null)
                    {
                        routeChecklistsItem.U_Aspect = routeChecklists.U_Aspect;
                    }

                    if (routeChecklists.U_AspectDescription != null)
                    {
                        routeChecklistsItem.U_AspectDescription = routeChecklists.U_AspectDescription;
                    }

                    if (routeChecklists.U_PointType != null)
                    {
                        routeChecklistsItem.U_PointType = routeChecklists.U_PointType;
                    }

                    if (routeChecklists.U_PointTypeDescription != null)
                    {
                        routeChecklistsItem.U_PointTypeDescription = routeChecklists.U_PointTypeDescription;
                    }

                    if (routeChecklists.U_MethodCode != null)
                    {
                        routeChecklistsItem.U_MethodCode = routeChecklists.U_MethodCode;
                    }

                    if (routeChecklists.U_Condition != null)
                    {
                        routeChecklistsItem.U_Condition = routeChecklists.U_Condition;
                    }

                    if (routeChecklists.U_Findings != null)
                    {
                        routeChecklistsItem.U_Findings = routeChecklists.U_Findings;
                    }

                    if (routeChecklists.U_MICode != null)
                    {
                        routeChecklistsItem.U_MICode = routeChecklists.U_MICode;
                    }

                    if (routeChecklists.U_FollowUp != null)
                    {
                        routeChecklistsItem.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }

                    if (routeChecklists.U_SourceFollowUp != null)
                    {
                        // The follow-up source goes back through a numeric cast into the API
                        // FollowUpSource enum.
                        routeChecklistsItem.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }

                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        routeChecklistsItem.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }

                    if (routeChecklists.U_Remarks != null)
                    {
                        routeChecklistsItem.U_Remarks = routeChecklists.U_Remarks;
                    }

                    if (routeChecklists.U_TemplateMO != null)
                    {
                        routeChecklistsItem.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }

                    if (routeChecklists.U_MainOrderStatus != null)
                    {
                        // The main order status is cast to the API MaintenanceOrderStatus by
                        // numeric value. Any mismatch in numbering between the two enums would
                        // store a different status.
                        routeChecklistsItem.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }

                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        routeChecklistsItem.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }

                    // The checklist's user-defined fields are written after its fixed fields.
                    UDFsToUdo(routeChecklistsItem, routeChecklists, true);
                });

                #endregion RouteChecklists

            });

            #endregion RouteTasks

            #region RouteMaterials

            // As with tasks, a null material list becomes empty, which removes every material
            // linked to this line.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new List<RouteMaterial>();
            }

            // Material rows for the whole order are captured for the deletion filter and the
            // lookup below.
            var routeMaterialsMasterBean = ((IAdvancedUDOChildBean)udo.RouteMaterials).IMasterBean.Childs;
            // A material row is deleted when it is linked to this line and its line number is not
            // in the model or the row is unfilled. Removal runs from the highest position down
            // over a list fixed by ToList.
            routeMaterialsMasterBean
                    .Where(childBean => ((IRouteMaterial)childBean).U_MainOrderLineNo == udoChild.U_LineNum && (!model.RouteMaterials.Any(routeMaterials => ((IUDOChildBean)childBean).U_LineNum == routeMaterials.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()))
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                    .ForEach(i => udo.RouteMaterials.DelRowAtPos(i));
            // Each model material is either appended when its line number is 0 or matched by line
            // number.
            model.RouteMaterials.ForEach(routeMaterials =>
            {
                IRouteMaterial routeMaterialsItem = null;
                // A material with line number 0 goes to a reused empty last row or to a new row.
                if (routeMaterials.U_LineNum == 0)
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RouteMaterials).IsRowFilled())
                    {
                        udo.RouteMaterials.Add();
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    }
                    // The collection bean acts as the row handle for the cursor row.
                    routeMaterialsItem = udo.RouteMaterials;
                }
                else
                {
                    // An existing material is looked up by U_LineNum among all of the order's
                    // material rows.
                    routeMaterialsItem =
                                routeMaterialsMasterBean.FirstOrDefault(childBean => ((IUDOChildBean)childBean).U_LineNum == routeMaterials.U_LineNum) as IRouteMaterial;
                }
                // An unmatched non-zero material line number throws NotFoundException, after tasks
                // and earlier materials have already been written.
                if (routeMaterialsItem == null)
                {
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IRouteMaterial.U_LineNum", $"{routeMaterials.U_LineNum}");
                }

                // The material is linked, or re-linked, to this route line.
                routeMaterialsItem.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeMaterials.U_MaterialListCode != null)
                {
                    routeMaterialsItem.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }

                if (routeMaterials.U_MaterialListDesc != null)
                {
                    routeMaterialsItem.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }

                if (routeMaterials.U_MaterialListClass != null)
                {
                    routeMaterialsItem.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }

                if (routeMaterials.U_ItemCode != null)
                {
                    routeMaterialsItem.U_ItemCode = routeMaterials.U_ItemCode;
                }

                if (routeMaterials.U_ItemName != null)
                {
                    routeMaterialsItem.U_ItemName = routeMaterials.U_ItemName;
                }

                if (routeMaterials.U_RevisionCode != null)
                {
                    routeMaterialsItem.U_RevisionCode = routeMaterials.U_RevisionCode;
                }

                if (routeMaterials.U_MICode != null)
                {
                    routeMaterialsItem.U_MICode = routeMaterials.U_MICode;
                }

                if (routeMaterials.U_MIName != null)
                {
                    routeMaterialsItem.U_MIName = routeMaterials.U_MIName;
                }

                if (routeMaterials.U_SerialNo != null)
                {
                    routeMaterialsItem.U_SerialNo = routeMaterials.U_SerialNo;
                }

                if (routeMaterials.U_EquipmentCard != null)
                {
                    routeMaterialsItem.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }

                if (routeMaterials.U_Quantity != null)
                {
                    // Quantity, hours and total hours are unwrapped to double only when supplied.
                    routeMaterialsItem.U_Quantity = (double)routeMaterials.U_Quantity;
                }

                if (routeMaterials.U_UoM != null)
                {
                    routeMaterialsItem.U_UoM = routeMaterials.U_UoM;
                }

                if (routeMaterials.U_WhsCode != null)
                {
                    routeMaterialsItem.U_WhsCode = routeMaterials.U_WhsCode;
                }

                if (routeMaterials.U_IssueType != null)
                {
                    routeMaterialsItem.U_IssueType = routeMaterials.U_IssueType;
                }

                if (routeMaterials.U_Hours != null)
                {
                    routeMaterialsItem.U_Hours = (double)routeMaterials.U_Hours;
                }

                if (routeMaterials.U_TotalHours != null)
                {
                    routeMaterialsItem.U_TotalHours = (double)routeMaterials.U_TotalHours;
                }

                if (routeMaterials.U_Safety != null)
                {
                    // The safety flag is cast back to the API YesNoType by numeric value.
                    routeMaterialsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }

                // The material's user-defined fields are written through the same row handle.
                UDFsToUdo(routeMaterialsItem, routeMaterials, true);
            });

            #endregion RouteMaterials

            #region RouteTools

            // A null tool list becomes empty, so all tools of this line are deleted below.
            if (model.RouteTools == null)
            {
                model.RouteTools = new List<RouteTool>();
            }

            // Tool rows for the whole order are captured for filtering and lookup.
            var routeToolsMasterBean = ((IAdvancedUDOChildBean)udo.RouteTools).IMasterBean.Childs;
            // Tools are deleted when linked to this line and either absent from the model or
            // unfilled. Positions are gathered first and removed in descending order.
            routeToolsMasterBean
                    .Where(childBean => ((IRouteTool)childBean).U_MainOrderLineNo == udoChild.U_LineNum && (!model.RouteTools.Any(routeTools => ((IUDOChildBean)childBean).U_LineNum == routeTools.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()))
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                    .ForEach(i => udo.RouteTools.DelRowAtPos(i));
            // Tools are applied in model order after tasks and materials are done.
            model.RouteTools.ForEach(routeTools =>
            {
                IRouteTool routeToolsItem = null;
                // A tool with line number 0 is appended, reusing an empty last row if there is
                // one.
                if (routeTools.U_LineNum == 0)
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RouteTools).IsRowFilled())
                    {
                        udo.RouteTools.Add();
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    }
                    // The collection bean is the row handle for new tool rows.
                    routeToolsItem = udo.RouteTools;
                }
                else
                {
                    // Existing tools are matched by U_LineNum across the order.
                    routeToolsItem =
                                routeToolsMasterBean.FirstOrDefault(childBean => ((IUDOChildBean)childBean).U_LineNum == routeTools.U_LineNum) as IRouteTool;
                }
                // An unknown tool line number throws NotFoundException. All earlier collections
                // have already been reconciled by then.
                if (routeToolsItem == null)
                {
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IRouteTool.U_LineNum", $"{routeTools.U_LineNum}");
                }

                // The tool is linked to this route line.
                routeToolsItem.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTools.U_ItemCode != null)
                {
                    routeToolsItem.U_ItemCode = routeTools.U_ItemCode;
                }

                if (routeTools.U_ItemName != null)
                {
                    routeToolsItem.U_ItemName = routeTools.U_ItemName;
                }

                if (routeTools.U_RevisionCode != null)
                {
                    routeToolsItem.U_RevisionCode = routeTools.U_RevisionCode;
                }

                if (routeTools.U_MICode != null)
                {
                    routeToolsItem.U_MICode = routeTools.U_MICode;
                }

                if (routeTools.U_MIName != null)
                {
                    routeToolsItem.U_MIName = routeTools.U_MIName;
                }

                if (routeTools.U_SerialNo != null)
                {
                    routeToolsItem.U_SerialNo = routeTools.U_SerialNo;
                }

                if (routeTools.U_EquipmentCard != null)
                {
                    routeToolsItem.U_EquipmentCard = routeTools.U_EquipmentCard;
                }

                if (routeTools.U_Description != null)
                {
                    routeToolsItem.U_Description = routeTools.U_Description;
                }

                if (routeTools.U_Quantity != null)
                {
                    routeToolsItem.U_Quantity = (double)routeTools.U_Quantity;
                }

                if (routeTools.U_UoM != null)
                {
                    routeToolsItem.U_UoM = routeTools.U_UoM;
                }

                if (routeTools.U_WhsCode != null)
                {
                    routeToolsItem.U_WhsCode = routeTools.U_WhsCode;
                }

                if (routeTools.U_IssueType != null)
                {
                    routeToolsItem.U_IssueType = routeTools.U_IssueType;
                }

                if (routeTools.U_Hours != null)
                {
                    routeToolsItem.U_Hours = (double)routeTools.U_Hours;
                }

                if (routeTools.U_TotalHours != null)
                {
                    routeToolsItem.U_TotalHours = (double)routeTools.U_TotalHours;
                }

                if (routeTools.U_MO != null)
                {
                    routeToolsItem.U_MO = routeTools.U_MO;
                }

                if (routeTools.U_Duration != null)
                {
                    // The tool's duration is unwrapped to TimeSpan, separately from its hours and
                    // total hours.
                    routeToolsItem.U_Duration = (TimeSpan)routeTools.U_Duration;
                }

                if (routeTools.U_Safety != null)
                {
                    routeToolsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }

                // The tool's user-defined fields are written last for each tool row.
                UDFsToUdo(routeToolsItem, routeTools, true);
            });

            #endregion RouteTools

            // The same bean instance passed in is returned after it and its parent's collections
            // have been changed in place.
            return udoChild;
        }

        /// <summary>
        /// Fills a route line that is being added, from a model. Scalar fields follow the same
        /// null-means-skip rule as Update. Linked rows are never matched by line number: every
        /// model row becomes a new row. WithDefauls decides whether rows already linked to this
        /// line are first removed (false) or kept with the model rows appended after them (true).
        /// Model U_LineNum values are not read, so the bean assigns its own numbers.
        /// </summary>
        public override IRouteMaintenanceOrder FillNew(IRouteMaintenanceOrder udoChild, RouteMaintenanceOrder model)
        {
            // The parent order supplies the collections the new task, checklist, material and tool
            // rows are appended to.
            var udo = ((IAdvancedUDOChildBean)udoChild).Parent as IMaintenanceOrder;
            // Only non-null model values are written, so fields left null keep whatever the new
            // bean row already holds.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }

            if (model.U_Code != null)
            {
                udoChild.U_Code = model.U_Code;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_ProblemCode != null)
            {
                udoChild.U_ProblemCode = model.U_ProblemCode;
            }

            if (model.U_MIClassCode != null)
            {
                udoChild.U_MIClassCode = model.U_MIClassCode;
            }

            if (model.U_MICategoryCode != null)
            {
                udoChild.U_MICategoryCode = model.U_MICategoryCode;
            }

            if (model.U_MI != null)
            {
                udoChild.U_MI = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MI.Value);
            }

            if (model.U_MODoc != null)
            {
                udoChild.U_MODoc = model.U_MODoc;
            }

            if (model.U_MIExclude != null)
            {
                udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            }

            if (model.U_MODependent != null)
            {
                udoChild.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value);
            }

            if (model.U_JobScope != null)
            {
                udoChild.U_JobScope = model.U_JobScope;
            }

            if (model.U_MOType != null)
            {
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            }

            if (model.U_HasAdvRelation != null)
            {
                udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value);
            }

            if (model.U_AdvRelationType != null)
            {
                udoChild.U_AdvRelationType = model.U_AdvRelationType;
            }

            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }

            if (model.U_MOClassCode != null)
            {
                udoChild.U_MOClassCode = model.U_MOClassCode;
            }

            if (model.U_MOCategoryCode != null)
            {
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;
            }

            if (model.U_Duration != null)
            {
                udoChild.U_Duration = (TimeSpan)model.U_Duration;
            }

            if (model.U_HoursPerDay != null)
            {
                udoChild.U_HoursPerDay = (TimeSpan)model.U_HoursPerDay;
            }

            if (model.U_Remaining != null)
            {
                udoChild.U_Remaining = model.U_Remaining;
            }

            if (model.U_Warranty != null)
            {
                udoChild.U_Warranty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Warranty.Value);
            }

            if (model.U_Complete != null)
            {
                udoChild.U_Complete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Complete.Value);
            }

            if (model.U_StartDate != null)
            {
                udoChild.U_StartDate = (DateTime)model.U_StartDate;
            }

            if (model.U_StartTime != null)
            {
                udoChild.U_StartTime = (DateTime)model.U_StartTime;
            }

            if (model.U_EndDate != null)
            {
                udoChild.U_EndDate = (DateTime)model.U_EndDate;
            }

            if (model.U_EndTime != null)
            {
                udoChild.U_EndTime = (DateTime)model.U_EndTime;
            }

            if (model.U_Percent != null)
            {
                udoChild.U_Percent = (double)model.U_Percent;
            }

            if (model.U_Dependent != null)
            {
                udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            }

            if (model.U_Source != null)
            {
                udoChild.U_Source = model.U_Source;
            }

            if (model.U_Dependence != null)
            {
                udoChild.U_Dependence = model.U_Dependence;
            }

            if (model.U_Branch != null)
            {
                udoChild.U_Branch = model.U_Branch;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }

            if (model.U_Print != null)
            {
                udoChild.U_Print = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Print.Value);
            }

            // The line's user-defined fields are written after its fixed fields and before any
            // child rows.
            UDFsToUdo(udoChild, model, true);

            #region RouteTasks

            // A null task list is treated as empty, so nothing is appended. The rows already
            // linked to this line are still removed when WithDefauls is false.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new List<RouteTask>();
            }

            // Task rows of the whole order are captured for the optional clearing step.
            var routeTasksMasterBean = ((IAdvancedUDOChildBean)udo.RouteTasks).IMasterBean.Childs;
            // When WithDefauls is false, every task already linked to this line is removed before
            // the model's tasks are added. When it is true, those rows stay and the model's tasks
            // follow them.
            if (!(bool)model.WithDefauls)
            {
                // Unlike Update, the line number and filled state are not checked here: every row
                // whose U_MainOrderLineNo equals this line's U_LineNum is deleted, from the
                // highest position down.
                routeTasksMasterBean
                        .Where(childBean => ((IRouteTask)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => udo.RouteTasks.DelRowAtPos(i));
            }
            // Each model task is appended as a new row, and its U_LineNum is ignored.
            model.RouteTasks.ForEach(routeTasks =>
            {
                // The cursor moves to the last task row so that an empty trailing row is reused.
                udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                // When IsRowFilled reports the last row as filled, a new row is added and made
                // current. Otherwise the empty last row receives this task.
                if (((IAdvancedUDOChildBean)udo.RouteTasks).IsRowFilled())
                {
                    udo.RouteTasks.Add();
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                }

                // All writes from here go to the cursor row. The first one links the task to this
                // route line.
                udo.RouteTasks.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTasks.U_Sequence != null)
                {
                    udo.RouteTasks.U_Sequence = (int)routeTasks.U_Sequence;
                }

                if (routeTasks.U_TaskCode != null)
                {
                    udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                }

                if (routeTasks.U_TaskName != null)
                {
                    udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                }

                if (routeTasks.U_Trade != null)
                {
                    udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                }

                if (routeTasks.U_EstimatedDuration != null)
                {
                    udo.RouteTasks.U_EstimatedDuration = (TimeSpan)routeTasks.U_EstimatedDuration;
                }

                if (routeTasks.U_PeopleRequired != null)
                {
                    udo.RouteTasks.U_PeopleRequired = (int)routeTasks.U_PeopleRequired;
                }

                if (routeTasks.U_Done != null)
                {
                    udo.RouteTasks.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTasks.U_Done.Value);
                }

                // The task's user-defined fields are written to the cursor row before the cursor
                // is used for checklists.
                UDFsToUdo(udo.RouteTasks, routeTasks, true);

                #region RouteChecklists

                // A null checklist list is treated as empty for this task.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                }

                // Checklist rows for the whole order are captured for the optional clearing step.
                var routeChecklistsMasterBean = ((IAdvancedUDOChildBean)udo.RouteChecklists).IMasterBean.Childs;
                // The task's own WithDefauls flag controls whether checklists already linked to
                // this task row are cleared. This is independent of the line-level flag.
                if (!(bool)routeTasks.WithDefauls)
                {
                    // The key is udo.RouteTasks.U_LineNum, the line number of the task row just
                    // written at the cursor. Every checklist in the order pointing at that number
                    // is removed, highest position first.
                    routeChecklistsMasterBean
                            .Where(childBean => ((IRouteChecklist)childBean).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum)
                            .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                            .ForEach(i => udo.RouteChecklists.DelRowAtPos(i));
                }
                // Each checklist of the model task is appended as a new row, and its U_LineNum is
                // ignored.
                routeTasks.RouteChecklists.ForEach(routeChecklists =>
                {
                    // The checklist cursor is moved to the last row before deciding whether to
                    // add.
                    udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RouteChecklists).IsRowFilled())
                    {
                        udo.RouteChecklists.Add();
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    }

                    // The checklist is linked to the task row currently under the task cursor.
                    // That cursor must not move until this task's checklists are done.
                    udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                    if (routeChecklists.U_Sequence != null)
                    {
                        udo.RouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
                    }

                    if (routeChecklists.U_CheckCode != null)
                    {
                        udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                    }

                    if (routeChecklists.U_CheckScope != null)
                    {
                        udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                    }

                    if (routeChecklists.U_Type != null)
                    {
                        udo.RouteChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                    }

                    if (routeChecklists.U_RequiredEntry != null)
                    {
                        udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }

                    if (routeChecklists.U_Done != null)
                    {
                        udo.RouteChecklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                    }

                    if (routeChecklists.U_MeterType != null)
                    {
                        udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                    }

                    if (routeChecklists.U_ReadingDocNo != null)
                    {
                        udo.RouteChecklists.U_ReadingDocNo = routeChecklists.U_ReadingDocNo;
                    }

                    if (routeChecklists.U_Aspect != null)
                    {
                        udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                    }

                    if (routeChecklists.U_AspectDescription != null)
                    {
                        udo.RouteChecklists.U_AspectDescription = routeChecklists.U_AspectDescription;
                    }

                    if (routeChecklists.U_PointType != null)
                    {
                        udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                    }

                    if (routeChecklists.U_PointTypeDescription != null)
                    {
                        udo.RouteChecklists.U_PointTypeDescription = routeChecklists.U_PointTypeDescription;
                    }

                    if (routeChecklists.U_MethodCode != null)
                    {
                        udo.RouteChecklists.U_MethodCode = routeChecklists.U_MethodCode;
                    }

                    if (routeChecklists.U_Condition != null)
                    {
                        udo.RouteChecklists.U_Condition = routeChecklists.U_Condition;
                    }

                    if (routeChecklists.U_Findings != null)
                    {
                        udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                    }

                    if (routeChecklists.U_MICode != null)
                    {
                        udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                    }

                    if (routeChecklists.U_FollowUp != null)
                    {
                        udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }

                    if (routeChecklists.U_SourceFollowUp != null)
                    {
                        udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }

                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }

                    if (routeChecklists.U_Remarks != null)
                    {
                        udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                    }

                    if (routeChecklists.U_TemplateMO != null)
                    {
                        udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }

                    if (routeChecklists.U_MainOrderStatus != null)
                    {
                        udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }

                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }

                    // The checklist's user-defined fields are written to the cursor row.
                    UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                });

                #endregion RouteChecklists

            });

            #endregion RouteTasks

            #region RouteMaterials

            // A null material list is treated as empty.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new List<RouteMaterial>();
            }

            // Material rows of the whole order are captured for the optional clearing step.
            var routeMaterialsMasterBean = ((IAdvancedUDOChildBean)udo.RouteMaterials).IMasterBean.Childs;
            // With WithDefauls false, materials already linked to this line are removed. With
            // true, they are kept and the model's materials are appended after them.
            if (!(bool)model.WithDefauls)
            {
                // Every material linked to this line is deleted regardless of filled state, in
                // descending position order.
                routeMaterialsMasterBean
                        .Where(childBean => ((IRouteMaterial)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => udo.RouteMaterials.DelRowAtPos(i));
            }
            // Every model material becomes a new row, and its U_LineNum is not used.
            model.RouteMaterials.ForEach(routeMaterials =>
            {
                // The material cursor goes to the last row so that an empty one can be reused.
                udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                if (((IAdvancedUDOChildBean)udo.RouteMaterials).IsRowFilled())
                {
                    udo.RouteMaterials.Add();
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                }

                // The new material row is linked to this route line.
                udo.RouteMaterials.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeMaterials.U_MaterialListCode != null)
                {
                    udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }

                if (routeMaterials.U_MaterialListDesc != null)
                {
                    udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }

                if (routeMaterials.U_MaterialListClass != null)
                {
                    udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }

                if (routeMaterials.U_ItemCode != null)
                {
                    udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                }

                if (routeMaterials.U_ItemName != null)
                {
                    udo.RouteMaterials.U_ItemName = routeMaterials.U_ItemName;
                }

                if (routeMaterials.U_RevisionCode != null)
                {
                    udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                }

                if (routeMaterials.U_MICode != null)
                {
                    udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                }

                if (routeMaterials.U_MIName != null)
                {
                    udo.RouteMaterials.U_MIName = routeMaterials.U_MIName;
                }

                if (routeMaterials.U_SerialNo != null)
                {
                    udo.RouteMaterials.U_SerialNo = routeMaterials.U_SerialNo;
                }

                if (routeMaterials.U_EquipmentCard != null)
                {
                    udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }

                if (routeMaterials.U_Quantity != null)
                {
                    udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity;
                }

                if (routeMaterials.U_UoM != null)
                {
                    udo.RouteMaterials.U_UoM = routeMaterials.U_UoM;
                }

                if (routeMaterials.U_WhsCode != null)
                {
                    udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                }

                if (routeMaterials.U_IssueType != null)
                {
                    udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                }

                if (routeMaterials.U_Hours != null)
                {
                    udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours;
                }

                if (routeMaterials.U_TotalHours != null)
                {
                    udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours;
                }

                if (routeMaterials.U_Safety != null)
                {
                    udo.RouteMaterials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }

                // The material's user-defined fields are written to the cursor row.
                UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
            });

            #endregion RouteMaterials

            #region RouteTools

            // A null tool list is treated as empty.
            if (model.RouteTools == null)
            {
                model.RouteTools = new List<RouteTool>();
            }

            // Tool rows of the whole order are captured for the optional clearing step.
            var routeToolsMasterBean = ((IAdvancedUDOChildBean)udo.RouteTools).IMasterBean.Childs;
            // WithDefauls false clears this line's existing tools. True keeps them and appends the
            // model's tools.
            if (!(bool)model.WithDefauls)
            {
                // Tools linked to this line are deleted without any filled-row or line-number
                // test, highest position first.
                routeToolsMasterBean
                        .Where(childBean => ((IRouteTool)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => udo.RouteTools.DelRowAtPos(i));
            }
            // Each model tool is appended as a new row.
            model.RouteTools.ForEach(routeTools =>
            {
                // The tool cursor moves to the last row, which is reused if empty and otherwise
                // followed by a new row.
                udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                if (((IAdvancedUDOChildBean)udo.RouteTools).IsRowFilled())
                {
                    udo.RouteTools.Add();
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                }

                // The new tool row is linked to this route line.
                udo.RouteTools.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTools.U_ItemCode != null)
                {
                    udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                }

                if (routeTools.U_ItemName != null)
                {
                    udo.RouteTools.U_ItemName = routeTools.U_ItemName;
                }

                if (routeTools.U_RevisionCode != null)
                {
                    udo.RouteTools.U_RevisionCode = routeTools.U_RevisionCode;
                }

                if (routeTools.U_MICode != null)
                {
                    udo.RouteTools.U_MICode = routeTools.U_MICode;
                }

                if (routeTools.U_MIName != null)
                {
                    udo.RouteTools.U_MIName = routeTools.U_MIName;
                }

                if (routeTools.U_SerialNo != null)
                {
                    udo.RouteTools.U_SerialNo = routeTools.U_SerialNo;
                }

                if (routeTools.U_EquipmentCard != null)
                {
                    udo.RouteTools.U_EquipmentCard = routeTools.U_EquipmentCard;
                }

                if (routeTools.U_Description != null)
                {
                    udo.RouteTools.U_Description = routeTools.U_Description;
                }

                if (routeTools.U_Quantity != null)
                {
                    udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity;
                }

                if (routeTools.U_UoM != null)
                {
                    udo.RouteTools.U_UoM = routeTools.U_UoM;
                }

                if (routeTools.U_WhsCode != null)
                {
                    udo.RouteTools.U_WhsCode = routeTools.U_WhsCode;
                }

                if (routeTools.U_IssueType != null)
                {
                    udo.RouteTools.U_IssueType = routeTools.U_IssueType;
                }

                if (routeTools.U_Hours != null)
                {
                    udo.RouteTools.U_Hours = (double)routeTools.U_Hours;
                }

                if (routeTools.U_TotalHours != null)
                {
                    udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours;
                }

                if (routeTools.U_MO != null)
                {
                    udo.RouteTools.U_MO = routeTools.U_MO;
                }

                if (routeTools.U_Duration != null)
                {
                    udo.RouteTools.U_Duration = (TimeSpan)routeTools.U_Duration;
                }

                if (routeTools.U_Safety != null)
                {
                    udo.RouteTools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }

                // The tool's user-defined fields are written to the cursor row.
                UDFsToUdo(udo.RouteTools, routeTools, true);
            });

            #endregion RouteTools

            // The same line bean is returned, with the parent's collections extended in place.
            return udoChild;
        }

        /// <summary>
        /// Works like FillNew but also writes U_LineNum from the model onto the line and onto every
        /// appended task, checklist, material and tool row, through the string indexer. Rows
        /// created this way keep the numbers the model carries, for example numbers taken from
        /// ToModel output. Collection calls go through the IUDOChildBean interface.
        /// </summary>
        protected override IRouteMaintenanceOrder FillNewExtended(IRouteMaintenanceOrder udoChild, RouteMaintenanceOrder model)
        {
            // The parent order is needed for the child collections, as in the other methods.
            var udo = ((IAdvancedUDOChildBean)udoChild).Parent as IMaintenanceOrder;
            // The line number is written before anything else. Every later read of
            // udoChild.U_LineNum, in the clearing filters and the link assignments, then sees the
            // model's number. A model line numbered 7 links all its new tasks, materials and tools
            // to 7.
            udoChild["U_LineNum"] = model.U_LineNum;
            // Scalar fields follow the same rule as in FillNew: null values are skipped.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }

            if (model.U_Code != null)
            {
                udoChild.U_Code = model.U_Code;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_ProblemCode != null)
            {
                udoChild.U_ProblemCode = model.U_ProblemCode;
            }

            if (model.U_MIClassCode != null)
            {
                udoChild.U_MIClassCode = model.U_MIClassCode;
            }

            if (model.U_MICategoryCode != null)
            {
                udoChild.U_MICategoryCode = model.U_MICategoryCode;
            }

            if (model.U_MI != null)
            {
                udoChild.U_MI = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MI.Value);
            }

            if (model.U_MODoc != null)
            {
                udoChild.U_MODoc = model.U_MODoc;
            }

            if (model.U_MIExclude != null)
            {
                udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            }

            if (model.U_MODependent != null)
            {
                udoChild.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value);
            }

            if (model.U_JobScope != null)
            {
                udoChild.U_JobScope = model.U_JobScope;
            }

            if (model.U_MOType != null)
            {
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            }

            if (model.U_HasAdvRelation != null)
            {
                udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value);
            }

            if (model.U_AdvRelationType != null)
            {
                udoChild.U_AdvRelationType = model.U_AdvRelationType;
            }

            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }

            if (model.U_MOClassCode != null)
            {
                udoChild.U_MOClassCode = model.U_MOClassCode;
            }

            if (model.U_MOCategoryCode != null)
            {
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;
            }

            if (model.U_Duration != null)
            {
                udoChild.U_Duration = (TimeSpan)model.U_Duration;
            }

            if (model.U_HoursPerDay != null)
            {
                udoChild.U_HoursPerDay = (TimeSpan)model.U_HoursPerDay;
            }

            if (model.U_Remaining != null)
            {
                udoChild.U_Remaining = model.U_Remaining;
            }

            if (model.U_Warranty != null)
            {
                udoChild.U_Warranty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Warranty.Value);
            }

            if (model.U_Complete != null)
            {
                udoChild.U_Complete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Complete.Value);
            }

            if (model.U_StartDate != null)
            {
                udoChild.U_StartDate = (DateTime)model.U_StartDate;
            }

            if (model.U_StartTime != null)
            {
                udoChild.U_StartTime = (DateTime)model.U_StartTime;
            }

            if (model.U_EndDate != null)
            {
                udoChild.U_EndDate = (DateTime)model.U_EndDate;
            }

            if (model.U_EndTime != null)
            {
                udoChild.U_EndTime = (DateTime)model.U_EndTime;
            }

            if (model.U_Percent != null)
            {
                udoChild.U_Percent = (double)model.U_Percent;
            }

            if (model.U_Dependent != null)
            {
                udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            }

            if (model.U_Source != null)
            {
                udoChild.U_Source = model.U_Source;
            }

            if (model.U_Dependence != null)
            {
                udoChild.U_Dependence = model.U_Dependence;
            }

            if (model.U_Branch != null)
            {
                udoChild.U_Branch = model.U_Branch;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }

            if (model.U_Print != null)
            {
                udoChild.U_Print = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Print.Value);
            }

            // The line's user-defined fields are written before the child collections.
            UDFsToUdo(udoChild, model, true);

            #region RouteTasks

            // A null task list is treated as empty.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new List<RouteTask>();
            }

            // Task rows of the whole order are captured for the optional clearing step.
            var routeTasksMasterBean = ((IAdvancedUDOChildBean)udo.RouteTasks).IMasterBean.Childs;
            // The line's WithDefauls flag chooses between clearing this line's tasks first (false)
            // and keeping them (true).
            if (!(bool)model.WithDefauls)
            {
                // Tasks linked to the model's line number are deleted highest position first,
                // through the IUDOChildBean interface.
                routeTasksMasterBean
                        .Where(childBean => ((IRouteTask)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => ((IUDOChildBean)udo.RouteTasks).DelRowAtPos(i));
            }
            // Each model task is appended, and its line number is applied from the model on the
            // row.
            model.RouteTasks.ForEach(routeTasks =>
            {
                ((IUDOChildBean)udo.RouteTasks).SetCurrentLine(((IUDOChildBean)udo.RouteTasks).Count - 1);
                // The empty last row is reused. If the last row is filled, a new row is added and
                // made current.
                if (((IAdvancedUDOChildBean)udo.RouteTasks).IsRowFilled())
                {
                    ((IUDOChildBean)udo.RouteTasks).Add();
                    ((IUDOChildBean)udo.RouteTasks).SetCurrentLine(((IUDOChildBean)udo.RouteTasks).Count - 1);
                }

                ((IUDOChildBean)udo.RouteTasks)["U_LineNum"] = routeTasks.U_LineNum;
                udo.RouteTasks.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTasks.U_Sequence != null)
                {
                    udo.RouteTasks.U_Sequence = (int)routeTasks.U_Sequence;
                }

                if (routeTasks.U_TaskCode != null)
                {
                    udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                }

                if (routeTasks.U_TaskName != null)
                {
                    udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                }

                if (routeTasks.U_Trade != null)
                {
                    udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                }

                if (routeTasks.U_EstimatedDuration != null)
                {
                    udo.RouteTasks.U_EstimatedDuration = (TimeSpan)routeTasks.U_EstimatedDuration;
                }

                if (routeTasks.U_PeopleRequired != null)
                {
                    udo.RouteTasks.U_PeopleRequired = (int)routeTasks.U_PeopleRequired;
                }

                if (routeTasks.U_Done != null)
                {
                    udo.RouteTasks.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTasks.U_Done.Value);
                }

                // The task's user-defined fields are written to the cursor row.
                UDFsToUdo(udo.RouteTasks, routeTasks, true);

                #region RouteChecklists

                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                }

                // Checklist rows of the whole order are captured for the optional clearing step.
                var routeChecklistsMasterBean = ((IAdvancedUDOChildBean)udo.RouteChecklists).IMasterBean.Childs;
                // The task-level WithDefauls flag decides whether checklists already pointing at
                // this task's line number are cleared first.
                if (!(bool)routeTasks.WithDefauls)
                {
                    // The key is the task line number just written from the model. For a task
                    // numbered 5, every checklist in the order with U_RouteTaskLineNum 5 is
                    // removed, highest position first.
                    routeChecklistsMasterBean
                            .Where(childBean => ((IRouteChecklist)childBean).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum)
                            .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                            .ForEach(i => ((IUDOChildBean)udo.RouteChecklists).DelRowAtPos(i));
                }
                // Each checklist is appended with its line number written from the model.
                routeTasks.RouteChecklists.ForEach(routeChecklists =>
                {
                    ((IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                    // The checklist cursor reuses an empty last row or moves to a newly added one.
                    if (((IAdvancedUDOChildBean)udo.RouteChecklists).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.RouteChecklists).Add();
                        ((IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                    }

                    ((IUDOChildBean)udo.RouteChecklists)["U_LineNum"] = routeChecklists.U_LineNum;
                    // The checklist is linked to the task number taken from the model, so ToModel
                    // finds it under that task again.
                    udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                    if (routeChecklists.U_Sequence != null)
                    {
                        udo.RouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
                    }

                    if (routeChecklists.U_CheckCode != null)
                    {
                        udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                    }

                    if (routeChecklists.U_CheckScope != null)
                    {
                        udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                    }

                    if (routeChecklists.U_Type != null)
                    {
                        udo.RouteChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                    }

                    if (routeChecklists.U_RequiredEntry != null)
                    {
                        udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }

                    if (routeChecklists.U_Done != null)
                    {
                        udo.RouteChecklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                    }

                    if (routeChecklists.U_MeterType != null)
                    {
                        udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                    }

                    if (routeChecklists.U_ReadingDocNo != null)
                    {
                        udo.RouteChecklists.U_ReadingDocNo = routeChecklists.U_ReadingDocNo;
                    }

                    if (routeChecklists.U_Aspect != null)
                    {
                        udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                    }

                    if (routeChecklists.U_AspectDescription != null)
                    {
                        udo.RouteChecklists.U_AspectDescription = routeChecklists.U_AspectDescription;
                    }

                    if (routeChecklists.U_PointType != null)
                    {
                        udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                    }

                    if (routeChecklists.U_PointTypeDescription != null)
                    {
                        udo.RouteChecklists.U_PointTypeDescription = routeChecklists.U_PointTypeDescription;
                    }

                    if (routeChecklists.U_MethodCode != null)
                    {
                        udo.RouteChecklists.U_MethodCode = routeChecklists.U_MethodCode;
                    }

                    if (routeChecklists.U_Condition != null)
                    {
                        udo.RouteChecklists.U_Condition = routeChecklists.U_Condition;
                    }

                    if (routeChecklists.U_Findings != null)
                    {
                        udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                    }

                    if (routeChecklists.U_MICode != null)
                    {
                        udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                    }

                    if (routeChecklists.U_FollowUp != null)
                    {
                        udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }

                    if (routeChecklists.U_SourceFollowUp != null)
                    {
                        udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }

                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }

                    if (routeChecklists.U_Remarks != null)
                    {
                        udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                    }

                    if (routeChecklists.U_TemplateMO != null)
                    {
                        udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }

                    if (routeChecklists.U_MainOrderStatus != null)
                    {
                        udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }

                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }

                    // The checklist's user-defined fields are written to the cursor row.
                    UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                });

                #endregion RouteChecklists

            });

            #endregion RouteTasks

            #region RouteMaterials

            // A null material list is treated as empty.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new List<RouteMaterial>();
            }

            var routeMaterialsMasterBean = ((IAdvancedUDOChildBean)udo.RouteMaterials).IMasterBean.Childs;
            // WithDefauls false clears materials linked to the model's line number. True keeps
            // them.
            if (!(bool)model.WithDefauls)
            {
                // Matching materials are removed in descending position order.
                routeMaterialsMasterBean
                        .Where(childBean => ((IRouteMaterial)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => ((IUDOChildBean)udo.RouteMaterials).DelRowAtPos(i));
            }
            // Each material is appended and receives its line number from the model.
            model.RouteMaterials.ForEach(routeMaterials =>
            {
                ((IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((IUDOChildBean)udo.RouteMaterials).Count - 1);
                // The empty last row is reused, or a new one is added when the last row is filled.
                if (((IAdvancedUDOChildBean)udo.RouteMaterials).IsRowFilled())
                {
                    ((IUDOChildBean)udo.RouteMaterials).Add();
                    ((IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((IUDOChildBean)udo.RouteMaterials).Count - 1);
                }

                ((IUDOChildBean)udo.RouteMaterials)["U_LineNum"] = routeMaterials.U_LineNum;
                // The material is linked to the line number written from the model.
                udo.RouteMaterials.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeMaterials.U_MaterialListCode != null)
                {
                    udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }

                if (routeMaterials.U_MaterialListDesc != null)
                {
                    udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }

                if (routeMaterials.U_MaterialListClass != null)
                {
                    udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }

                if (routeMaterials.U_ItemCode != null)
                {
                    udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                }

                if (routeMaterials.U_ItemName != null)
                {
                    udo.RouteMaterials.U_ItemName = routeMaterials.U_ItemName;
                }

                if (routeMaterials.U_RevisionCode != null)
                {
                    udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                }

                if (routeMaterials.U_MICode != null)
                {
                    udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                }

                if (routeMaterials.U_MIName != null)
                {
                    udo.RouteMaterials.U_MIName = routeMaterials.U_MIName;
                }

                if (routeMaterials.U_SerialNo != null)
                {
                    udo.RouteMaterials.U_SerialNo = routeMaterials.U_SerialNo;
                }

                if (routeMaterials.U_EquipmentCard != null)
                {
                    udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }

                if (routeMaterials.U_Quantity != null)
                {
                    udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity;
                }

                if (routeMaterials.U_UoM != null)
                {
                    udo.RouteMaterials.U_UoM = routeMaterials.U_UoM;
                }

                if (routeMaterials.U_WhsCode != null)
                {
                    udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                }

                if (routeMaterials.U_IssueType != null)
                {
                    udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                }

                if (routeMaterials.U_Hours != null)
                {
                    udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours;
                }

                if (routeMaterials.U_TotalHours != null)
                {
                    udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours;
                }

                if (routeMaterials.U_Safety != null)
                {
                    udo.RouteMaterials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }

                // The material's user-defined fields are written to the cursor row.
                UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
            });

            #endregion RouteMaterials

            #region RouteTools

            // A null tool list is treated as empty.
            if (model.RouteTools == null)
            {
                model.RouteTools = new List<RouteTool>();
            }

            var routeToolsMasterBean = ((IAdvancedUDOChildBean)udo.RouteTools).IMasterBean.Childs;
            // WithDefauls false clears tools linked to this line first. True keeps them.
            if (!(bool)model.WithDefauls)
            {
                // Matching tools are removed from the highest position down.
                routeToolsMasterBean
                        .Where(childBean => ((IRouteTool)childBean).U_MainOrderLineNo == udoChild.U_LineNum)
                        .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList()
                        .ForEach(i => ((IUDOChildBean)udo.RouteTools).DelRowAtPos(i));
            }
            // Each tool is appended with its model line number applied.
            model.RouteTools.ForEach(routeTools =>
            {
                ((IUDOChildBean)udo.RouteTools).SetCurrentLine(((IUDOChildBean)udo.RouteTools).Count - 1);
                // The tool cursor reuses an empty last row or moves to a new one.
                if (((IAdvancedUDOChildBean)udo.RouteTools).IsRowFilled())
                {
                    ((IUDOChildBean)udo.RouteTools).Add();
                    ((IUDOChildBean)udo.RouteTools).SetCurrentLine(((IUDOChildBean)udo.RouteTools).Count - 1);
                }

                ((IUDOChildBean)udo.RouteTools)["U_LineNum"] = routeTools.U_LineNum;
                // The tool is linked to the model's line number for this route line.
                udo.RouteTools.U_MainOrderLineNo = udoChild.U_LineNum;
                if (routeTools.U_ItemCode != null)
                {
                    udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                }

                if (routeTools.U_ItemName != null)
                {
                    udo.RouteTools.U_ItemName = routeTools.U_ItemName;
                }

                if (routeTools.U_RevisionCode != null)
                {
                    udo.RouteTools.U_RevisionCode = routeTools.U_RevisionCode;
                }

                if (routeTools.U_MICode != null)
                {
                    udo.RouteTools.U_MICode = routeTools.U_MICode;
                }

                if (routeTools.U_MIName != null)
                {
                    udo.RouteTools.U_MIName = routeTools.U_MIName;
                }

                if (routeTools.U_SerialNo != null)
                {
                    udo.RouteTools.U_SerialNo = routeTools.U_SerialNo;
                }

                if (routeTools.U_EquipmentCard != null)
                {
                    udo.RouteTools.U_EquipmentCard = routeTools.U_EquipmentCard;
                }

                if (routeTools.U_Description != null)
                {
                    udo.RouteTools.U_Description = routeTools.U_Description;
                }

                if (routeTools.U_Quantity != null)
                {
                    udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity;
                }

                if (routeTools.U_UoM != null)
                {
                    udo.RouteTools.U_UoM = routeTools.U_UoM;
                }

                if (routeTools.U_WhsCode != null)
                {
                    udo.RouteTools.U_WhsCode = routeTools.U_WhsCode;
                }

                if (routeTools.U_IssueType != null)
                {
                    udo.RouteTools.U_IssueType = routeTools.U_IssueType;
                }

                if (routeTools.U_Hours != null)
                {
                    udo.RouteTools.U_Hours = (double)routeTools.U_Hours;
                }

                if (routeTools.U_TotalHours != null)
                {
                    udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours;
                }

                if (routeTools.U_MO != null)
                {
                    udo.RouteTools.U_MO = routeTools.U_MO;
                }

                if (routeTools.U_Duration != null)
                {
                    udo.RouteTools.U_Duration = (TimeSpan)routeTools.U_Duration;
                }

                if (routeTools.U_Safety != null)
                {
                    udo.RouteTools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }

                // The tool's user-defined fields are written to the cursor row.
                UDFsToUdo(udo.RouteTools, routeTools, true);
            });

            #endregion RouteTools

            // The same bean is returned, now carrying the model's line numbers on itself and on
            // every appended row.
            return udoChild;
        }
    }
}

using System;
using System.Collections.Generic;
using CylaLia.AppEngine.MO360.Plugin.Models;
using CylaLia.Core2.DI.Database;
using CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Tools
{
    public class CommonTools: ICommonTools
    {
        /// <summary>
        /// Builds one chart row per resource with empty span lists, which are filled later. Only
        /// the identity columns are read, so any query that gives per-resource rows can feed it.
        /// </summary>
        public ResourceGantt CreateResourceGanttModelFromRecordset(CTRecordset rs)
        {
            var rscCode = rs.Fields.Item("U_RscCode").Value;

            var rscName = rs.Fields.Item("U_RscName").Value;

            var resourceCode = rs.Fields.Item("ResourceCode").Value;

            return new ResourceGantt
            {
                U_RscCode = rscCode,
                U_RscName = rscName,
                ResourceCode = resourceCode,
                plannedTimeSpans = new List<PlannedGanttTimeSpan>(),
                bookedTimeSpans = new List<BookedGanttTimeSpan>(),
                wipTimeSpans = new List<WIPGanttTimeSpan>(),
                downTimeTimeSpans = new List<DownTimeGanttTimeSpan>()
            };
        }

        /// <summary>
        /// Copies the fields shared by every span type, then fills the fields of the subtype chosen
        /// by timeSpanType. T and timeSpanType must agree: each case casts with "as", so a
        /// mismatched T gives null and the first assignment in that case throws
        /// NullReferenceException.
        /// </summary>
        public T CreateGanttTimeSpanModelFromRecordset<T>(CTRecordset rs, TimeSpanTypeEnum timeSpanType, GanttTitleFieldNameEnum TitleFieldName) where T : GanttTimeSpan, new()
        {
            T ts = new T();
            (ts as GanttTimeSpan).MORDocEntry = rs.Fields.Item("MORDocEntry").Value;
            (ts as GanttTimeSpan).MORDocNum = rs.Fields.Item("MORDocNum").Value;
            (ts as GanttTimeSpan).MOR16LineNum = rs.Fields.Item("MOR16LineNum").Value;
            (ts as GanttTimeSpan).MORRemarks = rs.Fields.Item("MORRemarks").Value;
            (ts as GanttTimeSpan).MORItemCode = rs.Fields.Item("MORItemCode").Value;
            (ts as GanttTimeSpan).MORRequiredDate = rs.Fields.Item("MORRequiredDate").Value;
            (ts as GanttTimeSpan).MORPriority = rs.Fields.Item("MORPriority").Value;
            (ts as GanttTimeSpan).TSType = timeSpanType;
            (ts as GanttTimeSpan).DocEntry = rs.Fields.Item("DocEntry").Value;
            (ts as GanttTimeSpan).U_LineNum = rs.Fields.Item("U_LineNum").Value;
            (ts as GanttTimeSpan).DocNum = rs.Fields.Item("DocNum").Value.ToString();
            (ts as GanttTimeSpan).U_RtgCode = rs.Fields.Item("U_RtgCode").Value;
            (ts as GanttTimeSpan).OperationCode = rs.Fields.Item("OperationCode").Value;
            (ts as GanttTimeSpan).U_OprCode = rs.Fields.Item("U_OprCode").Value;
            (ts as GanttTimeSpan).U_OprName = rs.Fields.Item("U_OprName").Value;
            (ts as GanttTimeSpan).U_OprSequence = rs.Fields.Item("U_OprSequence").Value;
            (ts as GanttTimeSpan).OprLineNum = rs.Fields.Item("OprLineNum").Value;
            (ts as GanttTimeSpan).U_OprStatus = rs.Fields.Item("U_OprStatus").Value;
            (ts as GanttTimeSpan).U_RscCode = rs.Fields.Item("U_RscCode").Value;
            (ts as GanttTimeSpan).ResourceCode = rs.Fields.Item("ResourceCode").Value;
            (ts as GanttTimeSpan).U_RscName = rs.Fields.Item("U_RscName").Value;
            (ts as GanttTimeSpan).TitleFieldName = TitleFieldName;

            // A type with no case here, such as MaintenanceOrder, gets only the shared fields and
            // no start or end times.
            switch (timeSpanType)
            {
                // Every planned row must supply all eight phase columns plus the four quantity
                // columns and U_Active; a missing column fails the whole span.
                case TimeSpanTypeEnum.Planned:
                    var planned = ts as PlannedGanttTimeSpan;

                    planned.queueStart = rs.Fields.Item("queueStart").Value;
                    planned.queueEnd = rs.Fields.Item("queueEnd").Value;

                    planned.setupStart = rs.Fields.Item("setupStart").Value;
                    planned.setupEnd = rs.Fields.Item("setupEnd").Value;
                    planned.runStart = rs.Fields.Item("runStart").Value;
                    planned.runEnd = rs.Fields.Item("runEnd").Value;
                    planned.stockStart = rs.Fields.Item("stockStart").Value;
                    planned.stockEnd = rs.Fields.Item("stockEnd").Value;

                    (ts as GanttTimeSpan).MORPlannedQuantity = Convert.ToDecimal(rs.Fields.Item("PlannedQuantity").Value);
                    (ts as GanttTimeSpan).MORActualQuantity = Convert.ToDecimal(rs.Fields.Item("ActualQuantity").Value);
                    planned.ResourceQuantity = Convert.ToDecimal(rs.Fields.Item("ResourceQuantity").Value);
                    planned.ResourceActualQuantity = Convert.ToDecimal(rs.Fields.Item("ResourceActualQuantity").Value);

                    // Compared with == as a string: only the exact value "Y" marks the span
                    // active; "y", "N", an empty string or any other value leaves IsActive false.
                    var u_Active = rs.Fields.Item("U_Active").Value;
                    planned.IsActive = u_Active == "Y";

                    break;
                case TimeSpanTypeEnum.BookedTime:
                    // Booked spans are cast to ResourceGanttTimeSpan rather than a booked subtype,
                    // so this case only needs T to derive from ResourceGanttTimeSpan.
                    var booked = ts as ResourceGanttTimeSpan;

                    booked.queueStart = rs.Fields.Item("queueStart").Value;
                    booked.queueEnd = rs.Fields.Item("queueEnd").Value;

                    booked.setupStart = rs.Fields.Item("setupStart").Value;
                    booked.setupEnd = rs.Fields.Item("setupEnd").Value;
                    booked.runStart = rs.Fields.Item("runStart").Value;
                    booked.runEnd = rs.Fields.Item("runEnd").Value;
                    booked.stockStart = rs.Fields.Item("stockStart").Value;
                    booked.stockEnd = rs.Fields.Item("stockEnd").Value;
                    break;

                // Besides the phase times, WIP rows name the employee and the time booking the
                // work comes from.
                case TimeSpanTypeEnum.WIPFromPDC:
                    var wip = ts as WIPGanttTimeSpan;
                    wip.queueStart = rs.Fields.Item("queueStart").Value;
                    wip.queueEnd = rs.Fields.Item("queueEnd").Value;

                    wip.setupStart = rs.Fields.Item("setupStart").Value;
                    wip.setupEnd = rs.Fields.Item("setupEnd").Value;
                    wip.runStart = rs.Fields.Item("runStart").Value;
                    wip.runEnd = rs.Fields.Item("runEnd").Value;
                    wip.stockStart = rs.Fields.Item("stockStart").Value;
                    wip.stockEnd = rs.Fields.Item("stockEnd").Value;

                    wip.empID = rs.Fields.Item("empID").Value;
                    wip.firstName = rs.Fields.Item("firstName").Value;
                    wip.middleName = rs.Fields.Item("middleName").Value;
                    wip.lastName = rs.Fields.Item("lastName").Value;
                    wip.WIPType = rs.Fields.Item("WIPType").Value;
                    wip.TimeBookingDocEntry = rs.Fields.Item("TimeBookingDocEntry").Value;
                    break;
                // Downtime rows carry only status and start/end; queue, setup, run and stock times
                // are not read for this type.
                case TimeSpanTypeEnum.DownTime:
                    var downTime = ts as DownTimeGanttTimeSpan;

                    downTime.DownTimeStatus = rs.Fields.Item("DownTimeStatus").Value;
                    downTime.downTimeStart = rs.Fields.Item("downTimeStart").Value;
                    downTime.downTimeEnd = rs.Fields.Item("downTimeEnd").Value;
                    break;
            }
            return ts;
        }

        public MaintenanceOrderTimeSpan CreateMaintenanceOrderTimeSpanFromRecordset(CTRecordset rs)
        {
            // The type is set here because the generic builder has no maintenance case; these rows
            // come from a query with different columns, so that builder cannot read them.
            var maintenanceOrder = new MaintenanceOrderTimeSpan { TSType = TimeSpanTypeEnum.MaintenanceOrder };

            maintenanceOrder.ScheduledStartDatetime = rs.Fields.Item("ScheduledStartDatetime").Value;
            maintenanceOrder.ScheduledEndDatetime = rs.Fields.Item("ScheduledEndDatetime").Value;
            maintenanceOrder.MIExclude = rs.Fields.Item("MIExclude").Value;
            maintenanceOrder.DocEntry = rs.Fields.Item("DocEntry").Value;
            maintenanceOrder.MOStatus = rs.Fields.Item("MOStatus").Value;
            // The item, class, category and priority columns have a "U_" prefix in the query but
            // not on the model properties.
            maintenanceOrder.MICode = rs.Fields.Item("U_MICode").Value;

            maintenanceOrder.MIName = rs.Fields.Item("U_MIName").Value;
            maintenanceOrder.ProblemCode = rs.Fields.Item("U_ProblemCode").Value;
            maintenanceOrder.MIClassCode = rs.Fields.Item("U_MIClassCode").Value;
            maintenanceOrder.MICategoryCode = rs.Fields.Item("U_MICategoryCode").Value;
            maintenanceOrder.TemplateMO = rs.Fields.Item("U_TemplateMO").Value;
            maintenanceOrder.MOPriority = rs.Fields.Item("U_MOPriority").Value;
            maintenanceOrder.MOClassCode = rs.Fields.Item("U_MOClassCode").Value;
            maintenanceOrder.MOCategoryCode = rs.Fields.Item("U_MOCategoryCode").Value;
            return maintenanceOrder;
        }

    }
}

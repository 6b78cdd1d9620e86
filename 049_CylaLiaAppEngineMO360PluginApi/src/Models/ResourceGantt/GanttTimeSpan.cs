using System;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;

namespace CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt
{
    /// <summary>
    /// A Gantt bar: the manufacturing order, its routing operation and resource line that it belongs to.
    /// </summary>
    public class GanttTimeSpan
    {
        public int MORDocEntry { get; set; }
        public int MORDocNum { get; set; }
        public int MOR16LineNum { get; set; }
        public string MORRemarks { get; set; }
        public string MORItemCode { get; set; }
        public DateTime MORRequiredDate { get; set; }
        public string MORPriority { get; set; }
        public decimal MORPlannedQuantity { get; set; }
        public decimal MORActualQuantity { get; set; }
        public TimeSpanTypeEnum TSType { get; set; }
        public GanttTitleFieldNameEnum TitleFieldName { get; set; }
        public int DocEntry { get; set; }
        public int U_LineNum { get; set; }
        public string DocNum { get; set; }
        public string U_RtgCode { get; set; }
        public string OperationCode { get; set; }
        public string U_OprCode { get; set; }
        public string U_OprName { get; set; }
        public int U_OprSequence { get; set; }
        public int OprLineNum { get; set; }
        public string U_OprStatus { get; set; }
        public string U_RscCode { get; set; }
        public string ResourceCode { get; set; }
        public string U_RscName { get; set; }
        public string U_ResourceImage { get; set; }
    }

    /// <summary>A bar with the queue, setup, run and stock phases of a resource line.</summary>
    public class ResourceGanttTimeSpan : GanttTimeSpan
    {
        public DateTime queueStart { get; set; }
        public DateTime queueEnd { get; set; }
        public DateTime setupStart { get; set; }
        public DateTime setupEnd { get; set; }
        public DateTime runStart { get; set; }
        public DateTime runEnd { get; set; }
        public DateTime stockStart { get; set; }
        public DateTime stockEnd { get; set; }
    }

    /// <summary>The planned times of a resource line, with its planned and actual quantities.</summary>
    public class PlannedGanttTimeSpan : ResourceGanttTimeSpan
    {
        public decimal ResourceQuantity { get; set; }
        public decimal ResourceActualQuantity { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>The times booked on a resource line.</summary>
    public class BookedGanttTimeSpan : ResourceGanttTimeSpan
    {
    }

    /// <summary>Work in progress from the PDC: the employee and the time booking it comes from.</summary>
    public class WIPGanttTimeSpan : ResourceGanttTimeSpan
    {
        public int empID { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string WIPType { get; set; }
        public int TimeBookingDocEntry { get; set; }
    }

    /// <summary>A downtime of the resource.</summary>
    public class DownTimeGanttTimeSpan : GanttTimeSpan
    {
        public string DownTimeStatus { get; set; }
        public DateTime downTimeStart { get; set; }
        public DateTime downTimeEnd { get; set; }
    }

    /// <summary>A maintenance order scheduled on the resource.</summary>
    public class MaintenanceOrderTimeSpan : GanttTimeSpan
    {
        public DateTime ScheduledStartDatetime { get; set; }
        public DateTime ScheduledEndDatetime { get; set; }
        public string MIExclude { get; set; }
        public string MOStatus { get; set; }
        public string MICode { get; set; }
        public string MIName { get; set; }
        public string ProblemCode { get; set; }
        public string MIClassCode { get; set; }
        public string MICategoryCode { get; set; }
        public string TemplateMO { get; set; }
        public string MOPriority { get; set; }
        public string MOClassCode { get; set; }
        public string MOCategoryCode { get; set; }
    }
}

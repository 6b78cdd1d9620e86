using System.Collections.Generic;

namespace CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt
{
    /// <summary>One row of the resource Gantt: a resource and its bars of each kind.</summary>
    public class ResourceGantt
    {
        public string U_RscCode { get; set; }
        public string U_RscName { get; set; }
        public string ResourceCode { get; set; }
        public string U_ResourceImage { get; set; }
        public List<PlannedGanttTimeSpan> plannedTimeSpans { get; set; }
        public List<BookedGanttTimeSpan> bookedTimeSpans { get; set; }
        public List<WIPGanttTimeSpan> wipTimeSpans { get; set; }
        public List<DownTimeGanttTimeSpan> downTimeTimeSpans { get; set; }
        public List<MaintenanceOrderTimeSpan> maintenanceOrderTimeSpans { get; set; }
    }

    /// <summary>One name/value pair of the planning information of a manufacturing order's resource line.</summary>
    public class ResourceGanttExtendedInformation
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}

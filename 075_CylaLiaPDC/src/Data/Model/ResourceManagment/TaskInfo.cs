using System;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    /// <summary>
    /// A task running on a resource in the resource management board: its manufacturing order, operation, item,
    /// employee, status and run time (filled by ResourceEntity.InitDetails from the board's detail rows).
    /// </summary>
    public class TaskInfo
    {
        public string Code { get; set; }

        public string DocNum { get; set; }

        public int DocEntry { get; set; }

        public string RscCode { get; set; }

        public int RscLine { get; set; }

        public int EmplId { get; set; }

        public string EmplName { get; set; }

        /// <summary>The resource's status, or "D" while the resource is down.</summary>
        public string Status { get; set; }

        public string OperationDescription { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public double PlannedQty { get; set; }

        public double ActualQty { get; set; }

        /// <summary>The run time booked so far.</summary>
        public TimeSpan RunActual { get; set; }

        /// <summary>The planned run time, in minutes.</summary>
        public double WholeTask { get; set; }

        /// <summary>The minutes since the run started (at most WholeTask).</summary>
        public double ScheduledValue { get; set; }

        /// <summary>The minutes of run booked.</summary>
        public double CurrentValue { get; set; }

        /// <summary>Booked run time less the time since the run started.</summary>
        public TimeSpan TimeDifference { get; set; }
    }
}

/*
 * Records a task code together with the start and end date-times of one time entry.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask
{
    public class TimeTempEntryLine
    {
        public string TaskCode { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}

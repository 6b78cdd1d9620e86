/*
 * Collects the progress figures for an employee task. These are a QC document entry and quantity
 * lines, setup and run quantities, booked and planned setup and run durations, and booked down
 * time. It also holds the planned run and setup date-times, the issue and receipt permissions, and
 * the issue progress.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask
{
    public class AdditionalTaskInformation
    {
        public int QCDocEntry { get; set; }
        public List<TimeRegisterLine> QuantityLines { get; set; }
        public double SetupQuantity { get; set; }
        public double RunQuantity { get; set; }
        public TimeSpan RunBooked { get; set; }
        public TimeSpan SetupBooked { get; set; }
        public double PlannedQty { get; set; }
        public TimeSpan SetupPlanned { get; set; }
        public TimeSpan RunPlanned { get; set; }
        public TimeSpan DownTimeBooked { get; set; }
        public DateTime PlannedRunTime { get; set; }
        public DateTime PlannedSetupTime { get; set; }
        public bool CanReceiptFromProduction { get; set; }
        public bool CanIssueToProduction { get; set; }
        public double IssueProgress { get; set; }
    }
}

/*
 * Collects maintenance order records in a list that callers fill one record at a time and then
 * read back as a whole. The nested record class holds one order's item, template, type, status,
 * priority, duration and preventive maintenance schedule trigger fields. The constructor creates
 * the list, so adding and reading never meet a null list. The getter returns the same list the
 * container holds, so caller changes to it show up here.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
   internal class MaintenanceOrdersData
    {
        /// <summary>
        /// Internal, so code in the same assembly can read or replace the list directly as well as
        /// through the methods; the constructor overwrites the null initializer.
        /// </summary>
        internal List<MaintenanceOrderData> maintenanceOrdersData = null;

        internal MaintenanceOrdersData()
        {
            maintenanceOrdersData = new List<MaintenanceOrderData>();
        }

        internal void AddMaintenanceOrderData(MaintenanceOrderData maintenanceOrderData)
        {
            // Nulls and duplicates are accepted as given, and insertion order is kept.
            maintenanceOrdersData.Add(maintenanceOrderData);
        }

        internal List<MaintenanceOrderData> GetMaintenanceOrdersData()
        {
            // Returns the live list, not a copy.
            return maintenanceOrdersData;
        }

        internal class MaintenanceOrderData
        {
            public string MICode { get; set; }

            public string MIName { get; set; }

            public string MIClassCode { get; set; }

            public string MICategoryCode { get; set; }

            public string MaintenanceOrderTemplate { get; set; }

            public MaintenanceOrderType MaintenanceOrderType { get; set; }

            public MaintenanceOrderStatus MaintenanceOrderStatus { get; set; }

            public string MaintenanceOrderPriority { get; set; }

            public string MOClassCode { get; set; }

            public string MOCategoryCode { get; set; }

            public TimeSpan MODuration { get; set; }

            public TimeSpan HoursPerDay { get; set; }

            public string AssignedTo { get; set; }

            public string CreatedBy { get; set; }

            public int MODocEntry { get; set; }

            public int MODocNum { get; set; }

            public string PMSchedule { get; set; }

            public PMScheduleType PmSchType { get; set; }

            public int PmSchLineId { get; set; }

            public DateTime CompanyDate { get; set; }

            public DateTime CompanyTime { get; set; }

            public DateTime PmSchTriggerDate { get; set; }

            public DateTime PmSchTriggerTime { get; set; }

            public DateTime PmSchRequiredDate { get; set; }

            public DateTime PmSchRequiredTime { get; set; }

            public double PmSchTriggerValue { get; set; }

            public double PmSchRequiredValue { get; set; }

            public string PmSchEMType { get; set; }

            public string PmSchMeterUnit { get; set; }

            public int MeterReadingDocEntry { get; set; }

            public bool PmSchTimeBased { get; set; }

            public bool PmSchMeterBased { get; set; }

            public bool PmSchExclude { get; set; }

            public PMTriggeredBy PmSchTriggeredBy { get; set; }

            /// <summary>
            /// Only these properties get explicit values; the document numbers, schedule line,
            /// dates, trigger values and flags keep their zero, false or DateTime.MinValue
            /// defaults.
            /// </summary>
            public MaintenanceOrderData()
            {
                MICode = "";
                MIName = "";
                MIClassCode = "";
                MICategoryCode = "";
                MaintenanceOrderTemplate = "";
                MaintenanceOrderType = MaintenanceOrderType.ManualRequest;
                MaintenanceOrderStatus = MaintenanceOrderStatus.WorkRequest;
                MaintenanceOrderPriority = "";
                MOClassCode = "";
                MOCategoryCode = "";
                // A zero-length duration.
                MODuration = new TimeSpan();
                // Defaults to 8 hours per day, so a zero working day is never the starting value.
                HoursPerDay = new TimeSpan(8,0,0);
                AssignedTo = "";
                // Set to "0" rather than empty, unlike the other string fields.
                CreatedBy = "0";                
            }
        }
    }
}

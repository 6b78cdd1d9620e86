/*
 * Handles two jobs for a maintenance order: measurement-item codes on checklist rows, and the
 * scheduled end of the work. Checklist and route-checklist rows that are filled, have no MI code
 * and are neither meter-reading nor inspection type either take the header's code or are reported
 * by task code. Duration and hours-per-day spans are copied into display strings. The scheduled
 * end is computed from start, duration and hours per day, then compared with the stored end so
 * that SetDefaultEndDate replaces the stored end only when the computed one is later. The
 * remaining properties are typed accessors into FieldDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        internal void FillEmptyMICodeInCheckLists()
        {
            // Meter-reading and inspection rows are excluded from the filters below, so they never
            // inherit the header code.
            List<CheckpointType> requiredMiTypes = new List<CheckpointType>
            {
                CheckpointType.MeterReading,
                CheckpointType.Inspection
            };

            var emptyMICodeInChecklists = Checklists.Where(x => ((ChildBeans) x).IsRowFilled()
                                                                && string.IsNullOrEmpty(x.U_MICode)
                                                                && !requiredMiTypes.Contains(x.U_Type));
            var emptyMICOdeInRouteChecklists = RouteChecklists.Where(x => ((ChildBeans) x).IsRowFilled()
                                                                          && string.IsNullOrEmpty(x.U_MICode)
                                                                          && !requiredMiTypes.Contains(x.U_Type));

            // The flag must be taken before the loops run: both queries are deferred, and once the
            // loops write a non-empty header code the same filters would match nothing.
            bool fillTaskWithMICode = emptyMICodeInChecklists.Count() > 0
                                      || emptyMICOdeInRouteChecklists.Count() > 0;

            foreach (var checklist in emptyMICodeInChecklists)
                checklist.U_MICode = U_MICode;

            foreach (var checklistes in emptyMICOdeInRouteChecklists)
                checklistes.U_MICode = U_MICode;

            // The status-bar warning appears only on a UIDI connection and only when at least one
            // row was filled.
            if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI && fillTaskWithMICode)
            {
                string warningMessage =
                    Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_EmptyMICodeInCheckListsAreFilledFromMICodeFromHeader",
                        U_MICode);

                ConnectionHolder.Application.StatusBar.SetSystemMessage(warningMessage,
                    SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
            }
        }

        public List<string> GetTasksWithEmptyMICodeInCheckLists()
        {
            List<CheckpointType> requiredMiTypes = new List<CheckpointType>
            {
                CheckpointType.MeterReading,
                CheckpointType.Inspection
            };

            var tasksLineNumWitchCheckPointsWithoutMICode = Checklists.Where(x => ((ChildBeans) x).IsRowFilled()
                                                                            && string.IsNullOrEmpty(x.U_MICode)
                                                                            && !requiredMiTypes.Contains(x.U_Type))
                                                                            .Select(x => x.U_TaskLineNum).Distinct();

            var taskWithEmptyMICode = Tasks
                                   .Where(x => tasksLineNumWitchCheckPointsWithoutMICode.Contains(x.U_LineNum))
                                   .Select(x => x.U_TaskCode)
                                   .ToList ();

            return taskWithEmptyMICode ?? new List<string>();
        }

        private void UpdateDurationDS()
        {
            DS_DurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_Duration);
        }

        private void UpdateHoursPerDayDS()
        {
            DS_HoursPerDayString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_HoursPerDay);
        }
        private void UpdatePMScheduleLineCode()
        {
            // Reads U_LineCode from @CT_PF_PMS1 for the row whose U_LineNum equals U_PmSchLineId.
            DS_PMScheduleLineCode = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_PMS1", "U_LineCode", "U_LineNum", U_PmSchLineId);
        }

        private bool CheckHoursPerDayValue()
        {
            // The accepted range runs from one second to 24 hours inclusive;
            // SetDefaultHoursPerDayValue replaces anything outside it, such as zero or 25 hours,
            // with 8 hours.
            var minValue = new TimeSpan(0, 0, 1);
            var maxValue = new TimeSpan(24, 0, 0);
            return minValue <= U_HoursPerDay && U_HoursPerDay <= maxValue;
        }

        private DateTime GetScheduledEndDate()
        {
            var minValue = (DateTime)SqlDateTime.MinValue;
            // The fallback result is the stored end date plus the hour and minute of the stored
            // end time; seconds are ignored.
            DateTime endDate = U_SchEndDate.AddHours(U_SchEndTime.Hour).AddMinutes(U_SchEndTime.Minute);

            // The end is recalculated only when hours per day is positive and the start date is
            // later than the SQL minimum date, so an unset start keeps the stored end.
            if (U_HoursPerDay.TotalSeconds > 0 && DateTime.Compare(minValue, U_SchStartDate) < 0)
            {
                DateTime startDate = U_SchStartDate.AddHours(U_SchStartTime.Hour).AddMinutes(U_SchStartTime.Minute);
                // Example: 8 hours per day is 28800 s and a 20-hour duration is 72000 s, so
                // taskDays is 2 and the remainder is 14400 s (4 h). A start at 08:00 then ends two
                // calendar days later at 12:00. Fractional seconds are truncated by the int casts.
                int dayWorkingTime = (int)U_HoursPerDay.TotalSeconds;
                int taskDays = (int)U_Duration.TotalSeconds / dayWorkingTime;
                TimeSpan taskTime = TimeSpan.FromSeconds((int)U_Duration.TotalSeconds % dayWorkingTime);
                endDate = startDate.AddDays(taskDays).Add(taskTime);
            }

            return endDate;
        }

        private void SetScheduledEndDateAndTime()
        {
            // The date part goes to U_SchEndDate and the full value to U_SchEndTime, whose hour
            // and minute are read back as the end time.
            DateTime dateTime = GetScheduledEndDate();
            U_SchEndDate = dateTime.Date;
            U_SchEndTime = dateTime;
        }

        private void SetDefaultHoursPerDayValue()
        {
            if (!CheckHoursPerDayValue())
                U_HoursPerDay = new TimeSpan(8, 0, 0);
        }

        internal string CheckScheduledEndDateAndTime()
        {
            // Returns an empty string when the computed end is not later than the stored end;
            // otherwise it returns the computed end as formatted text.
            DateTime scheduledEndDate = GetScheduledEndDate();
            DateTime verificationEndDate = U_SchEndDate.AddHours(U_SchEndTime.Hour).AddMinutes(U_SchEndTime.Minute);
            return (DateTime.Compare(scheduledEndDate, verificationEndDate) <= 0)
                ? String.Empty
                : scheduledEndDate.ToString("dd MMMM yyyy, HH:mm:ss");
        }

        internal void SetDefaultEndDate()
        {
            // A non-empty result means the computed end is later, so the stored end is only ever
            // moved later and never earlier.
            if (!String.IsNullOrWhiteSpace(CheckScheduledEndDateAndTime()))
                SetScheduledEndDateAndTime();
        }

        /// <summary>
        /// These header properties keep their values in FieldDictionary under a key equal to the
        /// property name.
        /// </summary>
        [DefaultValue(0)]
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        [DefaultValue(0)]
        public int DocNum
        {
            get { return FieldDictionary["DocNum"].Value; }
            set { FieldDictionary["DocNum"].Value = value; }
        }

        public int Period
        {
            get { return FieldDictionary["Period"].Value; }
            set { FieldDictionary["Period"].Value = value; }
        }

        public int Instance
        {
            get { return FieldDictionary["Instance"].Value; }
            set { FieldDictionary["Instance"].Value = value; }
        }

        public int Series
        {
            get { return FieldDictionary["Series"].Value; }
            set { FieldDictionary["Series"].Value = value; }
        }

        public string Handwrtten
        {
            get { return FieldDictionary["Handwrtten"].Value; }
            set { FieldDictionary["Handwrtten"].Value = value; }
        }

        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }
    }
}

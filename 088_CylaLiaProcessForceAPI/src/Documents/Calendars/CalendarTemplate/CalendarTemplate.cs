/*
 * Holds one calendar-template master-data record and its three child line collections: working
 * hours, working-hour exceptions and holidays. Before an add or update it checks the header
 * template code, the time range of each line, same-day overlaps and exception remarks, then copies
 * the header template code onto every child line; an add also generates Code and Name. The helpers
 * read child lines by moving each collection's current-line cursor, and most of them leave the
 * cursor on the last line. The total working time is the sum of each working-hour line's hours and
 * minutes.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
        //FIELDS
        private EventHandler CodeChangedHandler;
        private EventHandler NameChangedHandler;
        private int _docEntry;
        private EventHandler DocEntryChangedHandler;
        private EventHandler canceledChanged;
        private EventHandler objectChanged;
        private int _logInst;
        private EventHandler logInstChanged;
        private int _userSign;
        private EventHandler loadingHandler;
        private EventHandler loadedHandler;
        private EventHandler findingHandler;
        private EventHandler createTimeChanged;
        private EventHandler updateDateChanged;
        private EventHandler updateTimeChanged;
        private EventHandler dataSourceChangedHandlers;
        private EventHandler uPFVersionChangedHandlers;
        private EventHandler uPFDBVersionChangedHandlers;
        private EventHandler savedHandler;
        private EventHandler resettingHandler;
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Creation and update stamps start at the moment the object is built: the dates at today's
        /// midnight, the times at the current clock.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_TemplateCode = string.Empty;
        private string _u_TemplateName = string.Empty;

        //PROPERTIES
        public ICalendarTemplateWorkingHours WorkingHours
        {
            // Reads the current child of the collection stored under WrkHrsMtx in the constructor;
            // the as cast yields null if that child is not an ICalendarTemplateWorkingHours.
            get => Childs["WrkHrsMtx"].CurrentChild as ICalendarTemplateWorkingHours;
            set => Childs["WrkHrsMtx"].CurrentChild = value;
        }
        public ICalendarTemplateWorkingHoursExceptions WorkingHoursExceptions
        {
            get => Childs["WrkHExMtx"].CurrentChild as ICalendarTemplateWorkingHoursExceptions;
            set => Childs["WrkHExMtx"].CurrentChild = value;
        }
        public ICalendarTemplateHolidays Holidays
        {
            get => Childs["HolidsMtx"].CurrentChild as ICalendarTemplateHolidays;
            set => Childs["HolidsMtx"].CurrentChild = value;
        }

        /// <summary>
        /// Computed on every read and not stored. Days are folded into hours so the value does not
        /// wrap at 24, and minutes are padded to two digits; 1 day 2 h 5 min gives "26:05".
        /// </summary>
        public string DS_TotalWorkingHoursTime
        {
            get
            {
                TimeSpan total = GetTotalWorkingTimeAsTimeSpan();
                return String.Format("{0}:{1}", total.Days * 24 + total.Hours, total.Minutes < 10 ? String.Format("0{0}", total.Minutes) : total.Minutes.ToString());
            }
        }

        //CONSTRUCTOR
        public CalendarTemplate()
        {
            DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            // Registers the computed total-time property under the OCTL_TTime name, since it has
            // no backing field of its own.
            List_DynamicFields = new Dictionary<string, string>()
            {
                {"DS_TotalWorkingHoursTime", "OCTL_TTime"},
            };
            // These keys must match the strings the WorkingHours, WorkingHoursExceptions and
            // Holidays properties index with, or those getters find no entry.
            Childs = new Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>
            {
                { "WrkHrsMtx", new CalendarTemplateWorkingHours(true, this) },
                { "WrkHExMtx", new CalendarTemplateWorkingHoursExceptions(true, this) },
                { "HolidsMtx", new CalendarTemplateHolidays(true, this) }
            };
            // Maps the child table names to the same three collection keys used in Childs.
            ChildDictionary = new Dictionary<string, string>()
            {
                {"CT_PF_CTL1", "WrkHrsMtx"},
                {"CT_PF_CTL2", "WrkHExMtx"},
                {"CT_PF_CTL3", "HolidsMtx"}
            };
            UDOCode = "CT_PF_CalTemplate";
            TableName = "CT_PF_OCTL";
        }
        /// <summary>
        /// Runs the checks in a fixed order: template code, per-line time ranges, same-day
        /// overlaps, then exception remarks. Any failure throws UDOException, so base.BeforeAdd is
        /// never reached. Children are stamped and a code is generated only after every check
        /// passes.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (String.IsNullOrEmpty(U_TemplateCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_TemplateCodeCannotBeEmptyError"), UDOCode);
            // -1 means every checked line is valid; any other value is the 1-based number of the
            // first bad line and is passed into the message.
            int result = ValidateWorkingHoursTimeRanges();
            if (result != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_InvalidWorkingHoursTimeRange", result), UDOCode);
            result = ValidateWorkingHoursExceptionsTimeRanges();
            if (result != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_InvalidWorkingHoursExceptionsTimeRange", result), UDOCode);
            if (CheckWorkingHoursOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_WorkingHoursAreOverlappedError"), UDOCode);
            if (CheckWorkingHoursExceptionsOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_WorkingHoursExceptionsAreOverlappedError"), UDOCode);
            ValidateWorkingHoursExceptionsRemarks();
            SetChildren();
            // The generator is built for this table and called with Token. An empty result aborts
            // the add, and the same generated value becomes both Code and Name.
            var cg = new CodeGenerator(TableName);
            var code = cg.GenerateCode(Token);
            if (String.IsNullOrEmpty(code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_CalTemplate");
            Code = code;
            Name = code;
            return base.BeforeAdd();
        }
        /// <summary>
        /// Runs the same checks and child stamping as BeforeAdd but generates no code, so an update
        /// keeps the existing Code and Name.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (String.IsNullOrEmpty(U_TemplateCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_TemplateCodeCannotBeEmptyError"), UDOCode);
            int result = ValidateWorkingHoursTimeRanges();
            if (result != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_InvalidWorkingHoursTimeRange", result), UDOCode);
            result = ValidateWorkingHoursExceptionsTimeRanges();
            if (result != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_InvalidWorkingHoursExceptionsTimeRange", result), UDOCode);
            if (CheckWorkingHoursOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_WorkingHoursAreOverlappedError"), UDOCode);
            if (CheckWorkingHoursExceptionsOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_WorkingHoursExceptionsAreOverlappedError"), UDOCode);
            ValidateWorkingHoursExceptionsRemarks();
            SetChildren();
            return base.BeforeUpdate();
        }

        //UTILITIES
        private void SetChildren()
        {
            // Writes the header template code into every line of each collection, the last line
            // included. The cursor is then put back on the last line.
            for (int i = 0; i < WorkingHours.Count; ++i)
            {
                WorkingHours.SetCurrentLine(i);
                WorkingHours.U_TemplateCode = U_TemplateCode;
            }
            WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
            for (int i = 0; i < WorkingHoursExceptions.Count; ++i)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                WorkingHoursExceptions.U_TemplateCode = U_TemplateCode;
            }
            WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
            for (int i = 0; i < Holidays.Count; ++i)
            {
                Holidays.SetCurrentLine(i);
                Holidays.U_TemplateCode = U_TemplateCode;
            }
            Holidays.SetCurrentLine(Holidays.Count - 1);
        }
        /// <summary>
        /// Checks every line except the last one, because the loop runs to Count - 1. With three
        /// lines and index 1 invalid, it returns 2. On both return paths the cursor is moved back
        /// to the last line.
        /// </summary>
        private int ValidateWorkingHoursTimeRanges()
        {
            for (int i = 0; i < WorkingHours.Count - 1; ++i)
            {
                WorkingHours.SetCurrentLine(i);
                if (!CalendarTemplateTools.ValidateTimeRange(WorkingHours.U_FromTime, WorkingHours.U_ToTime))
                {
                    WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
                    return i + 1;
                }
            }
            WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
            return -1;
        }
        /// <summary>
        /// Works like the working-hours version on the exception lines: the last line is not
        /// checked, the result is a 1-based line number or -1, and the cursor ends on the last
        /// line.
        /// </summary>
        private int ValidateWorkingHoursExceptionsTimeRanges()
        {
            for (int i = 0; i < WorkingHoursExceptions.Count - 1; ++i)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                if (!CalendarTemplateTools.ValidateTimeRange(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime))
                {
                    WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
                    return i + 1;
                }
            }
            WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
            return -1;
        }
        /// <summary>
        /// Looks only at exception lines that have a real date (neither MinValue nor MaxValue) and
        /// at least one time set. If such a line has a valid time range but empty remarks, it
        /// throws with its 1-based line number. Lines whose times are both MinValue are skipped.
        /// </summary>
        private void ValidateWorkingHoursExceptionsRemarks()
        {
            for (int i = 0; i < WorkingHoursExceptions.Count; ++i)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                if (WorkingHoursExceptions.U_Date != DateTime.MinValue && WorkingHoursExceptions.U_Date != DateTime.MaxValue)
                {
                    if (WorkingHoursExceptions.U_FromTime != DateTime.MinValue || WorkingHoursExceptions.U_ToTime != DateTime.MinValue)
                    {
                        if (CalendarTemplateTools.ValidateTimeRange(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime) && String.IsNullOrEmpty(WorkingHoursExceptions.U_Remarks))
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CalendarTemplate_InvalidWorkingHoursExceptionsEmptyRemarks", i + 1), UDOCode);
                    }
                }
            }
        }
        /// <summary>
        /// Adds DS_TotalTimeHours and DS_TotalTimeMinutes only from lines with a day set. Lines of
        /// 8 h 30 and 4 h 45 give 13 h 15 min, shown as "13:15". The cursor is left wherever the
        /// loop ended.
        /// </summary>
        private TimeSpan GetTotalWorkingTimeAsTimeSpan()
        {
            TimeSpan total = new TimeSpan();
            for (int i = 0; i < WorkingHours.Count; ++i)
            {
                WorkingHours.SetCurrentLine(i);
                if (!String.IsNullOrEmpty(WorkingHours.U_Day))
                {
                    TimeSpan d = new TimeSpan(WorkingHours.DS_TotalTimeHours, 0, 0);
                    total += d;
                    d = new TimeSpan(0, WorkingHours.DS_TotalTimeMinutes, 0);
                    total += d;
                }
            }
            return total;
        }
        /// <summary>
        /// Compares every ordered pair of lines that share a Day, so each condition is tried with
        /// both lines in both roles. DateTime(1,1,1) equals DateTime.MinValue, the value of a time
        /// that was never set.
        /// </summary>
        private bool CheckWorkingHoursOverlapping()
        {
            List<WorkingHour> workingHours = GetWorkingHoursOverlappingData();
            for (int i = 0; i < workingHours.Count; ++i)
            {
                for (int j = 0; j < workingHours.Count; ++j)
                {
                    if (i != j && workingHours[i].Day == workingHours[j].Day)
                    {
                        // Two same-day lines that both end at MinValue count as overlapping.
                        if (workingHours[j].ToTime == workingHours[i].ToTime && workingHours[j].ToTime == new DateTime(1, 1, 1))
                            return true;
                        // The pair overlaps if line j fully contains line i; an end time of
                        // MinValue for line i is excluded from this test.
                        if (workingHours[j].FromTime <= workingHours[i].FromTime && workingHours[i].ToTime <= workingHours[j].ToTime && workingHours[i].ToTime != new DateTime(1, 1, 1))
                            return true;
                        // The bounds are inclusive, so ranges that touch overlap. With i
                        // 08:00–12:00 and j 12:00–16:00, the start test below finds 08:00 ≤ 12:00
                        // ≤ 12:00 and returns true.
                        if (workingHours[i].FromTime <= workingHours[j].ToTime && workingHours[j].ToTime <= workingHours[i].ToTime)
                            return true;
                        if (workingHours[i].FromTime <= workingHours[j].FromTime && workingHours[j].FromTime <= workingHours[i].ToTime)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same four pairwise tests as the working-hours check. Here Day comes from each
        /// exception line's date, and only lines that passed the filter in
        /// GetWorkingHoursExceptionsOverlappingData are compared.
        /// </summary>
        private bool CheckWorkingHoursExceptionsOverlapping()
        {
            List<WorkingHourException> workingHourExceptions = GetWorkingHoursExceptionsOverlappingData();
            for (int i = 0; i < workingHourExceptions.Count; ++i)
            {
                for (int j = 0; j < workingHourExceptions.Count; ++j)
                {
                    if (i != j && workingHourExceptions[i].Day == workingHourExceptions[j].Day)
                    {
                        if (workingHourExceptions[j].ToTime == workingHourExceptions[i].ToTime && workingHourExceptions[j].ToTime == new DateTime(1, 1, 1))
                            return true;
                        if (workingHourExceptions[j].FromTime <= workingHourExceptions[i].FromTime && workingHourExceptions[i].ToTime <= workingHourExceptions[j].ToTime && workingHourExceptions[i].ToTime != new DateTime(1, 1, 1))
                            return true;
                        if (workingHourExceptions[i].FromTime <= workingHourExceptions[j].ToTime && workingHourExceptions[j].ToTime <= workingHourExceptions[i].ToTime)
                            return true;
                        if (workingHourExceptions[i].FromTime <= workingHourExceptions[j].FromTime && workingHourExceptions[j].FromTime <= workingHourExceptions[i].ToTime)
                            return true;
                    }
                }
            }
            return false;
        }
        private List<WorkingHour> GetWorkingHoursOverlappingData()
        {
            // Copies the rows into plain WorkingHour values so the nested comparison loops do not
            // have to move the cursor. Lines with no day are left out.
            List<WorkingHour> result = new List<WorkingHour>();
            for (int i = 0; i < WorkingHours.Count; ++i)
            {
                WorkingHours.SetCurrentLine(i);
                if (!String.IsNullOrEmpty(WorkingHours.U_Day))
                    result.Add(new WorkingHour(WorkingHours.U_FromTime, WorkingHours.U_ToTime, WorkingHours.U_Day));
            }
            // Puts the cursor back on the last line after the scan.
            WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
            return result;
        }
        private List<WorkingHourException> GetWorkingHoursExceptionsOverlappingData()
        {
            List<WorkingHourException> result = new List<WorkingHourException>();
            for (int i = 0; i < WorkingHoursExceptions.Count; ++i)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                // Keeps only lines with a real date and a valid time range, so blank or invalid
                // rows never reach the overlap test; invalid ranges are reported by the range
                // validation instead.
                if (WorkingHoursExceptions.U_Date != DateTime.MinValue && WorkingHoursExceptions.U_Date != DateTime.MaxValue && CalendarTemplateTools.ValidateTimeRange(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime))
                    result.Add(new WorkingHourException(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime, WorkingHoursExceptions.U_Date));
            }
            WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
            return result;
        }
    }
}

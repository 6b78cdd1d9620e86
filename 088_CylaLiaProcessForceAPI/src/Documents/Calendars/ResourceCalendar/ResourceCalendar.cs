/*
 * Represents a resource calendar master-data record with three child row collections: weekly
 * working hours, dated exceptions and holidays. Values shown on the form are derived rather than
 * stored: the resource name comes from the resource code, and the total time is summed from the
 * working-hour rows. Before add or update, the record checks that a resource code is set and
 * strips the date part from working-hour times. It then validates each row's time range and
 * rejects rows that overlap on the same day or date, and on add it also generates the Code. Every
 * child accessor reads fields through a shared row cursor, so each helper moves that cursor with
 * SetCurrentLine before reading and leaves it on a fixed row afterwards.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    internal class ResourceCalendar : UDOBean, IResourceCalendar
    {
        public IResourceCalendarWorkingHours WorkingHours
        {
            // The returned object serves both as the row collection (Count, SetCurrentLine,
            // enumeration) and as the current row's field accessor, so the U_ fields read through
            // it depend on the last SetCurrentLine call. The key must match the one registered in
            // the constructor.
            get { return Childs["WrkHrsMtx"].CurrentChild as IResourceCalendarWorkingHours; }
            set { Childs["WrkHrsMtx"].CurrentChild = value; }
        }

        public IResourceCalendarWorkingHoursExceptions WorkingHoursExceptions
        {
            get { return Childs["WrkHExMtx"].CurrentChild as IResourceCalendarWorkingHoursExceptions; }
            set { Childs["WrkHExMtx"].CurrentChild = value; }
        }

        public IResourceCalendarHolidays Holidays
        {
            get { return Childs["HolidsMtx"].CurrentChild as IResourceCalendarHolidays; }
            set { Childs["HolidsMtx"].CurrentChild = value; }
        }

        public string DS_ResourceName
        {
            // Computed on every read from U_ResourceCode, so it follows the resource code without
            // being stored on the record.
            get { return ItemUtils.Technology.GetResourceName(Token, U_ResourceCode); }
        }

        public string DS_ResourceTableCode
        {
            get { return ItemUtils.Technology.GetResourceCode(Token, U_ResourceCode); }
        }

        public string DS_TotalWorkingHoursTime
        {
            get
            {
                TimeSpan val = GetTotalWorkingTime();
                // Whole days are folded into hours and minutes are zero-padded, so 1 day 2 hours 5
                // minutes becomes "26:05". Reading this moves the working-hours cursor to the last
                // row.
                return string.Format("{0}:{1}", val.Days * 24 + val.Hours, val.Minutes < 10 ? string.Format("0{0}", val.Minutes).ToString() : val.Minutes.ToString());
            }
        }

        public ResourceCalendar()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // Each declaration ties a display property to a form user data source, "ORCL_RscNm"
            // and "ORCL_TTime", which FillAllUserDataSource also writes by the same names.
            UDSDeclaration.Add(new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_ResourceName", "ORCL_RscNm", typeof(string)));
            UDSDeclaration.Add(new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_TotalWorkingHoursTime", "ORCL_TTime", typeof(string)));
            // Childs is keyed by matrix name, and ChildDictionary maps each child table name to
            // one of those keys, so the two dictionaries must be kept in step when a child is
            // added.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("WrkHrsMtx", new ResourceCalendarWorkingHours(true, this));
            Childs.Add("WrkHExMtx", new ResourceCalendarWorkingHoursExceptions(true, this));
            Childs.Add("HolidsMtx", new ResourceCalendarHolidays(true, this));
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_RCL1", "WrkHrsMtx");
            ChildDictionary.Add("CT_PF_RCL2", "WrkHExMtx");
            ChildDictionary.Add("CT_PF_RCL3", "HolidsMtx");
            UDOCode = "CT_PF_RscCalendar";
            TableName = "CT_PF_ORCL";
            ValueChanged += OnValueChanged;
        }

        public override void FillAllUserDataSource(Form frm)
        {
            // The same values as DS_ResourceName and DS_TotalWorkingHoursTime are computed here
            // and written straight into the form's user data sources.
            string resourceName = ItemUtils.Technology.GetResourceName(Token, U_ResourceCode);
            FormTools.SetUDSValue(frm, "ORCL_RscNm", resourceName);
            var val = GetTotalWorkingTime();
            string totalWorkingHours = string.Format("{0}:{1}", val.Days * 24 + val.Hours,
            val.Minutes < 10 ? string.Format("0{0}", val.Minutes) : val.Minutes.ToString());
            FormTools.SetUDSValue(frm, "ORCL_TTime", totalWorkingHours);

            // Each row is cast to the concrete ResourceCalendarWorkingHours because SetTotalTime
            // is not part of the row interface.
            foreach (IResourceCalendarWorkingHours child in WorkingHours)
            {
                (child as ResourceCalendarWorkingHours).SetTotalTime();
            }
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string propName = eventArgs.PropertyName;
        }

        /// <summary>
        /// Pobiera powiązany z podaną nazwą zasobu kalendarz zasobu o ile istnieje.
        /// </summary>
        /// <param name="resourceCode">Nazwa zasobu.</param>
        public bool GetByResourceCode(string resourceCode)
        {
            // An empty code returns false without querying, so the record is left unloaded.
            if (string.IsNullOrEmpty(resourceCode))
            {
                return false;
            }

            // This selects Code from @CT_PF_ORCL where U_ResourceCode equals the argument; if
            // several calendars match, only the first record's Code is used.
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORCL";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_ResourceCode");
            using (CTRecordset rec = qm.ExecuteSimpleParameters(Token, resourceCode))
            {
                if (rec.RecordCount == 0)
                    return false;
                string s = rec.Fields.Item("Code").Value;
                if (string.IsNullOrEmpty(s))
                    return false;
                // GetByKey reports success with 0, so only a successful load of the found Code
                // yields true.
                if (GetByKey(s) == 0)
                    return true;
                return false;
            }
        }

        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_ResourceCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_ResourceCodeCannotBeEmptyError"), UDOCode);
            }

            // Dates are stripped first, so the range and overlap checks below compare only time of
            // day. Reported row numbers are 1-based.
            RemoveDatePartFromWorkingHours();
            int invalidRowNumber = ValidateWorkingHoursTimeRanges();
            if (invalidRowNumber != -1)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_InvalidWorkingHoursTimeRange", invalidRowNumber), UDOCode);
            }

            invalidRowNumber = ValidateWorkingHoursExceptionsTimeRanges();
            if (invalidRowNumber != -1)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_InvalidWorkingHoursExceptionsTimeRange", invalidRowNumber), UDOCode);
            }

            if (CheckWorkingHoursOverlapping())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_WorkingHoursAreOverlappedError"), UDOCode);
            }

            if (CheckWorkingHoursExceptionsOverlapping())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_WorkingHoursExceptionsAreOverlappedError"), UDOCode);
            }

            // The code is generated only after every validation has passed, and the same value is
            // used for both Code and Name.
            string sDocNum = codeGenerator.GenerateCode(Token, TableName);
            if (string.IsNullOrEmpty(sDocNum))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"),
                    "CT_PF_RscCalendar");
            this.Code = sDocNum;
            this.Name = sDocNum;
            return base.BeforeAdd();
        }

        private string GetOriginalResource()
        {
            // Reads the U_ResourceCode stored in the database for the current Code, which is the
            // saved value and not any unsaved edit on this bean.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORCL", "U_ResourceCode", "Code", Code);
        }

        protected override bool BeforeUpdate()
        {
            // This runs the same checks in the same order as BeforeAdd, but keeps the existing
            // Code instead of generating one.
            if (string.IsNullOrEmpty(U_ResourceCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_ResourceCodeCannotBeEmptyError"), UDOCode);
            }

            RemoveDatePartFromWorkingHours();
            int invalidRowNumber = ValidateWorkingHoursTimeRanges();
            if (invalidRowNumber != -1)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_InvalidWorkingHoursTimeRange", invalidRowNumber), UDOCode);
            }

            invalidRowNumber = ValidateWorkingHoursExceptionsTimeRanges();
            if (invalidRowNumber != -1)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_InvalidWorkingHoursExceptionsTimeRange", invalidRowNumber), UDOCode);
            }

            if (CheckWorkingHoursOverlapping())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_WorkingHoursAreOverlappedError"), UDOCode);
            }

            if (CheckWorkingHoursExceptionsOverlapping())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendar_WorkingHoursExceptionsAreOverlappedError"), UDOCode);
            }
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Rebases each row's from and to times onto year 1, January 1, and drops seconds, so a
        /// time of 08:30:45 on any day becomes 08:30:00. Unlike the other helpers, this leaves the
        /// cursor on row 0.
        /// </summary>
        private void RemoveDatePartFromWorkingHours()
        {
            int rowsCount = WorkingHours.Count;
            for (int i = 0; i < rowsCount; i++)
            {
                WorkingHours.SetCurrentLine(i);
                WorkingHours.U_FromTime = new DateTime(1, 1, 1, WorkingHours.U_FromTime.Hour, WorkingHours.U_FromTime.Minute, 0);
                WorkingHours.U_ToTime = new DateTime(1, 1, 1, WorkingHours.U_ToTime.Hour, WorkingHours.U_ToTime.Minute, 0);
            }

            WorkingHours.SetCurrentLine(0);
        }

        /// <summary>
        /// Only rows with a day set are counted, and each row adds its own hour and minute totals.
        /// For example, rows of 8h30 and 7h45 sum to 16h15. The cursor is left on the last row
        /// visited.
        /// </summary>
        private TimeSpan GetTotalWorkingTime()
        {
            TimeSpan totalTimeSum = default(TimeSpan);
            for (int i = 0; i < WorkingHours.Count; i++)
            {
                WorkingHours.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(WorkingHours.U_Day))
                {
                    TimeSpan timeInterval = new TimeSpan(WorkingHours.DS_TotalTimeHours, 0, 0);
                    totalTimeSum += timeInterval;
                    timeInterval = new TimeSpan(0, WorkingHours.DS_TotalTimeMinutes, 0);
                    totalTimeSum += timeInterval;
                }
            }

            return totalTimeSum;
        }

        /// <summary>
        /// Returns the 1-based number of the first row whose range
        /// ResourceCalendarTools.ValidateTimeRange rejects, or -1 when none is rejected. The loop
        /// covers rows 0 through Count - 2, and the cursor ends on the last row on either exit.
        /// </summary>
        private int ValidateWorkingHoursTimeRanges()
        {
            for (int i = 0; i < WorkingHours.Count - 1; i++)
            {
                WorkingHours.SetCurrentLine(i);
                if (!ResourceCalendarTools.ValidateTimeRange(WorkingHours.U_FromTime, WorkingHours.U_ToTime))
                {
                    WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
                    return i + 1;
                }
            }

            WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
            return -1;
        }

        private int ValidateWorkingHoursExceptionsTimeRanges()
        {
            // This follows the same contract as ValidateWorkingHoursTimeRanges, applied to the
            // exception rows: it returns a 1-based row number or -1, and the cursor ends on the
            // last row.
            for (int i = 0; i < WorkingHoursExceptions.Count - 1; i++)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                if (!ResourceCalendarTools.ValidateTimeRange(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime))
                {
                    WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
                    return (i + 1);
                }
            }

            WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
            return -1;
        }

        private bool CheckWorkingHoursOverlapping()
        {
            // The rows are copied into snapshots first, so the pairwise comparison does not depend
            // on the shared cursor.
            List<WorkingHour> workingHoursData = GetWorkingHoursOverlappingData();
            for (int i = 0; i < workingHoursData.Count; i++)
            {
                // Every ordered pair of distinct rows that share a Day is compared, so each pair
                // is tested in both directions. The check stops at the first overlap that
                // TimeInterval reports.
                for (int j = 0; j < workingHoursData.Count; j++)
                {
                    if (i != j && workingHoursData[i].Day == workingHoursData[j].Day)
                    {
                        TimeInterval ti1 = new TimeInterval(workingHoursData[i].FromTime, workingHoursData[i].ToTime, false);
                        TimeInterval ti2 = new TimeInterval(workingHoursData[j].FromTime, workingHoursData[j].ToTime, false);
                        if (ti1.IsOverlapped(ti2))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool CheckWorkingHoursExceptionsOverlapping()
        {
            // Rows are grouped by their exception date using exact DateTime equality, so two dates
            // match only if their time components also match.
            List<WorkingHourException> workingHoursData = GetWorkingHoursExceptionsOverlappingData();
            for (int i = 0; i < workingHoursData.Count; i++)
            {
                for (int j = 0; j < workingHoursData.Count; j++)
                {
                    if (i != j && workingHoursData[i].Day == workingHoursData[j].Day)
                    {
                        TimeInterval ti1 = new TimeInterval(workingHoursData[i].FromTime, workingHoursData[i].ToTime, false);
                        TimeInterval ti2 = new TimeInterval(workingHoursData[j].FromTime, workingHoursData[j].ToTime, false);
                        if (ti1.IsOverlapped(ti2))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private List<WorkingHour> GetWorkingHoursOverlappingData()
        {
            List<WorkingHour> workingHoursData = new List<WorkingHour>();
            for (int i = 0; i < WorkingHours.Count; i++)
            {
                WorkingHours.SetCurrentLine(i);
                // Rows without a day are left out, so they never take part in the overlap check.
                if (!string.IsNullOrEmpty(WorkingHours.U_Day))
                {
                    workingHoursData.Add(new WorkingHour(WorkingHours.U_FromTime, WorkingHours.U_ToTime, WorkingHours.U_Day));
                }
            }

            WorkingHours.SetCurrentLine(WorkingHours.Count - 1);
            return workingHoursData;
        }

        private List<WorkingHourException> GetWorkingHoursExceptionsOverlappingData()
        {
            List<WorkingHourException> workingHoursData = new List<WorkingHourException>();
            for (int i = 0; i < WorkingHoursExceptions.Count; i++)
            {
                WorkingHoursExceptions.SetCurrentLine(i);
                // Rows whose date equals DateTime.MinValue or DateTime.MaxValue are excluded, as
                // are rows whose time range ValidateTimeRange rejects; only the remaining rows are
                // compared for overlap.
                if (!(WorkingHoursExceptions.U_Date == DateTime.MinValue) && !(WorkingHoursExceptions.U_Date == DateTime.MaxValue)
                    && ResourceCalendarTools.ValidateTimeRange(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime))
                {
                    workingHoursData.Add(new WorkingHourException(WorkingHoursExceptions.U_FromTime, WorkingHoursExceptions.U_ToTime, WorkingHoursExceptions.U_Date));
                }
            }

            WorkingHoursExceptions.SetCurrentLine(WorkingHoursExceptions.Count - 1);
            return workingHoursData;
        }

        /// <summary>
        /// A detached copy of one working-hours row. Day keeps the row's U_Day string, and rows are
        /// compared for overlap only when those strings are equal.
        /// </summary>
        internal class WorkingHour
        {
            public DateTime FromTime { get; set; }
            public DateTime ToTime { get; set; }

            public string Day { get; set; }

            public WorkingHour()
            {
                FromTime = default(DateTime);
                ToTime = default(DateTime);
                Day = "";
            }

            public WorkingHour(DateTime fromTime, DateTime toTime, string day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }

        /// <summary>
        /// A detached copy of one exception row, where Day holds the exception's U_Date rather than
        /// a weekday.
        /// </summary>
        internal class WorkingHourException
        {
            public DateTime FromTime { get; set; }
            public DateTime ToTime { get; set; }

            public DateTime Day { get; set; }

            public WorkingHourException()
            {
                FromTime = default(DateTime);
                ToTime = default(DateTime);
                Day = default(DateTime);
            }

            public WorkingHourException(DateTime fromTime, DateTime toTime, DateTime day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }

        /// <summary>
        /// Each accessor reads or writes the FieldDictionary entry named after the column, so the
        /// key must match the field name exactly.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
        public string Canceled { get { return FieldDictionary["Canceled"].Value; } set { FieldDictionary["Canceled"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        public string Transfered { get { return FieldDictionary["Transfered"].Value; } set { FieldDictionary["Transfered"].Value = value; } }
        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }
        public DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value; } set { FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }
        public string U_PFVersion { get { return FieldDictionary["U_PFVersion"].Value; } set { FieldDictionary["U_PFVersion"].Value = value; } }
        public string U_PFDBVersion { get { return FieldDictionary["U_PFDBVersion"].Value; } set { FieldDictionary["U_PFDBVersion"].Value = value; } }
        public string U_ResourceCode { get { return FieldDictionary["U_ResourceCode"].Value; } set { FieldDictionary["U_ResourceCode"].Value = value; } }
        /// <summary>
        /// True when no working-hours row reports IsRowFilled; an empty collection also yields
        /// true.
        /// </summary>
        public bool HasContinousCalendar { get { return Enumerable.Count<IResourceCalendarWorkingHours>(WorkingHours, (p) => { return (p as ResourceCalendarWorkingHours).IsRowFilled(); }) == 0; } }
    }
}

/*
 * Stores one employee's calendar as a master-data record that owns three child line sets: regular
 * working hours, working-hour exceptions and holidays. Before an add or an update, it checks the
 * employee id, each line's time range and overlaps among lines, then stamps every child line with
 * the parent code. A new record gets its code from a generator, while an update reuses the current
 * code. Read-only DS_ properties fetch employee names for the current employee id, or add up the
 * working hours. The child helpers move each set's current line and, in most cases, put it back on
 * the last line afterwards.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI.Tools;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Tools;
    using System.Collections.Generic;

    internal partial class EmployeeCalendar : UDOBean, IEmployeeCalendar
    {
        #region Fields

        /// <summary>
        /// Each EventHandler field sits next to the backing field of the property it belongs to;
        /// the fields whose names start with an underscore hold the values.
        /// </summary>
        private System.EventHandler codeChangedHandler;
        private System.EventHandler nameChangedHandler;
        private int _docEntry;
        private System.EventHandler docEntryChangedHandler;
        private System.EventHandler canceledChangedHandler;
        private System.EventHandler objectChangedHandler;
        private int _logInst;
        private System.EventHandler logInstChangedHandler;
        private int _userSign;
        private System.EventHandler userSignChangedHandler;
        private System.EventHandler transferedChangedHandler;
        private System.EventHandler createDateChangedHandler;
        private System.EventHandler createTimeChangedHandler;
        private System.EventHandler updateDateChangedHandler;
        private System.EventHandler updateTimeChangedHandler;
        private System.EventHandler dataSourceChangedHandler;
        private System.EventHandler uPFVersionChangedHandler;
        private System.EventHandler uPFDBVersionChangedHandler;
        private int _u_EmployeeId;
        private System.EventHandler employeeIdChangedHandler;

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// The date fields take today's midnight and the time fields take the current instant, both
        /// read when the object is constructed.
        /// </summary>
        private System.DateTime _createDate = System.DateTime.Today;
        private System.DateTime _createTime = System.DateTime.Now;
        private System.DateTime _updateDate = System.DateTime.Today;
        private System.DateTime _updateTime = System.DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;

        #endregion

        #region Constructors
        /// <summary>
        /// The settings below are fixed for every instance: the dynamic-field map, the three child
        /// containers and the table names.
        /// </summary>
        public EmployeeCalendar()
        {
            this.DocumentType = UDOTypes.MasterData;

            this.List_DynamicFields = new Dictionary<string, string>();

            // Each key is the name of one of the DS_ properties declared below, and it maps to a
            // field name string.
            this.List_DynamicFields.Add("DS_EmployeeFirstName", "OECL_EmpFN");
            this.List_DynamicFields.Add("DS_EmployeeSecondName", "OECL_EmpSN");
            this.List_DynamicFields.Add("DS_EmployeeLastName", "OECL_EmpLN");
            this.List_DynamicFields.Add("DS_TotalWorkingHoursTime", "OECL_TTime");

            // The keys here must match the strings used by the WorkingHours,
            // WorkingHoursExceptions and Holidays properties, because those properties index
            // Childs directly.
            this.Childs = new Dictionary<string, ChildBeans>();
            this.Childs.Add("WrkHrsMtx", new EmployeeCalendarWorkingHours(true, this));
            this.Childs.Add("WrkHExMtx", new EmployeeCalendarWorkingHoursExceptions(true, this));
            this.Childs.Add("HolidsMtx", new EmployeeCalendarHolidays(true, this));

            // Maps each child table name to its key in Childs, so a child table can be resolved to
            // its container.
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_ECL1", "WrkHrsMtx");
            this.ChildDictionary.Add("CT_PF_ECL2", "WrkHExMtx");
            this.ChildDictionary.Add("CT_PF_ECL3", "HolidsMtx");
            this.UDOCode = "CT_PF_EmpCalendar";
            this.TableName = "CT_PF_OECL";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every read calls EmployeeTools.GetEmployeeData again, so reading all three name
        /// properties makes three separate lookups.
        /// </summary>
        public string DS_EmployeeFirstName
        {
            get
            {
                Dictionary<string, string> employeeData = EmployeeTools.GetEmployeeData(this.Token, this.U_EmployeeId);
                // An empty result, such as for an employee that can't be found, gives an empty
                // string. A non-empty result is expected to contain the "firstName" key, or the
                // indexer throws.
                if (employeeData.Count == 0)
                    return "";
                return employeeData["firstName"];
            }
        }
        public string DS_EmployeeSecondName
        {
            get
            {
                Dictionary<string, string> employeeData = EmployeeTools.GetEmployeeData(this.Token, this.U_EmployeeId);
                if (employeeData.Count == 0)
                    return "";
                return employeeData["middleName"];
            }
        }
        public string DS_EmployeeLastName
        {
            get
            {
                Dictionary<string, string> employeeData = EmployeeTools.GetEmployeeData(this.Token, this.U_EmployeeId);
                if (employeeData.Count == 0)
                    return "";
                return employeeData["lastName"];
            }
        }
        /// <summary>
        /// Formats the total as hours:minutes, with the days folded into the hours and the minutes
        /// padded to two digits. For example, 1 day, 3 hours and 5 minutes becomes "27:05". Seconds
        /// are dropped.
        /// </summary>
        public string DS_TotalWorkingHoursTime
        {
            get
            {
                System.TimeSpan totalWorkingTime = GetTotalWorkingTime();
                return string.Format("{0}:{1}", totalWorkingTime.Days * 24 + totalWorkingTime.Hours, 
                    totalWorkingTime.Minutes < 10 ? string.Format("0{0}", totalWorkingTime.Minutes) : totalWorkingTime.Minutes.ToString());
            }
        }
        /// <summary>
        /// Returns the child container's CurrentChild; the "as" cast yields null if that object
        /// does not implement this interface.
        /// </summary>
        public IEmployeeCalendarWorkingHours WorkingHours
        {
            get
            {
                return this.Childs["WrkHrsMtx"].CurrentChild as IEmployeeCalendarWorkingHours;
            }
            set
            {
                this.Childs["WrkHrsMtx"].CurrentChild = value;
            }
        }
        public IEmployeeCalendarWorkingHoursExceptions WorkingHoursExceptions
        {
            get
            {
                return this.Childs["WrkHExMtx"].CurrentChild as IEmployeeCalendarWorkingHoursExceptions;
            }
            set
            {
                this.Childs["WrkHExMtx"].CurrentChild = value;
            }
        }
        public IEmployeeCalendarHolidays Holidays
        {
            get
            {
                return this.Childs["HolidsMtx"].CurrentChild as IEmployeeCalendarHolidays;
            }
            set
            {
                this.Childs["HolidsMtx"].CurrentChild = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns false for a non-positive id, for no matching row, or for an empty Code.
        /// Otherwise it loads the record through GetByKey and returns true only when that call
        /// returns 0.
        /// </summary>
        public bool GetByEmployeeId(int employeeId)
        {
            if (employeeId <= 0)
                return false;

            QueryManager qManager = new QueryManager();
            // The table name gets an "@" prefix for the query, while the same TableName is passed
            // to CodeGenerator as it is.
            qManager.SimpleTableName = "@" + TableName;
            qManager.SetSimpleResultFields("Code");
            qManager.SetSimpleWhereFields("U_EmployeeId");

            using (CTRecordset recordset = qManager.ExecuteSimpleParameters(this.Token, employeeId))
            {
                if (recordset.RecordCount == 0)
                    return false;

                // Only the Code in the recordset's current row is used, even if several rows match
                // the employee id.
                string tableCode = recordset.Fields.Item("Code").Value;

                if (string.IsNullOrEmpty(tableCode))
                    return false;

                return GetByKey(tableCode) == 0;
            }
        }
        /// <summary>
        /// The checks run in a fixed order, and the first failure throws a UDOException with a
        /// translated message: employee id, working-hour ranges, exception ranges, working-hour
        /// overlaps, and then exception overlaps.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (this.U_EmployeeId <= 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidEmployeeIdError"), UDOCode);

            int wrkHrsErr = this.ValidateWorkingHoursTimeRanges();
            if (wrkHrsErr != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidWorkingHoursTimeRange", wrkHrsErr), UDOCode);

            int wrkHExErr = this.ValidateWorkingHoursExceptionsTimeRanges();
            if (wrkHExErr != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidWorkingHoursExceptionsTimeRange", wrkHExErr), UDOCode);

            if (this.CheckWorkingHoursOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_WorkingHoursAreOverlappedError"), UDOCode);

            if (this.CheckWorkingHoursExceptionsOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_WorkingHoursExceptionsAreOverlappedError"), UDOCode);

            // A code is generated only after all validation has passed, and an empty code aborts
            // the add.
            string code = new CodeGenerator(this.TableName).GenerateCode(this.Token);
            if (string.IsNullOrEmpty(code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), this.UDOCode);

            // Child lines are stamped with the new code before Code and Name are both set to it.
            this.SetChildren(code);
            this.Code = code;
            this.Name = code;

            return base.BeforeAdd();
        }
        /// <summary>
        /// Runs the same validation as BeforeAdd, but it keeps the existing Code and does not
        /// generate a new one.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (this.U_EmployeeId <= 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidEmployeeIdError"), UDOCode);

            int wrkHrsErr = this.ValidateWorkingHoursTimeRanges();
            if (wrkHrsErr != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidWorkingHoursTimeRange", wrkHrsErr), UDOCode);

            int wrkHExErr = this.ValidateWorkingHoursExceptionsTimeRanges();
            if (wrkHExErr != -1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_InvalidWorkingHoursExceptionsTimeRange", wrkHExErr), UDOCode);

            if (this.CheckWorkingHoursOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_WorkingHoursAreOverlappedError"), UDOCode);

            if (this.CheckWorkingHoursExceptionsOverlapping())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendar_WorkingHoursExceptionsAreOverlappedError"), UDOCode);

            this.SetChildren(this.Code);

            return base.BeforeUpdate();
        }

        /// <summary>
        /// Visits every line of all three child sets and writes the parent code to each one.
        /// Afterwards it sets each set's current line to Count - 1, the last line.
        /// </summary>
        private void SetChildren(string code)
        {
            for (int i = 0; i < this.WorkingHours.Count; i++)
            {
                this.WorkingHours.SetCurrentLine(i);
                this.WorkingHours.U_ParentCode = code;
            }
            this.WorkingHours.SetCurrentLine(this.WorkingHours.Count - 1);

            for (int i = 0; i < this.WorkingHoursExceptions.Count; i++)
            {
                this.WorkingHoursExceptions.SetCurrentLine(i);
                this.WorkingHoursExceptions.U_ParentCode = code;
            }
            this.WorkingHoursExceptions.SetCurrentLine(this.WorkingHoursExceptions.Count - 1);

            for (int i = 0; i < this.Holidays.Count; i++)
            {
                this.Holidays.SetCurrentLine(i);
                this.Holidays.U_ParentCode = code;
            }
            this.Holidays.SetCurrentLine(this.Holidays.Count - 1);
        }
        /// <summary>
        /// Adds up DS_TotalTimeHours and DS_TotalTimeMinutes only for working-hour lines with a
        /// non-empty U_Day. For example, lines of 7h30m and 8h45m give 16h15m.
        /// </summary>
        private System.TimeSpan GetTotalWorkingTime()
        {
            System.TimeSpan totalWorkingTime = new System.TimeSpan();
            for (int i = 0; i < this.WorkingHours.Count; i++)
            {
                this.WorkingHours.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(this.WorkingHours.U_Day))
                {
                    System.TimeSpan workingHourTime = new System.TimeSpan(this.WorkingHours.DS_TotalTimeHours, 0, 0);
                    totalWorkingTime += workingHourTime;
                    workingHourTime = new System.TimeSpan(0, this.WorkingHours.DS_TotalTimeMinutes, 0);
                    totalWorkingTime += workingHourTime;
                }
            }
            return totalWorkingTime;
        }
        /// <summary>
        /// The loop stops at Count - 1, so the last line's range is never checked. It returns the
        /// failing line as a 1-based number (the third line gives 3), or -1 when every checked line
        /// is valid. The current line is reset to the last line on both paths.
        /// </summary>
        private int ValidateWorkingHoursTimeRanges()
        {
            for (int i = 0; i < this.WorkingHours.Count - 1; i++)
            {
                this.WorkingHours.SetCurrentLine(i);
                if (!EmployeeCalendarTools.ValidateTimeRange(this.WorkingHours.U_FromTime, this.WorkingHours.U_ToTime))
                {
                    this.WorkingHours.SetCurrentLine(this.WorkingHours.Count - 1);
                    return i + 1;
                }
            }
            this.WorkingHours.SetCurrentLine(this.WorkingHours.Count - 1);

            return -1;
        }
        /// <summary>
        /// Works like ValidateWorkingHoursTimeRanges, but on the exception lines: the last line is
        /// skipped, the result is 1-based or -1, and the current line is reset to the last line.
        /// </summary>
        private int ValidateWorkingHoursExceptionsTimeRanges()
        {
            for (int i = 0; i < this.WorkingHoursExceptions.Count - 1; i++)
            {
                this.WorkingHoursExceptions.SetCurrentLine(i);
                if (!EmployeeCalendarTools.ValidateTimeRange(this.WorkingHoursExceptions.U_FromTime, this.WorkingHoursExceptions.U_ToTime))
                {
                    this.WorkingHoursExceptions.SetCurrentLine(this.WorkingHoursExceptions.Count - 1);
                    return i + 1;
                }
            }
            this.WorkingHoursExceptions.SetCurrentLine(this.WorkingHoursExceptions.Count - 1);

            return -1;
        }
        /// <summary>
        /// Compares every ordered pair of distinct entries that share the same Day, and returns
        /// true at the first of four matching conditions. A year-1 midnight ToTime gets special
        /// handling in the first two conditions.
        /// </summary>
        private bool CheckWorkingHoursOverlapping()
        {
            List<WorkingHour> overlappingData = this.GetWorkingHoursOverlappingData();

            for (int i = 0; i < overlappingData.Count; i++)
            {
                for (int j = 0; j < overlappingData.Count; j++)
                {
                    if (i != j && overlappingData[i].Day == overlappingData[j].Day)
                    {
                        // Two entries on the same day that both end at the year-1 midnight value
                        // are treated as overlapping.
                        if (overlappingData[j].ToTime == overlappingData[i].ToTime &&
                            overlappingData[j].ToTime == new System.DateTime(1, 1, 1, 0, 0, 0))
                            return true;

                        // Entry i lies wholly inside entry j. The check is skipped when i ends at
                        // the year-1 midnight value.
                        if (overlappingData[j].FromTime <= overlappingData[i].FromTime &&
                            overlappingData[i].ToTime <= overlappingData[j].ToTime &&
                            overlappingData[i].ToTime != new System.DateTime(1, 1, 1, 0, 0, 0))
                            return true;

                        // The bounds are inclusive. With equal date parts, 08:00–12:00 and
                        // 12:00–16:00 count as overlapping, because 12:00 <= 12:00 meets the
                        // fourth condition.
                        if (overlappingData[i].FromTime <= overlappingData[j].ToTime &&
                            overlappingData[j].ToTime <= overlappingData[i].ToTime)
                            return true;

                        if (overlappingData[i].FromTime <= overlappingData[j].FromTime &&
                            overlappingData[j].FromTime <= overlappingData[i].ToTime)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same four pairwise conditions as CheckWorkingHoursOverlapping. Here Day is
        /// built from each exception line's U_Date.
        /// </summary>
        private bool CheckWorkingHoursExceptionsOverlapping()
        {
            List<WorkingHourException> overlappingData = this.GetWorkingHoursExceptionsOverlappingData();

            for (int i = 0; i < overlappingData.Count; i++)
            {
                for (int j = 0; j < overlappingData.Count; j++)
                {
                    if (i != j && overlappingData[i].Day == overlappingData[j].Day)
                    {
                        if (overlappingData[j].ToTime == overlappingData[i].ToTime &&
                            overlappingData[j].ToTime == new System.DateTime(1, 1, 1, 0, 0, 0))
                            return true;

                        if (overlappingData[j].FromTime <= overlappingData[i].FromTime &&
                            overlappingData[i].ToTime <= overlappingData[j].ToTime &&
                            overlappingData[i].ToTime != new System.DateTime(1, 1, 1, 0, 0, 0))
                            return true;

                        if (overlappingData[i].FromTime <= overlappingData[j].ToTime &&
                            overlappingData[j].ToTime <= overlappingData[i].ToTime)
                            return true;

                        if (overlappingData[i].FromTime <= overlappingData[j].FromTime &&
                            overlappingData[j].FromTime <= overlappingData[i].ToTime)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Collects the lines with a non-empty U_Day, whatever their time range, then resets the
        /// current line to the last line.
        /// </summary>
        private List<WorkingHour> GetWorkingHoursOverlappingData()
        {
            List<WorkingHour> result = new List<WorkingHour>();
            for (int i = 0; i < this.WorkingHours.Count; i++)
            {
                this.WorkingHours.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(this.WorkingHours.U_Day))
                {
                    result.Add(new WorkingHour(this.WorkingHours.U_FromTime, this.WorkingHours.U_ToTime, this.WorkingHours.U_Day));
                }
            }
            this.WorkingHours.SetCurrentLine(this.WorkingHours.Count - 1);

            return result;
        }
        /// <summary>
        /// Keeps only the exception lines whose U_Date is neither DateTime.MinValue nor
        /// DateTime.MaxValue and whose time range passes ValidateTimeRange. Unlike the range
        /// validator, this loop includes the last line.
        /// </summary>
        private List<WorkingHourException> GetWorkingHoursExceptionsOverlappingData()
        {
            List<WorkingHourException> result = new List<WorkingHourException>();
            for (int i = 0; i < this.WorkingHoursExceptions.Count; i++)
            {
                this.WorkingHoursExceptions.SetCurrentLine(i);
                if (this.WorkingHoursExceptions.U_Date != System.DateTime.MinValue &&
                    this.WorkingHoursExceptions.U_Date != System.DateTime.MaxValue &&
                    EmployeeCalendarTools.ValidateTimeRange(this.WorkingHoursExceptions.U_FromTime, this.WorkingHoursExceptions.U_ToTime))
                {
                    result.Add(new WorkingHourException(this.WorkingHoursExceptions.U_FromTime, this.WorkingHoursExceptions.U_ToTime, this.WorkingHoursExceptions.U_Date));
                }
            }
            this.WorkingHoursExceptions.SetCurrentLine(this.WorkingHoursExceptions.Count - 1);

            return result;
        }
        #endregion
    }
}

/*
 * Holds one master-data capacity calendar: a set of header fields plus two child line collections,
 * one for resources and one for periods. Each scalar field raises its own change event when its
 * value actually changes and RaiseEvents is true. The constructor wires the child collections and
 * subscribes to the calendar code change, so the header's U_CalCode is copied onto every resource
 * and period line. Before an add or an update, the record must have a calendar code and pass
 * period validation, and an add also generates a code that becomes both Code and Name.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.Base)]
    internal class CapacityCalendar : UDOBean, ICapacityCalendar
    {
        /// <summary>
        /// These members are declared with new, so they hide same-named base members; code that
        /// holds this object through a UDOBean reference reaches the base versions, not these
        /// fields.
        /// </summary>
        public new event EventHandler CodeChanged;
        private string _code = string.Empty;

        public new string Code
        {
            get { return this._code; }
            set
            {
                // Assigning the value it already has does nothing and raises no event, and a real
                // change stays silent while RaiseEvents is false; every property below follows
                // this same pattern.
                if (this._code != value)
                {
                    this._code = value;
                    if (this.CodeChanged != null && RaiseEvents == true)
                        this.CodeChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler NameChanged;
        private string _name = string.Empty;

        public new string Name
        {
            get { return this._name; }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    if (this.NameChanged != null && RaiseEvents == true)
                        this.NameChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler DocEntryChanged;
        private int _docEntry = default(int);

        public new int DocEntry
        {
            get { return this._docEntry; }
            set
            {
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    if (this.DocEntryChanged != null && RaiseEvents == true)
                        this.DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler CanceledChanged;
        private string _canceled = string.Empty;

        public new string Canceled
        {
            get { return this._canceled; }
            set
            {
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if (this.CanceledChanged != null && RaiseEvents == true)
                        this.CanceledChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler ObjectChanged;
        private string _object = string.Empty;

        public new string Object
        {
            get { return this._object; }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if (this.ObjectChanged != null && RaiseEvents == true)
                        this.ObjectChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler LogInstChanged;
        private int _logInst = default(int);

        public new int LogInst
        {
            get { return this._logInst; }
            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (this.LogInstChanged != null && RaiseEvents == true)
                        this.LogInstChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler UserSignChanged;
        private int _userSign = default(int);

        public new int UserSign
        {
            get { return this._userSign; }
            set
            {
                if (this._userSign != value)
                {
                    this._userSign = value;
                    if (this.UserSignChanged != null && RaiseEvents == true)
                        this.UserSignChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler TransferedChanged;
        private string _transfered = string.Empty;

        public new string Transfered
        {
            get { return this._transfered; }
            set
            {
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if (this.TransferedChanged != null && RaiseEvents == true)
                        this.TransferedChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler CreateDateChanged;
        /// <summary>
        /// The date defaults to the day the object is constructed and the time below to the moment
        /// of construction, so a new record carries those values until they are overwritten.
        /// </summary>
        private DateTime _createDate = DateTime.Today;

        public new DateTime CreateDate
        {
            get { return this._createDate; }
            set
            {
                if (this._createDate != value)
                {
                    this._createDate = value;
                    if (this.CreateDateChanged != null && RaiseEvents == true)
                        this.CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler CreateTimeChanged;
        private DateTime _createTime = DateTime.Now;
        [CylaLia.Core.DI.Attributes.TimeType]
        public new DateTime CreateTime
        {
            get { return this._createTime; }
            set
            {
                if (this._createTime != value)
                {
                    this._createTime = value;
                    if (this.CreateTimeChanged != null && RaiseEvents == true)
                        this.CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler UpdateDateChanged;
        private DateTime _updateDate = DateTime.Today;

        public new DateTime UpdateDate
        {
            get { return this._updateDate; }
            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    if (this.UpdateDateChanged != null && RaiseEvents == true)
                        this.UpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler UpdateTimeChanged;
        private DateTime _updateTime = DateTime.Now;
        [CylaLia.Core.DI.Attributes.TimeType]
        public new DateTime UpdateTime
        {
            get { return this._updateTime; }
            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    if (this.UpdateTimeChanged != null && RaiseEvents == true)
                        this.UpdateTimeChanged(this, EventArgs.Empty);
                }
            }
        }


        public new event EventHandler DataSourceChanged;
        private string _dataSource = string.Empty;

        public new string DataSource
        {
            get { return this._dataSource; }
            set
            {
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if (this.DataSourceChanged != null && RaiseEvents == true)
                        this.DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Unlike the header fields above, this property hides no base member; the constructor
        /// subscribes to its change event to push the value onto the child lines.
        /// </summary>
        public event EventHandler U_CalCodeChanged;
        private string _u_CalCode = string.Empty;

        public string U_CalCode
        {
            get { return this._u_CalCode; }
            set
            {
                if (this._u_CalCode != value)
                {
                    this._u_CalCode = value;
                    if (this.U_CalCodeChanged != null && RaiseEvents == true)
                        this.U_CalCodeChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_CalNameChanged;
        private string _u_CalName = string.Empty;

        public string U_CalName
        {
            get { return this._u_CalName; }
            set
            {
                if (this._u_CalName != value)
                {
                    this._u_CalName = value;
                    if (this.U_CalNameChanged != null && RaiseEvents == true)
                        this.U_CalNameChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_CalRemarksChanged;
        private string _u_CalRemarks = string.Empty;

        public string U_CalRemarks
        {
            get { return this._u_CalRemarks; }
            set
            {
                if (this._u_CalRemarks != value)
                {
                    this._u_CalRemarks = value;
                    if (this.U_CalRemarksChanged != null && RaiseEvents == true)
                        this.U_CalRemarksChanged(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Reads the current child of the collection stored under "cclRscMtx"; the as cast gives
        /// null if that child is not an ICapacityCalendarResources, and the setter replaces the
        /// current child.
        /// </summary>
        public ICapacityCalendarResources Resources
        {
            get { return this.Childs["cclRscMtx"].CurrentChild as ICapacityCalendarResources; }
            set { this.Childs["cclRscMtx"].CurrentChild = value; }
        }

        /// <summary>
        /// Same as Resources but for the period collection stored under "cclPrdMtx", which
        /// ValidatePeriods walks line by line.
        /// </summary>
        public ICapacityCalendarPeriods Periods
        {
            get { return this.Childs["cclPrdMtx"].CurrentChild as ICapacityCalendarPeriods; }
            set { this.Childs["cclPrdMtx"].CurrentChild = value; }
        }

        public CapacityCalendar()
        {
            this.DocumentType = UDOTypes.MasterData;
            // ChildDictionary maps each child table name to the key used in Childs, so the two
            // keys "cclRscMtx" and "cclPrdMtx" must match those added below and those read by
            // Resources and Periods.
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_CAL1", "cclRscMtx");
            this.ChildDictionary.Add("CT_PF_CAL2", "cclPrdMtx");
            this.UDOCode = "CT_PF_CapCalendar";
            this.TableName = "CT_PF_OCAL";
            this.Childs = new Dictionary<string, ChildBeans>();
            // The child collections are created with this object as their parent and must exist
            // before the handler below runs, because that handler reads Resources and Periods.
            this.Childs.Add("cclRscMtx", new CapacityCalendarResources(true, this));
            this.Childs.Add("cclPrdMtx", new CapacityCalendarPeriods(true, this));
            // Subscribed in the constructor, so the handler only fires on later changes to
            // U_CalCode and only while RaiseEvents is true.
            this.U_CalCodeChanged += CapacityCalendar_U_CalCodeChanged;
        }

        /// <summary>
        /// Copies the header calendar code onto each resource line and then each period line by
        /// moving the collection cursor to every index in turn; for example, with three resource
        /// lines, indexes 0, 1 and 2 each get the code and the cursor is left on index 2.
        /// </summary>
        private void CapacityCalendar_U_CalCodeChanged(object sender, EventArgs e)
        {
            // A null or empty code leaves the lines unchanged, so clearing the header does not
            // wipe codes already on the lines.
            if (string.IsNullOrEmpty(this.U_CalCode))
                return;

            for (int i = 0; i < this.Resources.Count; i++)
            {
                this.Resources.SetCurrentLine(i);
                this.Resources.U_CalCode = this.U_CalCode;
            }

            for (int j = 0; j < this.Periods.Count; j++)
            {
                this.Periods.SetCurrentLine(j);
                this.Periods.U_CalCode = this.U_CalCode;
            }
        }

        /// <summary>
        /// Order matters here: the calendar code is checked first, then a code is generated and
        /// written to Code and Name, then periods are validated, and only then does the base add
        /// check run. A failed validation therefore leaves the generated Code and Name set on the
        /// object.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                if (string.IsNullOrEmpty(this.U_CalCode))
                    throw new UDOException("Please fill the U_CalCode field.", "CapacityCalendar");

                string code = this.GenerateCode();
                this.Code = code;
                this.Name = code;

                if (!this.ValidatePeriods())
                    throw new UDOException("Defined periods are invalid.", "CapacityCalendar");

                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the original exception with its stack intact, so callers
                // see the UDOException raised above.
                throw;
            }
        }

        /// <summary>
        /// Unlike the add path, this copies the calendar code onto every resource and period line
        /// unconditionally before validating, so lines added after the code was set also receive
        /// it.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(this.U_CalCode))
                    throw new UDOException("Please fill the U_CalCode field.", "CapacityCalendar");

                for (int row = 0; row < this.Resources.Count; row++)
                {
                    this.Resources.SetCurrentLine(row);
                    this.Resources.U_CalCode = this.U_CalCode;
                }

                for (int row = 0; row < this.Periods.Count; row++)
                {
                    this.Periods.SetCurrentLine(row);
                    this.Periods.U_CalCode = this.U_CalCode;
                }

                if (!this.ValidatePeriods())
                    throw new UDOException("Defined periods are invalid.", "CapacityCalendar");

                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a generator for this record's table and asks it for a code using this object's
        /// Token.
        /// </summary>
        private string GenerateCode()
        {
            CylaLia.Core.DI.Tools.CodeGenerator codeGenerator = new CylaLia.Core.DI.Tools.CodeGenerator(this.TableName);
            return codeGenerator.GenerateCode(this.Token);
        }

        /// <summary>
        /// Returns true when every period line is ordered correctly and stops at the first bad
        /// line, leaving the period cursor on that line; an empty period collection returns true.
        /// </summary>
        private bool ValidatePeriods()
        {
            bool validPeriod = true;
            for (int row = 0; row < this.Periods.Count; row++)
            {
                this.Periods.SetCurrentLine(row);
                // A line is checked only when both dates are set; if either date equals
                // DateTime.MinValue, the line is skipped and counts as valid.
                if (!this.Periods.U_StartDate.Equals(DateTime.MinValue) && !this.Periods.U_EndDate.Equals(DateTime.MinValue))
                {
                    // A start on day 5 with an end on day 3 fails here.
                    if (this.Periods.U_StartDate > this.Periods.U_EndDate)
                    {
                        validPeriod = false;
                        break;
                    }
                    else if(this.Periods.U_StartDate == this.Periods.U_EndDate)
                    {
                        // On a single-day period the start time must be strictly earlier than the
                        // end time, so a start of 10:00 with an end of 09:00 fails, and equal
                        // times fail too.
                        if(this.Periods.U_StartTime >= this.Periods.U_EndTime)
                        {
                            validPeriod = false;
                            break;
                        }
                    }
                }
            }

            return validPeriod;
        }
    }
}

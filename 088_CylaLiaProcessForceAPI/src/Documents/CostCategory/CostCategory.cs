/*
 * Holds one cost category record as typed properties on a UDOBean, each backed by a private field
 * and paired with its own change event. Every setter compares the new value with the stored one,
 * and it writes and notifies only when they differ. It raises the event only while the inherited
 * RaiseEvents flag is true, so code that clears that flag can fill the fields without any
 * notifications. The constructor sets the document type, empty child dictionaries, and the UDO
 * code and table name used by the base class.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.CostCategory
{
    /// <summary>
    /// Declares a Developer licence requirement through an attribute; nothing in this class reads
    /// it.
    /// </summary>
    [RequireLicence(RequiredLicenceType.Developer)]
    class CostCategory : UDOBean, ICostCategory, IDisposable
    {
        /// <summary>
        /// String fields start as empty strings rather than null, so a new object reads back
        /// non-null text, and assigning an empty string is not treated as a change.
        /// </summary>
        private string _code = string.Empty;

        public event EventHandler CodeChanged;
        public String Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String inequality compares by value, so setting Code to the same text again
                // neither writes nor fires CodeChanged. Assigning null after the empty default
                // does count as a change, because "" != null is true.
                if (_code != value)
                {
                    _code = value;
                    // The null-conditional call skips the invocation when no handler is
                    // subscribed. The field is updated before handlers run, so a handler that
                    // reads Code sees the new value.
                    if (RaiseEvents) CodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _name = string.Empty;

        public event EventHandler NameChanged;
        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (RaiseEvents) NameChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Integer fields default to zero, so a first assignment of 0 raises no DocEntryChanged,
        /// while assigning 5 stores it and fires the event.
        /// </summary>
        private int _docEntry;

        public event EventHandler DocEntryChanged;
        public Int32 DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (RaiseEvents) DocEntryChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Canceled is kept as a string rather than a bool, so whatever text is assigned is stored
        /// as given and compared by value.
        /// </summary>
        private string _canceled = string.Empty;

        public event EventHandler CanceledChanged;
        public String Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (RaiseEvents) CanceledChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _object = string.Empty;

        public event EventHandler ObjectChanged;
        public String Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents) ObjectChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private int _logInst;

        public event EventHandler LogInstChanged;
        public Int32 LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents) LogInstChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private int _userSign;

        public event EventHandler UserSignChanged;
        public Int32 UserSign
        {
            get
            {
                return _userSign;
            }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (RaiseEvents) UserSignChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _transfered = string.Empty;

        public event EventHandler TransferedChanged;
        public String Transfered
        {
            get
            {
                return _transfered;
            }
            set
            {
                if (_transfered != value)
                {
                    _transfered = value;
                    if (RaiseEvents) TransferedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// DateTime.Today is read once, when the object is constructed, and gives that date at
        /// midnight. An object built at 23:59 and saved after midnight still carries the earlier
        /// date.
        /// </summary>
        private DateTime _createDate = DateTime.Today;

        public event EventHandler CreateDateChanged;
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                // DateTime inequality compares ticks only, so two values that differ only in Kind
                // count as equal and raise no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (RaiseEvents) CreateDateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// DateTime.Now includes the date as well as the time of day, and it is read separately
        /// from the _createDate initializer. If construction straddles midnight, the two defaults
        /// can therefore disagree on the day.
        /// </summary>
        private DateTime _createTime = DateTime.Now;

        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// The TimeType attribute only marks this DateTime as a time value; the setter here keeps
        /// the whole value, date part included.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (RaiseEvents) CreateTimeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private DateTime _updateDate = DateTime.Today;

        public event EventHandler UpdateDateChanged;
        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (RaiseEvents) UpdateDateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// The update fields get the same construction-time defaults as the create fields, so both
        /// pairs start out equal to within the moment each initializer runs.
        /// </summary>
        private DateTime _updateTime = DateTime.Now;

        public event EventHandler UpdateTimeChanged;
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (RaiseEvents) UpdateTimeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _dataSource = string.Empty;

        public event EventHandler DataSourceChanged;
        public String DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (RaiseEvents) DataSourceChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _u_PFVersion = string.Empty;

        public event EventHandler U_PFVersionChanged;
        public String U_PFVersion
        {
            get
            {
                return _u_PFVersion;
            }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (RaiseEvents) U_PFVersionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private string _u_PFDBVersion = string.Empty;

        public event EventHandler U_PFDBVersionChanged;
        public String U_PFDBVersion
        {
            get
            {
                return _u_PFDBVersion;
            }
            set
            {
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    if (RaiseEvents) U_PFDBVersionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// U_Remarks follows the same guarded-setter pattern, with no length or content check, so
        /// any string, including null, is accepted.
        /// </summary>
        private string _u_Remarks = string.Empty;

        public event EventHandler U_RemarksChanged;
        public String U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents) U_RemarksChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The base constructor runs first, and the assignments below then overwrite whatever it
        /// set for these members.
        /// </summary>
        public CostCategory() : base()
        {
            this.DocumentType = UDOTypes.MasterData;
            // Childs and ChildDictionary are replaced with new empty dictionaries, so a cost
            // category starts with no child collections or child mappings.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // UDOCode and TableName are assigned through base, so these values live on the
            // inherited members and every instance gets the same pair.
            base.UDOCode = "CT_PF_CostCategory";
            base.TableName = "CT_PF_OCCT";
        }
    }
}

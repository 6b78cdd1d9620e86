/*
 * Holds one labour-group master-data record as plain properties on a UDOBean. Each property keeps
 * its value in a private field with a default value. Its setter stores a new value only when it
 * differs from the old one. It then raises that property's own changed event, but only if a
 * handler is attached and the inherited RaiseEvents flag is true. The constructor sets the
 * base-class settings: it marks the record as master data, gives it empty child collections, and
 * sets the UDO code and table name to the same string.
 */
namespace CylaLia.ProcessForce.API.Documents.LabourGroup
{
    using Core;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Database;
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// With this attribute, the licence requirement is declared as metadata with ErrorIfNotValid.
    /// Nothing in this class checks it.
    /// </summary>
    [RequireLicence(RequiredLicenceType.ErrorIfNotValid)]
    internal class LabourGroup : UDOBean, ILabourGroup
    {
        /// <summary>
        /// Defaults to an empty string, not null. Assigning null later still counts as a change: ""
        /// != null is true, so null is stored and CodeChanged fires.
        /// </summary>
        private string _code = string.Empty;
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return _code; }
            set
            {
                // Equality on strings compares content. Setting Code to "A" twice fires the event
                // only the first time. Setting it to "a" after "A" fires again.
                if (_code != value)
                {
                    _code = value;
                    // The null test avoids invoking an event with no subscribers. When RaiseEvents
                    // is false, the new value is still stored but no handler is called, so
                    // listeners can miss changes made in that state.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _name = string.Empty;
        public event EventHandler NameChanged;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Has no explicit initializer, so it starts at 0, the default for int.
        /// </summary>
        private int _docEntry;
        public event EventHandler DocEntryChanged;
        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (DocEntryChanged != null && RaiseEvents)
                        DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Stored as free text. The setter does not restrict which values are accepted.
        /// </summary>
        private string _canceled = string.Empty;
        public event EventHandler CanceledChanged;
        public string Canceled
        {
            get { return _canceled; }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (CanceledChanged != null && RaiseEvents)
                        CanceledChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _object = string.Empty;
        public event EventHandler ObjectChanged;
        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// The explicit 0 matches the int default. A freshly built record therefore reports LogInst
        /// 0 until a value is assigned.
        /// </summary>
        private int _logInst = 0;
        public event EventHandler LogInstChanged;
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        private int _userSign = 0;
        public event EventHandler UserSignChanged;
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (UserSignChanged != null && RaiseEvents)
                        UserSignChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _transfered = string.Empty;
        public event EventHandler TransferedChanged;
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                if (_transfered != value)
                {
                    _transfered = value;
                    if (TransferedChanged != null && RaiseEvents)
                        TransferedChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets midnight of the current day, captured when the object is constructed. CreateTime
        /// reads the clock separately via DateTime.Now, so the two can fall on different days if
        /// construction straddles midnight.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        public event EventHandler CreateDateChanged;
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime inequality compares ticks only and ignores Kind. A value with the same
                // ticks but a different Kind does not replace the stored one and raises no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents)
                        CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }
        private DateTime _createTime = DateTime.Now;
        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// Of the four DateTime properties, only CreateTime and UpdateTime carry TimeType. This
        /// separates them from the date-only CreateDate and UpdateDate, even though all four share
        /// the same type.
        /// </summary>
        [TimeType()]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (CreateTimeChanged != null && RaiseEvents)
                        CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Starts with the same construction-time defaults as the create pair. A new record
        /// therefore shows equal create and update stamps until they are set.
        /// </summary>
        private DateTime _updateDate = DateTime.Today;
        public event EventHandler UpdateDateChanged;
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (UpdateDateChanged != null && RaiseEvents)
                        UpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }
        private DateTime _updateTime = DateTime.Now;
        public event EventHandler UpdateTimeChanged;
        [TimeType()]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (UpdateTimeChanged != null && RaiseEvents)
                        UpdateTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _dataSource = string.Empty;
        public event EventHandler DataSourceChanged;
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (DataSourceChanged != null && RaiseEvents)
                        DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Holds any string, empty by default. The setter does not parse or validate it.
        /// </summary>
        private string _u_PFVersion = string.Empty;
        public event EventHandler U_PFVersionChanged;
        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (U_PFVersionChanged != null && RaiseEvents)
                        U_PFVersionChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _u_PFDBVersion = string.Empty;
        public event EventHandler U_PFDBVersionChanged;
        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set
            {
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    if (U_PFDBVersionChanged != null && RaiseEvents)
                        U_PFDBVersionChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Follows the same change-only, RaiseEvents-gated pattern as the other properties. Its
        /// allowed values are not checked here.
        /// </summary>
        private string _u_GrpType = string.Empty;
        public event EventHandler U_GrpTypeChanged;
        public string U_GrpType
        {
            get { return _u_GrpType; }
            set
            {
                if (_u_GrpType != value)
                {
                    _u_GrpType = value;
                    if (U_GrpTypeChanged != null && RaiseEvents)
                        U_GrpTypeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// The base constructor runs first. Assigning Childs and ChildDictionary afterwards
        /// replaces whatever the base may have put there.
        /// </summary>
        public LabourGroup() : base()
        {
            // Sets the inherited DocumentType so the base treats this record as master data.
            DocumentType = UDOTypes.MasterData;
            // Leaves the child collection empty, so this class itself registers no child tables.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // Uses the same literal for UDOCode and TableName. Changing one without the other
            // makes them diverge.
            UDOCode = "CT_PC_OLGR";
            TableName = "CT_PC_OLGR";
        }
    }
}

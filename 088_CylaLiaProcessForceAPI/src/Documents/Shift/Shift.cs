/*
 * Represents one shift record as master-data bean for the CT_PF_Shift object, stored in table
 * CT_PF_OSHF. Each property setter stores a new value only when it differs from the current one.
 * It then raises that property's own change event, but only if a handler is attached and
 * RaiseEvents is true. The constructor fixes the document type, the object code and the table
 * name, and gives the bean empty child collections. Before an add, BeforeAdd checks that U_ShfCode
 * and U_ShfName are filled. It then builds a code from TableName and Token, copies it into Code
 * and Name, and hands over to the base hook. BeforeUpdate repeats the checks but leaves Code
 * alone.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.Shift
{
    [RequireLicence(RequiredLicenceType.Master)]
    class Shift : UDOBean, IShift
    {
        #region privates

        /// <summary>
        /// String fields start as empty strings, not null, so a fresh Shift fails the IsNullOrEmpty
        /// checks in BeforeAdd and BeforeUpdate until U_ShfCode and U_ShfName are assigned.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// These defaults are taken once, when the instance is built: the dates get today's date at
        /// midnight and the times get the full current moment, date part included.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_ShfCode = string.Empty;
        private string _u_ShfName = string.Empty;
        private string _u_ShfRemarks = string.Empty;

        #endregion

        #region Code

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String inequality compares text, so assigning "A" over "A" does nothing.
                // Assigning null over the initial empty string counts as a change and fires the
                // event.
                if (_code != value)
                {
                    _code = value;
                    // The value is stored whether or not RaiseEvents is true; the flag only
                    // suppresses the notification, so listeners can miss changes made while it is
                    // off.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler CodeChanged;

        #endregion

        #region Name

        public string Name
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
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler NameChanged;

        #endregion

        #region DocEntry

        /// <summary>
        /// Unlike the string fields, this int has no explicit initializer and starts at 0; its
        /// backing field is declared after the property.
        /// </summary>
        public int DocEntry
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
                    if (DocEntryChanged != null && RaiseEvents)
                        DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Defaults to 0 until set; setting 0 on a fresh instance raises no DocEntryChanged,
        /// because the value does not differ.
        /// </summary>
        private int _docEntry;


        public event EventHandler DocEntryChanged;

        #endregion

        #region Canceled

        public string Canceled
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
                    if (CanceledChanged != null && RaiseEvents)
                        CanceledChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler CanceledChanged;

        #endregion

        #region Object

        public string Object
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
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler ObjectChanged;

        #endregion

        #region LogInst

        /// <summary>
        /// Follows the same compare, store and notify pattern as the other properties, here over an
        /// int that starts at 0.
        /// </summary>
        public int LogInst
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
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        private int _logInst;


        public event EventHandler LogInstChanged;

        #endregion

        #region UserSign

        /// <summary>
        /// Starts at 0 like DocEntry and LogInst, so assigning 0 on a new instance fires nothing.
        /// </summary>
        public int UserSign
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
                    if (UserSignChanged != null && RaiseEvents)
                        UserSignChanged(this, EventArgs.Empty);
                }
            }
        }
        private int _userSign;


        public event EventHandler UserSignChanged;

        #endregion

        #region Transfered

        public string Transfered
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
                    if (TransferedChanged != null && RaiseEvents)
                        TransferedChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler TransferedChanged;

        #endregion

        #region CreateDate

        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                // DateTime inequality compares ticks only and ignores Kind, so a local and a UTC
                // value with equal ticks count as equal and raise nothing.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents)
                        CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler CreateDateChanged;

        #endregion

        #region CreateTime

        /// <summary>
        /// The TimeType attribute is the only thing that sets this declaration apart from
        /// CreateDate. The field still holds a full DateTime from DateTime.Now.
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
                    if (CreateTimeChanged != null && RaiseEvents)
                        CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler CreateTimeChanged;

        #endregion

        #region UpdateDate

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
                    if (UpdateDateChanged != null && RaiseEvents)
                        UpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler UpdateDateChanged;

        #endregion

        #region UpdateTime

        /// <summary>
        /// Mirrors CreateTime, TimeType attribute included, and its default is likewise taken when
        /// the instance is constructed.
        /// </summary>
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
                    if (UpdateTimeChanged != null && RaiseEvents)
                        UpdateTimeChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler UpdateTimeChanged;

        #endregion

        #region DataSource

        public string DataSource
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
                    if (DataSourceChanged != null && RaiseEvents)
                        DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler DataSourceChanged;

        #endregion

        #region U_ShfCode

        /// <summary>
        /// U_ShfCode is one of the two fields that BeforeAdd and BeforeUpdate require to be
        /// non-empty.
        /// </summary>
        public string U_ShfCode
        {
            get
            {
                return _u_ShfCode;
            }
            set
            {
                if (_u_ShfCode != value)
                {
                    _u_ShfCode = value;
                    if (U_ShfCodeChanged != null && RaiseEvents)
                        U_ShfCodeChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_ShfCodeChanged;

        #endregion

        #region U_ShfName

        public string U_ShfName
        {
            get
            {
                return _u_ShfName;
            }
            set
            {
                if (_u_ShfName != value)
                {
                    _u_ShfName = value;
                    if (U_ShfNameChanged != null && RaiseEvents)
                        U_ShfNameChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_ShfNameChanged;

        #endregion

        #region U_ShfRemarks

        /// <summary>
        /// U_ShfRemarks is not checked by either hook, so it may stay empty.
        /// </summary>
        public string U_ShfRemarks
        {
            get
            {
                return _u_ShfRemarks;
            }
            set
            {
                if (_u_ShfRemarks != value)
                {
                    _u_ShfRemarks = value;
                    if (U_ShfRemarksChanged != null && RaiseEvents)
                        U_ShfRemarksChanged(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_ShfRemarksChanged;

        #endregion

        /// <summary>
        /// The base constructor runs first, then these assignments. TableName must be set here
        /// because GenerateCode reads it during BeforeAdd.
        /// </summary>
        public Shift()
            : base()
        {
            DocumentType = UDOTypes.MasterData;
            // Both dictionaries start empty, so this object declares no child tables.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();


            UDOCode = "CT_PF_Shift";
            TableName = "CT_PF_OSHF";
        }

        #region userMethods
        /// <summary>
        /// Throws a UDOException instead of returning false, so a missing field stops the add
        /// outright. Validation runs before GenerateCode, so no code is generated for a rejected
        /// record.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_ShfCode))
                throw new UDOException("Please fill the U_ShfCode field.", "Shift");

            if (string.IsNullOrEmpty(U_ShfName))
                throw new UDOException("Please fill the U_ShfName field.", "Shift");

            // The generated code overwrites any Code or Name set earlier. Both setters raise their
            // events here if RaiseEvents is on, CodeChanged before NameChanged.
            string code = GenerateCode();
            Code = code;
            Name = code;

            // Returns whatever the base hook decides, which runs after the fields above are set.
            return base.BeforeAdd();
        }

        /// <summary>
        /// Same two checks as BeforeAdd, but no new code is generated, so Code and Name keep the
        /// values assigned at add time.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_ShfCode))
                throw new UDOException("Please fill the U_ShfCode field.", "Shift");

            if (string.IsNullOrEmpty(U_ShfName))
                throw new UDOException("Please fill the U_ShfName field.", "Shift");

            // The base result is passed through unchanged once both fields are non-empty.
            return base.BeforeUpdate();
        }

        /// <summary>
        /// A new CodeGenerator is created on every call, built from TableName and passed the
        /// inherited Token, so its result depends on both values being set beforehand.
        /// </summary>
        private string GenerateCode()
        {
            return new CodeGenerator(TableName).GenerateCode(Token);
        }
        #endregion
    }
}

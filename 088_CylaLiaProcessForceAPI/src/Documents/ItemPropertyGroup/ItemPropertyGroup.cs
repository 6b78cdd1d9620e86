/*
 * Models a master-data user-defined object for an item property group: header fields that raise
 * change events, plus one child collection of subgroups. The constructor registers the subgroup
 * child under the key "ipgSubMtx" and maps the child table "CT_PF_IPG1" to that same key, and
 * Subgroups reads and writes through that entry. Before an add, the group code must be set, and
 * Code and Name both receive a code generated against the header table. Before an update, only the
 * group code is checked. Each property setter stores a value only when it differs, and raises its
 * event only when RaiseEvents is true and a handler is attached.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemPropertyGroup
{
    [RequireLicence(RequiredLicenceType.ProcessForceProduction)]
    class ItemPropertyGroup : UDOBean, IItemPropertyGroup
    {
        public IItemPropertyGroupSubgroups Subgroups
        {
            get
            {
                // The constructor always adds the "ipgSubMtx" entry, so the lookup finds it; the
                // as cast yields null instead of throwing when the current child is not an
                // IItemPropertyGroupSubgroups.
                var mtx = Childs["ipgSubMtx"].CurrentChild as IItemPropertyGroupSubgroups;
                return mtx;
            }
            set
            {
                // Replaces the current child inside the existing ChildBeans entry rather than the
                // entry itself, so the registration made in the constructor stays in place.
                Childs["ipgSubMtx"].CurrentChild = value;
            }
        }

        #region Constructor
        public ItemPropertyGroup()
        {
            DocumentType = UDOTypes.MasterData;
            // Childs is created fresh here, and the key used below must match the value in
            // ChildDictionary and the key read by Subgroups; renaming one without the others
            // breaks the link.
            Childs = new Dictionary<string, ChildBeans>();

            // The new child collection receives this instance as its parent.
            Childs.Add("ipgSubMtx", new ItemPropertyGroupSubgroups(true, this));

            ChildDictionary = new Dictionary<string, string>();
            // Links the child table name to the Childs key, so a row set for "CT_PF_IPG1" is
            // resolved to the subgroup collection.
            ChildDictionary.Add("CT_PF_IPG1", "ipgSubMtx");

            // UDOCode is also passed as the second argument of every UDOException thrown in this
            // class.
            UDOCode = "CT_PF_ItemPrpGrp";
            // TableName is the table handed to CodeGenerator when a new code is produced in
            // BeforeAdd.
            TableName = "CT_PF_OIPG";
            List_DynamicFields = new Dictionary<string, string>();
        }
        #endregion

        #region Overriden methods

        protected override bool BeforeAdd()
        {
            // The group code is validated before any code is generated, so a record without one
            // fails without calling the generator; failures throw rather than return false.
            if (string.IsNullOrEmpty(U_GrpCode))
            {
                throw new UDOException("The code value for an item property group must be defined.", UDOCode);
            }
            // A fresh generator is created for each add, and it uses the current Token; an empty
            // or null result is treated as a failure just below.
            string code = new CodeGenerator(TableName).GenerateCode(Token);
            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException("The code value could not be generated.", UDOCode);
            }
            // Code and Name receive the same value; for example, a generated "15" makes both "15",
            // and each setter can raise its own change event.
            Code = code;
            Name = code;

            // The base check runs only after Code and Name are assigned, so it sees the generated
            // values.
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            // Updates repeat the group-code rule but generate no new code, so the existing Code
            // and Name are kept.
            if (string.IsNullOrEmpty(U_GrpCode))
            {
                throw new UDOException("The code value for an item property group must be defined.", UDOCode);
            }
            return base.BeforeUpdate();
        }
        #endregion

        #region Fields
        private string _code = string.Empty;
        public event EventHandler CodeChanged;

        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning the current value again is a no-op, so no event fires; for strings,
                // this is an ordinal value comparison.
                if (_code != value)
                {
                    _code = value;
                    // The null check skips the call when nobody is subscribed, and RaiseEvents
                    // lets callers fill fields silently; every setter below follows this same
                    // pattern.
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
        /// DocEntry starts at 0 until a value is assigned.
        /// </summary>
        private int _docEntry = 0;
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
        /// Date defaults are taken when the instance is constructed: Today gives midnight of that
        /// day, while the time fields below use Now, including the clock time.
        /// </summary>
        private DateTime _createDate = System.DateTime.Today;
        public event EventHandler CreateDateChanged;

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents)
                        CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        private DateTime _createTime = System.DateTime.Now;
        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// Only CreateTime and UpdateTime carry TimeType, which sets them apart from the date-only
        /// CreateDate and UpdateDate that share the DateTime type.
        /// </summary>
        [TimeType]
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

        private DateTime _updateDate = System.DateTime.Today;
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

        private DateTime _updateTime = System.DateTime.Now;
        public event EventHandler UpdateTimeChanged;
        [TimeType]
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

        private string _u_GrpCode = string.Empty;
        public event EventHandler U_GrpCodeChanged;

        /// <summary>
        /// This is the field that both BeforeAdd and BeforeUpdate require to be non-empty; an empty
        /// string, which is also its default, makes either operation throw.
        /// </summary>
        public string U_GrpCode
        {
            get { return _u_GrpCode; }
            set
            {
                if (_u_GrpCode != value)
                {
                    _u_GrpCode = value;
                    if (U_GrpCodeChanged != null && RaiseEvents)
                        U_GrpCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        private string _u_GrpName = string.Empty;
        public event EventHandler U_GrpNameChanged;

        /// <summary>
        /// Unlike U_GrpCode, the name and description below are not checked before add or update
        /// and may stay empty.
        /// </summary>
        public string U_GrpName
        {
            get { return _u_GrpName; }
            set
            {
                if (_u_GrpName != value)
                {
                    _u_GrpName = value;
                    if (U_GrpNameChanged != null && RaiseEvents)
                        U_GrpNameChanged(this, EventArgs.Empty);
                }
            }
        }

        private string _u_GrpDescription = string.Empty;
        public event EventHandler U_GrpDescriptionChanged;

        public string U_GrpDescription
        {
            get { return _u_GrpDescription; }
            set
            {
                if (_u_GrpDescription != value)
                {
                    _u_GrpDescription = value;
                    if (U_GrpDescriptionChanged != null && RaiseEvents)
                        U_GrpDescriptionChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}

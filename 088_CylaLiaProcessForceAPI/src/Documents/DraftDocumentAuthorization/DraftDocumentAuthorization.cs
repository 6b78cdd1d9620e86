/*
 * Holds a master-data record that links an authorization flag to one document, identified by
 * U_DocEntry and U_DocType, and owns a single child collection of item codes. The constructor
 * fills in the object's UDO code, main table, child table mapping and child collection, and the
 * ItemCodes property reads and writes that collection through the shared Childs map. Before an
 * add, both document fields are checked, and then Code and Name receive the same newly generated
 * value before control passes to the base add hook. Before an update, the same two checks run and
 * nothing is generated. Each property setter stores a value only when it differs and raises the
 * matching change event only when RaiseEvents is true and a handler is attached.
 */
#region Imports

using System;
using System.Data.Common;

using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

#endregion

namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization
{
    [RequireLicence(RequiredLicenceType.uManager)]
    class DraftDocumentAuthorization : UDOBean, IDraftDocumentAuthorization
    {
        #region Initialization

        /// <summary>
        /// Exposes the current child of the "itemCodes" entry as the item-code interface. The `as`
        /// cast returns null rather than throwing when the current child is some other type, so
        /// callers should check for null.
        /// </summary>
        public IDraftDocumentAuthorizationItemCodes ItemCodes
        {
            get { return Childs["itemCodes"].CurrentChild as IDraftDocumentAuthorizationItemCodes; }
            // Replaces the current child of the same entry that the getter reads. Only the
            // CurrentChild of the existing ChildBeans is changed; the entry itself stays in
            // Childs.
            set { Childs["itemCodes"].CurrentChild = value; }
        }

        public DraftDocumentAuthorization()
        {
            DocumentType = UDOTypes.MasterData;
            // Maps child table names to child keys. The value "itemCodes" must match the key added
            // to Childs below and the key ItemCodes indexes; if they drift apart, the indexer in
            // ItemCodes throws KeyNotFoundException.
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();

            ChildDictionary.Add("CT_PF_DDA1", "itemCodes");
            // TableName is also the input that GenerateCode hands to CodeGenerator, so it has to
            // be set before any add runs.
            UDOCode = "CT_PF_DraftDocAuthor";
            TableName = "CT_PF_ODDA";
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            // Registers the one child collection under the key that ItemCodes reads, and passes
            // this instance to it.
            Childs.Add("itemCodes", new DraftDocumentAuthorizationItemCodes(true, this));


            // Starts with an empty dynamic-field map, so this object declares no dynamic fields of
            // its own.
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
        }

        #endregion

        protected override bool BeforeAdd()
        {
            try
            {
                // The document fields are checked before GenerateCode, so a record with a missing
                // reference throws before any code is requested. A value of zero or any negative
                // number, such as U_DocEntry = 0, is treated as missing and raises a UDOException.
                if (U_DocEntry <= 0) { throw new UDOException("The U_DocEntry property is required.", "DraftDocumentAuthorization"); };
                if (U_DocType <= 0) { throw new UDOException("The U_DocType property is required.", "DraftDocumentAuthorization"); };
                var code = GenerateCode();
                // Code and Name are both set from the one generated value, so a new record has
                // Name equal to Code. Both assignments go through the setters, so CodeChanged and
                // NameChanged fire when events are enabled.
                Code = code;
                Name = code;

                // Returns whatever the base hook decides once the local checks and code assignment
                // have succeeded.
                return base.BeforeAdd();
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the caught exception and keeps its original stack trace,
                // so callers see the UDOException or base-class failure unchanged.
                throw;
            }
        }

        protected override bool BeforeUpdate()
        {
            try
            {
                // Update repeats the add-time checks but does not call GenerateCode, so an updated
                // record keeps its existing Code and Name.
                if (U_DocEntry <= 0) { throw new UDOException("The U_DocEntry property is required.", "DraftDocumentAuthorization"); };
                if (U_DocType <= 0) { throw new UDOException("The U_DocType property is required.", "DraftDocumentAuthorization"); };
                return base.BeforeUpdate();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #region Functions

        private string GenerateCode()
        {
            // Builds the generator from this object's TableName and passes the instance's Token to
            // it. The code that comes back depends on that table name, so changing TableName
            // changes which codes are produced.
            var cg = new CodeGenerator(this.TableName);
            return cg.GenerateCode(this.Token);
        }

        #endregion

        #region Properties

        string _code = string.Empty;
        public string Code
        {
            get { return _code; }
            set
            {
                // An assignment of an equal string is a no-op and raises no event. The event also
                // stays silent when RaiseEvents is false or when no handler is attached, and the
                // null check prevents a NullReferenceException when nobody subscribes.
                if (_code != value)
                {
                    _code = value;
                    if (CodeChanged != null && RaiseEvents == true)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents == true)
                    {
                        NameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        int _docEntry;
        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (DocEntryChanged != null && RaiseEvents == true)
                    {
                        DocEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _canceled = string.Empty;
        public string Canceled
        {
            get { return _canceled; }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (CanceledChanged != null && RaiseEvents == true)
                    {
                        CanceledChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _object = string.Empty;
        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (ObjectChanged != null && RaiseEvents == true)
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        int _logInst;
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (LogInstChanged != null && RaiseEvents == true)
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        int _userSign;
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (UserSignChanged != null && RaiseEvents == true)
                    {
                        UserSignChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _transfered = string.Empty;
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                if (_transfered != value)
                {
                    _transfered = value;
                    if (TransferedChanged != null && RaiseEvents == true)
                    {
                        TransferedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to midnight of the day the instance is constructed, not the day it is saved,
        /// unless a caller or loader overwrites it.
        /// </summary>
        DateTime _createDate = DateTime.Today;
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents == true)
                    {
                        CreateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to the full clock time at construction. For example, an instance created at
        /// 14:05:30 carries that value until it is overwritten.
        /// </summary>
        DateTime _createTime = DateTime.Now;
        [TimeType()]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (CreateTimeChanged != null && RaiseEvents == true)
                    {
                        CreateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Like CreateDate, this starts as the construction date. Neither hook here refreshes it on
        /// update.
        /// </summary>
        DateTime _updateDate = DateTime.Today;
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (UpdateDateChanged != null && RaiseEvents == true)
                    {
                        UpdateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        DateTime _updateTime = DateTime.Now;
        [TimeType()]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (UpdateTimeChanged != null && RaiseEvents == true)
                    {
                        UpdateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _dataSource = string.Empty;
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (DataSourceChanged != null && RaiseEvents == true)
                    {
                        DataSourceChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Must be greater than zero, or both BeforeAdd and BeforeUpdate throw.
        /// </summary>
        int _u_DocEntry;
        public int U_DocEntry
        {
            get { return _u_DocEntry; }
            set
            {
                if (_u_DocEntry != value)
                {
                    _u_DocEntry = value;
                    if (U_DocEntryChanged != null && RaiseEvents == true)
                    {
                        U_DocEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as U_DocEntry: a value of zero or below fails both the add check and the
        /// update check.
        /// </summary>
        int _u_DocType;
        public int U_DocType
        {
            get { return _u_DocType; }
            set
            {
                if (_u_DocType != value)
                {
                    _u_DocType = value;
                    if (U_DocTypeChanged != null && RaiseEvents == true)
                    {
                        U_DocTypeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as a string that starts empty. Neither hook validates it, so an empty value
        /// passes both add and update.
        /// </summary>
        string _u_IsAuthorized = string.Empty;
        public string U_IsAuthorized
        {
            get { return _u_IsAuthorized; }
            set
            {
                if (_u_IsAuthorized != value)
                {
                    _u_IsAuthorized = value;
                    if (U_IsAuthorizedChanged != null && RaiseEvents == true)
                    {
                        U_IsAuthorizedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event is raised only from its matching setter, only on an actual value change, and
        /// only while RaiseEvents is true. Values assigned while RaiseEvents is false give
        /// subscribers no later notification.
        /// </summary>
        public event EventHandler CodeChanged;
        public event EventHandler NameChanged;
        public event EventHandler DocEntryChanged;
        public event EventHandler CanceledChanged;
        public event EventHandler ObjectChanged;
        public event EventHandler LogInstChanged;
        public event EventHandler UserSignChanged;
        public event EventHandler TransferedChanged;
        public event EventHandler CreateDateChanged;
        public event EventHandler CreateTimeChanged;
        public event EventHandler UpdateDateChanged;
        public event EventHandler UpdateTimeChanged;
        public event EventHandler DataSourceChanged;
        public event EventHandler U_DocEntryChanged;
        public event EventHandler U_DocTypeChanged;
        public event EventHandler U_IsAuthorizedChanged;

        #endregion
    }
}

/*
 * Holds one master-data record of a user-defined object stored in table CT_PF_OIHG, with each
 * column exposed as a property. Each setter stores the new value and raises its matching change
 * event only when the value differs from the stored one and RaiseEvents is true. The constructor
 * sets the base class metadata: document type, UDO code, table name and empty child and
 * dynamic-field dictionaries. Before an add, BeforeAdd requires U_GrpCode, gets a generated code
 * for the same table and copies it into both Code and Name, then defers to the base check. Before
 * an update, only U_GrpCode is required.
 */
using System;
using System.Collections.Generic;
using DIAPI = CylaLia.Core.DI;
using DIAttr=CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.ItemPhraseGroup
{
    [DIAttr.RequireLicence(RequiredLicenceType.Custom)]
    internal class ItemPhraseGroup : UDOBean, IItemPhraseGroup
    {
        /// <summary>
        /// String backing fields start as empty strings rather than null. Assigning null later
        /// still counts as a change, because null differs from the empty string.
        /// </summary>
        private string _code = string.Empty;

        public string Code
        {
            get { return _code; }
            set
            {
                // The guard uses ordinal string equality, so assigning the current value fires
                // nothing. For example, setting Code to "A" twice raises CodeChanged only once.
                if (this._code != value)
                {
                    this._code = value;
                    // An event fires only if it has a subscriber and RaiseEvents is true. The null
                    // check avoids a NullReferenceException when there are no handlers. The new
                    // value is stored even when events are suppressed.
                    if ((this.CodeChanged != null) && (RaiseEvents))
                        this.CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CodeChanged;

        private string _name = string.Empty;

        public string Name
        {
            get { return _name; }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    if ((this.NameChanged != null) && (RaiseEvents))
                        this.NameChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler NameChanged;

        private Int32 _docEntry;
        /// <summary>
        /// The field defaults to 0, so assigning 0 to a fresh instance raises no DocEntryChanged.
        /// </summary>
        public Int32 DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    if ((this.DocEntryChanged != null) && (RaiseEvents))
                        this.DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DocEntryChanged;

        private string _canceled = string.Empty;

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if ((this.CanceledChanged != null) && (RaiseEvents))
                        this.CanceledChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CanceledChanged;

        private string _object = string.Empty;

        public string Object
        {
            get { return _object; }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if ((this.ObjectChanged != null) && (RaiseEvents))
                        this.ObjectChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ObjectChanged;

        private int _logInst = 0;
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if ((this.LogInstChanged != null) && (RaiseEvents))
                        this.LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LogInstChanged;

        private int _userSign = 0;
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (this._userSign != value)
                {
                    this._userSign = value;
                    if ((this.UserSignChanged != null) && (RaiseEvents))
                        this.UserSignChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UserSignChanged;

        private string _transfered = string.Empty;

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if ((this.TransferedChanged != null) && (RaiseEvents))
                        this.TransferedChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler TransferedChanged;


        /// <summary>
        /// Defaults to midnight of the day the instance is constructed, because DateTime.Today
        /// carries no time part.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        public System.DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime inequality compares ticks, so values that differ by only a millisecond
                // still count as a change and raise the event.
                if (this._createDate != value)
                {
                    this._createDate = value;
                    if ((this.CreateDateChanged != null) && (RaiseEvents))
                        this.CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreateDateChanged;


        /// <summary>
        /// Unlike the date fields, this one defaults to the full current date and time at
        /// construction.
        /// </summary>
        private DateTime _createTime = DateTime.Now;
        [DIAttr.TimeType]
        public System.DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (this._createTime != value)
                {
                    this._createTime = value;
                    if ((this.CreateTimeChanged != null) && (RaiseEvents))
                        this.CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreateTimeChanged;

        private DateTime _updateDate = DateTime.Today;
        public System.DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    if ((this.UpdateDateChanged != null) && (RaiseEvents))
                        this.UpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdateDateChanged;

        /// <summary>
        /// Like CreateTime, this defaults to the current date and time at construction.
        /// </summary>
        private DateTime _updateTime = DateTime.Now;
        [DIAttr.TimeType]
        public System.DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    if ((this.UpdateTimeChanged != null) && (RaiseEvents))
                        this.UpdateTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdateTimeChanged;

        private string _dataSource = string.Empty;
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if ((this.DataSourceChanged != null) && (RaiseEvents))
                        this.DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DataSourceChanged;

        private string _u_GrpCode = string.Empty;
        /// <summary>
        /// Both BeforeAdd and BeforeUpdate reject the record when this value is null or empty.
        /// </summary>
        public string U_GrpCode
        {
            get { return _u_GrpCode; }
            set
            {
                if (this._u_GrpCode != value)
                {
                    this._u_GrpCode = value;
                    if ((this.U_GrpCodeChanged != null) && (RaiseEvents))
                        this.U_GrpCodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_GrpCodeChanged;

        private string _u_GrpName = string.Empty;
        public string U_GrpName
        {
            get { return _u_GrpName; }
            set
            {
                if (this._u_GrpName != value)
                {
                    this._u_GrpName = value;
                    if ((this.U_GrpNameChanged != null) && (RaiseEvents))
                        this.U_GrpNameChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_GrpNameChanged;

        private string _u_GrpDescription = string.Empty;
        public string U_GrpDescription
        {
            get { return _u_GrpDescription; }
            set
            {
                if (this._u_GrpDescription != value)
                {
                    this._u_GrpDescription = value;
                    if ((this.U_GrpDescriptionChanged != null) && (RaiseEvents))
                        this.U_GrpDescriptionChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_GrpDescriptionChanged;

        /// <summary>
        /// Sets the base class metadata that ties this bean to its UDO code and table. The same
        /// table name is passed to the code generator in BeforeAdd.
        /// </summary>
        public ItemPhraseGroup()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_ItemPhGrp";
            TableName = "CT_PF_OIHG";
            List_DynamicFields = new Dictionary<string, string>();
        }

        protected override bool BeforeAdd()
        {
            try
            {
                // A null or empty group code stops the add with a translated message, passing the
                // UDO code as the exception's second argument.
                if (string.IsNullOrEmpty(U_GrpCode))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemPhrasesGroupGroupNotFilled"), UDOCode);
                }

                // Requests a new code from a generator bound to this table, using the bean's
                // Token.
                var code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OIHG").GenerateCode(this.Token);

                // A null or empty result aborts the add before Code or Name are touched. In that
                // case the properties keep whatever values they held.
                if (string.IsNullOrEmpty(code))
                {
                    // Unlike the group-code check, this throw passes an untranslated message and a
                    // fixed string as its second argument instead of UDOCode.
                    throw new UDOException("The code value could not be generated.", "CT_PF_PF_UDO_CODE");
                }

                // Code and Name both receive the generated value, overwriting any earlier value.
                // CodeChanged and NameChanged are raised if events are enabled and the value
                // differs.
                Code = code;
                Name = code;

                // The base check runs only after validation and code assignment succeed, so it
                // sees the generated Code and Name. Its result becomes this hook's result.
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                // The bare throw rethrows any exception unchanged, keeping its original stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// Only the group-code check is repeated here. Code and Name are not regenerated, so an
        /// update keeps the code assigned when the record was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(U_GrpCode))
                {
                    // Uses the same translated message and UDO code as the add check, so a missing
                    // group code reads the same on add and update.
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemPhrasesGroupGroupNotFilled"), UDOCode);
                }

                // Returns the base update check's result unchanged once the group code is present.
                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                // As in BeforeAdd, exceptions from the check or from the base hook propagate to
                // the caller unchanged.
                throw;
            }
        }
    }
}

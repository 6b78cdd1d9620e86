/*
 * Holds one master-data record of the CT_PF_ItemGrpGrp user-defined object, stored in table
 * CT_PF_OIGG, as a bean built on UDOBean. The constructor fills in the object's metadata. The add
 * and update hooks check the record before handing control to the base class. On add, the record
 * also receives a code from CodeGenerator, which becomes both Code and Name. Each property setter
 * stores a value only when it differs and then raises the matching change event, so listeners hear
 * about real changes only.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemGroupGroup
{
    using System;
    using System.Collections.Generic;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Documents;

    [RequireLicence(RequiredLicenceType.MasterData)]
    class ItemGroupGroup : UDOBean, IItemGroupGroup
    {
        /// <summary>
        /// Code and Name start empty; BeforeAdd overwrites both with the same generated value, so
        /// anything assigned to them before an add is lost.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;

        private string _canceled = string.Empty;
        private string _object = string.Empty;

        private string _transfered = string.Empty;
        /// <summary>
        /// The date and time stamps default to the moment the bean is built. For a bean created at
        /// 14:05, CreateDate holds that day at 00:00 and CreateTime holds that day at 14:05.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        /// <summary>
        /// U_GrpCode is the only field that both BeforeAdd and BeforeUpdate require to be
        /// non-empty.
        /// </summary>
        private string _u_GrpCode = string.Empty;
        private string _u_GrpName = string.Empty;
        private string _u_GrpDescription = string.Empty;

        /// <summary>
        /// Sets the document type, UDO code and table name, and starts the child, child-name and
        /// dynamic-field dictionaries empty, so a new bean carries no child collections.
        /// </summary>
        public ItemGroupGroup()
        {
            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new Dictionary<string, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();
            // The UDOCode set here is also passed as the second argument of every UDOException
            // thrown in this class.
            this.UDOCode = "CT_PF_ItemGrpGrp";
            this.TableName = "CT_PF_OIGG";
            this.List_DynamicFields = new Dictionary<string, string>();
        }

        /// <summary>
        /// Runs in a fixed order: validate U_GrpCode, generate a code, copy it into Code and Name,
        /// then run the base hook. A failure at any step throws, so later steps do not run.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                // IsNullOrEmpty treats a string of only spaces as filled, so such a value passes
                // this check.
                if (string.IsNullOrEmpty(this.U_GrpCode)) 
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemGroupGroupCodeFill"), UDOCode);
                }
                // The generator gets the table name as a literal, the same value the constructor
                // assigns to TableName, together with the bean's Token.
                var code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OIGG").GenerateCode(this.Token);
                if (string.IsNullOrEmpty(code))
                {
                    // This message is a fixed English string, unlike the translated message used
                    // for the U_GrpCode check.
                    throw new UDOException("The code value could not be generated.", UDOCode);
                }
                // Assigning Code and then Name can raise CodeChanged and NameChanged, in that
                // order, when RaiseEvents is set and each value really changes.
                Code = code;
                Name = code;

                // The base hook runs only after validation and code generation have succeeded, and
                // its result becomes this method's result.
                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                // A bare throw passes the original exception on unchanged, with its stack trace
                // kept.
                throw;
            }
        }

        /// <summary>
        /// Update only repeats the U_GrpCode check; no new code is generated, so Code and Name keep
        /// their stored values.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
               if (string.IsNullOrEmpty(this.U_GrpCode))
               {
                   throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemGroupGroupCodeFill"), UDOCode);
               }

                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Every property follows the same pattern: compare, store, then raise the event only when
        /// a handler is attached and RaiseEvents is true. Assigning the current value does nothing,
        /// and string comparison here is by value, not by reference.
        /// </summary>
        public string Code { get { return _code; } set { if (_code != value) { _code = value; if (mCodeChanged != null && RaiseEvents) mCodeChanged(this, EventArgs.Empty); } } }
        public string Name { get { return _name; } set { if (_name != value) { _name = value; if (mNameChanged != null && RaiseEvents) mNameChanged(this, EventArgs.Empty); } } }
        /// <summary>
        /// DocEntry, LogInst and UserSign read fields declared in the Events region; these stay 0
        /// until they are assigned.
        /// </summary>
        public int DocEntry { get { return _docEntry; } set { if (_docEntry != value) { _docEntry = value; if (mDocEntryChanged != null && RaiseEvents) mDocEntryChanged(this, EventArgs.Empty); } } }
        public string Canceled { get { return _canceled; } set { if (_canceled != value) { _canceled = value; if (mCanceledChanged != null && RaiseEvents) mCanceledChanged(this, EventArgs.Empty); } } }
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (mObjectChanged != null && RaiseEvents) mObjectChanged(this, EventArgs.Empty); } } }
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (mLogInstChanged != null && RaiseEvents) mLogInstChanged(this, EventArgs.Empty); } } }
        public int UserSign { get { return _userSign; } set { if (_userSign != value) { _userSign = value; if (mUserSignChanged != null && RaiseEvents) mUserSignChanged(this, EventArgs.Empty); } } }
        public string Transfered { get { return _transfered; } set { if (_transfered != value) { _transfered = value; if (mTransferedChanged != null && RaiseEvents) mTransferedChanged(this, EventArgs.Empty); } } }
        /// <summary>
        /// DateTime comparison checks the full value, so setting CreateDate to the same day at a
        /// different time still counts as a change and raises the event.
        /// </summary>
        public DateTime CreateDate { get { return _createDate; } set { if (_createDate != value) { _createDate = value; if (mCreateDateChanged != null && RaiseEvents) mCreateDateChanged(this, EventArgs.Empty); } } }
        [TimeType()]
        public DateTime CreateTime { get { return _createTime; } set { if (_createTime != value) { _createTime = value; if (mCreateTimeChanged != null && RaiseEvents) mCreateTimeChanged(this, EventArgs.Empty); } } }
        public DateTime UpdateDate { get { return _updateDate; } set { if (_updateDate != value) { _updateDate = value; if (mUpdateDateChanged != null && RaiseEvents) mUpdateDateChanged(this, EventArgs.Empty); } } }
        [TimeType()]
        public DateTime UpdateTime { get { return _updateTime; } set { if (_updateTime != value) { _updateTime = value; if (mUpdateTimeChanged != null && RaiseEvents) mUpdateTimeChanged(this, EventArgs.Empty); } } }
        public string DataSource { get { return _dataSource; } set { if (_dataSource != value) { _dataSource = value; if (mDataSourceChanged != null && RaiseEvents) mDataSourceChanged(this, EventArgs.Empty); } } }
        public string U_GrpCode { get { return _u_GrpCode; } set { if (_u_GrpCode != value) { _u_GrpCode = value; if (mU_GrpCodeChanged != null && RaiseEvents) mU_GrpCodeChanged(this, EventArgs.Empty); } } }
        public string U_GrpName { get { return _u_GrpName; } set { if (_u_GrpName != value) { _u_GrpName = value; if (mU_GrpNameChanged != null && RaiseEvents) mU_GrpNameChanged(this, EventArgs.Empty); } } }
        public string U_GrpDescription { get { return _u_GrpDescription; } set { if (_u_GrpDescription != value) { _u_GrpDescription = value; if (mU_GrpDescriptionChanged != null && RaiseEvents) mU_GrpDescriptionChanged(this, EventArgs.Empty); } } }


        /// <summary>
        /// The events use explicit add and remove accessors over the private delegate fields, so
        /// the setters can test those fields for null and invoke them directly.
        /// </summary>
        public event EventHandler CodeChanged { add { mCodeChanged += value; } remove { mCodeChanged -= value; } }
        public event EventHandler NameChanged { add { mNameChanged += value; } remove { mNameChanged -= value; } }
        public event EventHandler DocEntryChanged { add { mDocEntryChanged += value; } remove { mDocEntryChanged -= value; } }
        public event EventHandler CanceledChanged { add { mCanceledChanged += value; } remove { mCanceledChanged -= value; } }
        public event EventHandler ObjectChanged { add { mObjectChanged += value; } remove { mObjectChanged -= value; } }
        public event EventHandler LogInstChanged { add { mLogInstChanged += value; } remove { mLogInstChanged -= value; } }
        public event EventHandler UserSignChanged { add { mUserSignChanged += value; } remove { mUserSignChanged -= value; } }
        public event EventHandler TransferedChanged { add { mTransferedChanged += value; } remove { mTransferedChanged -= value; } }
        public event EventHandler CreateDateChanged { add { mCreateDateChanged += value; } remove { mCreateDateChanged -= value; } }
        public event EventHandler CreateTimeChanged { add { mCreateTimeChanged += value; } remove { mCreateTimeChanged -= value; } }
        public event EventHandler UpdateDateChanged { add { mUpdateDateChanged += value; } remove { mUpdateDateChanged -= value; } }
        public event EventHandler UpdateTimeChanged { add { mUpdateTimeChanged += value; } remove { mUpdateTimeChanged -= value; } }
        public event EventHandler DataSourceChanged { add { mDataSourceChanged += value; } remove { mDataSourceChanged -= value; } }
        public event EventHandler U_GrpCodeChanged { add { mU_GrpCodeChanged += value; } remove { mU_GrpCodeChanged -= value; } }
        public event EventHandler U_GrpNameChanged { add { mU_GrpNameChanged += value; } remove { mU_GrpNameChanged -= value; } }
        public event EventHandler U_GrpDescriptionChanged { add { mU_GrpDescriptionChanged += value; } remove { mU_GrpDescriptionChanged -= value; } }

        #region Events
        /// <summary>
        /// Each delegate field stays null until a handler subscribes through its event, and the
        /// setters skip raising the event while it is null.
        /// </summary>
        private System.EventHandler mCodeChanged;
        private System.EventHandler mNameChanged;
        private int _docEntry;
        private System.EventHandler mDocEntryChanged;
        private System.EventHandler mCanceledChanged;
        private System.EventHandler mObjectChanged;
        private int _logInst;
        private System.EventHandler mLogInstChanged;
        private int _userSign;
        private System.EventHandler mUserSignChanged;
        private System.EventHandler mTransferedChanged;
        private System.EventHandler mCreateDateChanged;
        private System.EventHandler mCreateTimeChanged;
        private System.EventHandler mUpdateDateChanged;
        private System.EventHandler mUpdateTimeChanged;
        private System.EventHandler mDataSourceChanged;
        private System.EventHandler mU_GrpCodeChanged;
        private System.EventHandler mU_GrpNameChanged;
        private System.EventHandler mU_GrpDescriptionChanged;
        #endregion
    }
}

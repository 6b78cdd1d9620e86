/*
 * Models a reason group master-data record stored in the CT_PF_ORSGRP table under the
 * CT_PF_ReasonGroups UDO code. Each property setter stores a new value only when it differs from
 * the current one. It then raises that property's own Changed event, but only if a handler is
 * attached and the inherited RaiseEvents flag is set. The constructor sets up the UDOBean base
 * with document type, empty child and dynamic-field maps, UDO code and table name. Before an add,
 * the override requires a reason group code, fills Code and Name with one generated value, and
 * then returns the base class's result.
 */
namespace CylaLia.ProcessForce.API.Documents.ReasonGroup
{
    using CylaLia.ProcessForce.API.Core;
    using System;
    using System.Collections.Generic;
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.Standard)]
    internal class ReasonGroup : UDOBean, IReasonGroup
    {
        /// <summary>
        /// Backing fields start at string.Empty, not null, so a new instance reads as empty text.
        /// </summary>
        private string _code = string.Empty;

        public event EventHandler CodeChanged;

        /// <summary>
        /// Every property follows this pattern. Setting Code to "A" twice raises CodeChanged only
        /// once, because the second assignment equals the stored value. When RaiseEvents is false
        /// the value is still stored, but no event fires.
        /// </summary>
        public string Code { get => _code; set { if (_code != value) { _code = value; if (CodeChanged != null && RaiseEvents) CodeChanged.Invoke(this, EventArgs.Empty); } } }
        private string _name = string.Empty;

        public event EventHandler NameChanged;

        public string Name { get => _name; set { if (_name != value) { _name = value; if (NameChanged != null && RaiseEvents) NameChanged.Invoke(this, EventArgs.Empty); } } }
        private int _docEntry = 0;

        public event EventHandler DocEntryChanged;

        /// <summary>
        /// Numeric fields start at 0.
        /// </summary>
        public int DocEntry { get => _docEntry; set { if (_docEntry != value) { _docEntry = value; if (DocEntryChanged != null && RaiseEvents) DocEntryChanged.Invoke(this, EventArgs.Empty); } } }
        private string _canceled = string.Empty;

        public event EventHandler CanceledChanged;

        public string Canceled { get => _canceled; set { if (_canceled != value) { _canceled = value; if (CanceledChanged != null && RaiseEvents) CanceledChanged.Invoke(this, EventArgs.Empty); } } }
        private string _object = string.Empty;

        public event EventHandler ObjectChanged;

        public string Object { get => _object; set { if (_object != value) { _object = value; if (ObjectChanged != null && RaiseEvents) ObjectChanged.Invoke(this, EventArgs.Empty); } } }
        private int _logInst = 0;

        public event EventHandler LogInstChanged;

        public int LogInst { get => _logInst; set { if (_logInst != value) { _logInst = value; if (LogInstChanged != null && RaiseEvents) LogInstChanged.Invoke(this, EventArgs.Empty); } } }
        private int _userSign = 0;

        public event EventHandler UserSignChanged;

        public int UserSign { get => _userSign; set { if (_userSign != value) { _userSign = value; if (UserSignChanged != null && RaiseEvents) UserSignChanged.Invoke(this, EventArgs.Empty); } } }
        private string _transfered = string.Empty;

        public event EventHandler TransferedChanged;

        public string Transfered { get => _transfered; set { if (_transfered != value) { _transfered = value; if (TransferedChanged != null && RaiseEvents) TransferedChanged.Invoke(this, EventArgs.Empty); } } }
        /// <summary>
        /// CreateDate and UpdateDate start at today's date with midnight time (DateTime.Today).
        /// CreateTime and UpdateTime start at the full current moment (DateTime.Now). Each instance
        /// captures these when it is constructed.
        /// </summary>
        private DateTime _createDate = DateTime.Today;

        public event EventHandler CreateDateChanged;

        public DateTime CreateDate { get => _createDate; set { if (_createDate != value) { _createDate = value; if (CreateDateChanged != null && RaiseEvents) CreateDateChanged.Invoke(this, EventArgs.Empty); } } }
        private DateTime _createTime = DateTime.Now;

        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// Only the time properties carry the TimeType attribute. Code that reads attributes can
        /// therefore tell them apart from the matching date properties.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime { get => _createTime; set { if (_createTime != value) { _createTime = value; if (CreateTimeChanged != null && RaiseEvents) CreateTimeChanged.Invoke(this, EventArgs.Empty); } } }
        private DateTime _updateDate = DateTime.Today;

        public event EventHandler UpdateDateChanged;

        public DateTime UpdateDate { get => _updateDate; set { if (_updateDate != value) { _updateDate = value; if (UpdateDateChanged != null && RaiseEvents) UpdateDateChanged.Invoke(this, EventArgs.Empty); } } }
        private DateTime _updateTime = DateTime.Now;

        public event EventHandler UpdateTimeChanged;
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime { get => _updateTime; set { if (_updateTime != value) { _updateTime = value; if (UpdateTimeChanged != null && RaiseEvents) UpdateTimeChanged.Invoke(this, EventArgs.Empty); } } }
        private string _dataSource = string.Empty;

        public event EventHandler DataSourceChanged;

        public string DataSource { get => _dataSource; set { if (_dataSource != value) { _dataSource = value; if (DataSourceChanged != null && RaiseEvents) DataSourceChanged.Invoke(this, EventArgs.Empty); } } }
        private string _u_PFVersion = string.Empty;

        public event EventHandler U_PFVersionChanged;

        public string U_PFVersion { get => _u_PFVersion; set { if (_u_PFVersion != value) { _u_PFVersion = value; if (U_PFVersionChanged != null && RaiseEvents) U_PFVersionChanged.Invoke(this, EventArgs.Empty); } } }
        private string _u_PFDBVersion = string.Empty;

        public event EventHandler U_PFDBVersionChanged;

        public string U_PFDBVersion { get => _u_PFDBVersion; set { if (_u_PFDBVersion != value) { _u_PFDBVersion = value; if (U_PFDBVersionChanged != null && RaiseEvents) U_PFDBVersionChanged.Invoke(this, EventArgs.Empty); } } }
        private string _u_ReasonGrpCode = string.Empty;

        public event EventHandler U_ReasonGrpCodeChanged;

        /// <summary>
        /// This is the one field BeforeAdd insists on. A null or empty value makes the add fail.
        /// </summary>
        public string U_ReasonGrpCode { get => _u_ReasonGrpCode; set { if (_u_ReasonGrpCode != value) { _u_ReasonGrpCode = value; if (U_ReasonGrpCodeChanged != null && RaiseEvents) U_ReasonGrpCodeChanged.Invoke(this, EventArgs.Empty); } } }
        private string _u_ReasonGrpDesc = string.Empty;

        public event EventHandler U_ReasonGrpDescChanged;

        public string U_ReasonGrpDesc { get => _u_ReasonGrpDesc; set { if (_u_ReasonGrpDesc != value) { _u_ReasonGrpDesc = value; if (U_ReasonGrpDescChanged != null && RaiseEvents) U_ReasonGrpDescChanged.Invoke(this, EventArgs.Empty); } } }

        /// <summary>
        /// Instances are configured as master data with no child tables. Childs, ChildDictionary
        /// and List_DynamicFields all start empty, and nothing in this class fills them.
        /// </summary>
        public ReasonGroup()
        {
            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new Dictionary<string, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();
            this.UDOCode = "CT_PF_ReasonGroups";
            this.TableName = "CT_PF_ORSGRP";
            this.List_DynamicFields = new Dictionary<string, string>();
        }

        protected override bool BeforeAdd()
        {
            // The check reads the backing field directly, so it sees exactly what was last
            // assigned through U_ReasonGrpCode.
            if (string.IsNullOrEmpty(this._u_ReasonGrpCode))
            {
                // The exception carries the UDO code from the base class alongside the message.
                throw new UDOException("ReasonGroupCode field cannot be empty", base.UDOCode);
            }
            // A fresh code is generated on every add, so any Code set by the caller beforehand is
            // discarded.
            string newCode = this.GenerateCodeValue();
            // Writing the backing fields directly bypasses the setters, so CodeChanged and
            // NameChanged are not raised for the generated value. Code and Name end up identical.
            this._code = newCode;
            this._name = newCode;
            // Returning the base result means the base class's own checks still decide whether the
            // add proceeds.
            return base.BeforeAdd();
        }

        private string GenerateCodeValue()
        {
            // A new generator is created per call for the CT_PF_ORSGRP table and given the
            // inherited Token.
            return new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_ORSGRP").GenerateCode(this.Token);
        }
    }
}

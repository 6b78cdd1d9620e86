/*
 * Represents a resource group as a master-data user-defined object whose values sit in private
 * fields behind properties that raise a change event when the value differs and RaiseEvents is
 * true. The constructor sets the document type, the empty child collections, the UDO code and the
 * table name. Before an add, both group fields must be filled, and a generated code is then
 * written into Code and Name. Before an update, the group code may change only if no row in
 * @CT_PF_ORSC still points at the stored code. The same reference check decides deletion.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;


namespace CylaLia.ProcessForce.API.Documents.ResourceGroup
{
    [PostSharp.Patterns.Diagnostics.Log]
    [RequireLicence (RequiredLicenceType.LowVolume )]
    class ResourceGroup : UDOBean, IResourceGroup
    {
        #region column fields

        /// <summary>
        /// Strings start empty rather than null, so the != comparisons in the setters and the
        /// IsNullOrEmpty checks work on a fresh object.
        /// </summary>
        private string _code = String.Empty;
        private string _name = String.Empty;
        private int _docEntry;
        private string _canceled = String.Empty;
        private string _object = String.Empty;
        private int _logInst;
        private int _userSign;
        private string _transfered = String.Empty;
        /// <summary>
        /// The date fields start at today's date with a midnight time, and the time fields start at
        /// the full current instant, both taken when the object is constructed.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = String.Empty;
        private string _u_RscGrpCode = String.Empty;
        private string _u_RscGrpName = String.Empty;
        #region properties

        /// <summary>
        /// Each property follows one pattern: assigning an equal value does nothing, and a
        /// different value is stored first, then the event fires only if it has subscribers and
        /// RaiseEvents is true.
        /// </summary>
        public event EventHandler CodeChanged; public string Code
        {
            get { return (this._code); }
            set
            {
                if (this._code != value)
                {
                    this._code = value;
                    if (CodeChanged != null && RaiseEvents == true)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler NameChanged; public string Name
        {
            get { return (this._name); }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    if (NameChanged != null && RaiseEvents == true)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DocEntryChanged; public int DocEntry
        {
            get { return (this._docEntry); }
            set
            {
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    if (DocEntryChanged != null && RaiseEvents == true)
                        DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CanceledChanged; public string Canceled
        {
            get { return (this._canceled); }
            set
            {
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if (CanceledChanged != null && RaiseEvents == true)
                        CanceledChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ObjectChanged; public string Object
        {
            get { return (this._object); }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if (ObjectChanged != null && RaiseEvents == true)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LogInstChanged; public int LogInst
        {
            get { return (this._logInst); }
            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (LogInstChanged != null && RaiseEvents == true)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UserSignChanged; public int UserSign
        {
            get { return (this._userSign); }
            set
            {
                if (this._userSign != value)
                {
                    this._userSign = value;
                    if (UserSignChanged != null && RaiseEvents == true)
                        UserSignChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler TransferedChanged; public string Transfered
        {
            get { return (this._transfered); }
            set
            {
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if (TransferedChanged != null && RaiseEvents == true)
                        TransferedChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreateDateChanged; public DateTime CreateDate
        {

            get { return (this._createDate); }

            set
            {
                if (this._createDate != value)
                {
                    this._createDate = value;
                    if (CreateDateChanged != null && RaiseEvents == true)
                        CreateDateChanged(this, EventArgs.Empty);
                }
            }

        }
        /// <summary>
        /// CreateTime holds a DateTime like CreateDate but carries the TimeType attribute, unlike
        /// the date properties.
        /// </summary>
        public event EventHandler CreateTimeChanged; [TimeType]
        public DateTime CreateTime
        {

            get { return (this._createTime); }

            set
            {
                if (this._createTime != value)
                {
                    this._createTime = value;
                    if (CreateTimeChanged != null && RaiseEvents == true)
                        CreateTimeChanged(this, EventArgs.Empty);
                }
            }

        }
        public event EventHandler UpdateDateChanged; public DateTime UpdateDate
        {

            get { return (this._updateDate); }

            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    if (UpdateDateChanged != null && RaiseEvents == true)
                        UpdateDateChanged(this, EventArgs.Empty);
                }
            }

        }
        public event EventHandler UpdateTimeChanged; [TimeType]
        public DateTime UpdateTime
        {

            get { return (this._updateTime); }

            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    if (UpdateTimeChanged != null && RaiseEvents == true)
                        UpdateTimeChanged(this, EventArgs.Empty);
                }
            }

        }
        public event EventHandler DataSourceChanged; public string DataSource
        {
            get { return (this._dataSource); }
            set
            {
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if (DataSourceChanged != null && RaiseEvents == true)
                        DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_RscGrpCodeChanged; public string U_RscGrpCode
        {
            get { return (this._u_RscGrpCode); }
            set
            {
                if (this._u_RscGrpCode != value)
                {
                    this._u_RscGrpCode = value;
                    if (U_RscGrpCodeChanged != null && RaiseEvents == true)
                        U_RscGrpCodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_RscGrpNameChanged; public string U_RscGrpName
        {
            get { return (this._u_RscGrpName); }
            set
            {
                if (this._u_RscGrpName != value)
                {
                    this._u_RscGrpName = value;
                    if (U_RscGrpNameChanged != null && RaiseEvents == true)
                        U_RscGrpNameChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Sets the values that later steps read: TableName feeds GenerateCode, and UDOCode is
        /// passed to the exception thrown in BeforeUpdate.
        /// </summary>
        public ResourceGroup()
        {
            // set the doc Type
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            // Starts with empty child and child-name dictionaries, so nothing is registered under
            // them here.
            this.Childs = new Dictionary<string, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();
            // this is the name under which the udo should be register in company database. Also matches UDO defineition in
            // studio 
            this.UDOCode = "CT_PF_ResourceGroup";
            this.TableName = "CT_PF_ORGR";
        }

        public override bool CanDelete()
        {
            QueryManager qm = new QueryManager();
            // Builds a single-column query that selects and filters on U_RscGrpCode, with the code
            // passed as the parameter below.
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleResultFields("U_RscGrpCode");
            qm.SetSimpleWhereFields("U_RscGrpCode");
            // The using block disposes the recordset on both exits, including the early return
            // false.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, U_RscGrpCode))
            {
                if (rs.RecordCount > 0)
                {
                    // The translated message is left in _Error for the caller, and the method
                    // reports the failure only through its false result.
                    this._Error = Translation.GetTranslatedMessage("CT_PF_RScGrp_DELMsg");

                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Runs the same reference check as the override, but for any code given by the caller.
        /// BeforeUpdate uses it to test the stored value instead of the edited one.
        /// </summary>
        public bool CanDelete(String cd)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleResultFields("U_RscGrpCode");
            qm.SetSimpleWhereFields("U_RscGrpCode");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, cd))
            {
                if (rs.RecordCount > 0)
                {
                    this._Error = Translation.GetTranslatedMessage("CT_PF_RScGrp_DELMsg");

                    return false;
                }
            }

            return true;

        }
        /// <summary>
        /// Validation comes before code generation, so a missing field throws and leaves Code and
        /// Name as they were.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (String.IsNullOrEmpty(U_RscGrpCode))
                throw new UDOException("Please fill the U_RscGrpCode field.", "ResourceGroup");
            if (String.IsNullOrEmpty(U_RscGrpName))
                throw new UDOException("Please fill the U_RscGrpName field.", "ResourceGroup");
            // Code and Name both receive the same generated value, and each assignment may raise
            // CodeChanged and NameChanged.
            String c = GenerateCode();
            // asign to code
            this.Code = c;
            // asign to name 
            this.Name = c;

          
            // Only reached when both fields are filled, so the result of base.BeforeAdd is
            // returned as is.
            return base.BeforeAdd();
        }
        /// <summary>
        /// Repeats the required-field checks of BeforeAdd but keeps the existing Code, then guards
        /// against renaming a group code that other rows still reference.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (String.IsNullOrEmpty(U_RscGrpCode))
                throw new UDOException("Please fill the U_RscGrpCode field.", "ResourceGroup");
            if (String.IsNullOrEmpty(U_RscGrpName))
                throw new UDOException("Please fill the U_RscGrpName field.", "ResourceGroup");

            // Reads the U_RscGrpCode value currently stored in @CT_PF_ORGR for this record's Code,
            // so the edited value can be compared with it.
            String oldValue = ItemUtils.GetOldValueFromDataBase(this.Token, this.Code, "@CT_PF_ORGR", "U_RscGrpCode");

            // The && short-circuits, so the reference query runs only when the code has changed.
            // For example, if the stored code is G1, the new value is G2 and a @CT_PF_ORSC row
            // still holds G1, then CanDelete("G1") returns false and the update throws. If the new
            // value is still G1, no query runs.
            if (!U_RscGrpCode.Equals(oldValue) && !CanDelete(oldValue))
            {
                // CanDelete also stored its own translated message in _Error. The message thrown
                // here is a different one.
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OGroup_CodeChanged"), this.UDOCode);
            }



            return base.BeforeUpdate();
        }

        /// <summary>
        /// Asks CodeGenerator, built for this object's TableName, for a new code through the
        /// current Token. It is called only from BeforeAdd.
        /// </summary>
        private string GenerateCode()
        {
            String code = new CylaLia.Core.DI.Tools.CodeGenerator(this.TableName).GenerateCode(this.Token);
            return code;

        }


    }
}

/*
 * Represents one operation property master-data record, stored in table CT_PF_OPRO with a words
 * child collection, and enforces its rules around add, update and delete. Each property setter
 * stores the new value only when it differs and then raises its matching change event, but only
 * while RaiseEvents is true. Before an add, both U_OprPrpCode and U_OprPrpName must be filled, and
 * a generated Code is also copied into Name. Before an update, the code checks whether
 * U_OprPrpCode is being changed away from a value that is still in use. The delete checks and
 * GetByOprPrpCode look records up by property code through database queries.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.OperationProperty
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    class OperationProperty : UDOBean, IOperationProperty
    {

        #region Fields
        /// <summary>
        /// Backing fields start as empty strings rather than null, so an unset record compares and
        /// reads as "". Every setter here follows one pattern: assigning the current value again
        /// raises no event, and a real change with RaiseEvents false updates the field silently.
        /// </summary>
        private string _code = String.Empty;
        public new event EventHandler CodeChanged;

        /// <summary>
        /// Declared with new, so it hides the base member; code holding this object through the
        /// base type reads the base Code, not this field.
        /// </summary>
        public new string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    _code = value; if (CodeChanged != null && RaiseEvents) CodeChanged(this, new EventArgs());
                }
            }
        }

        private string _name = String.Empty;
        public new event EventHandler NameChanged;

        public new string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value; if (NameChanged != null && RaiseEvents) NameChanged(this, new EventArgs());
                }
            }
        }

        private int _docEntry;
        public event EventHandler DocEntryChanged;

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value; if (DocEntryChanged != null && RaiseEvents) DocEntryChanged(this, new EventArgs());
                }
            }
        }

        private string _canceled = String.Empty;
        public event EventHandler CanceledChanged;

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value; if (CanceledChanged != null && RaiseEvents) CanceledChanged(this, new EventArgs());
                }
            }
        }

        private string _object = String.Empty;
        public event EventHandler ObjectChanged;

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value; if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, new EventArgs());
                }
            }
        }

        private int _logInst;
        public event EventHandler LogInstChanged;

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value; if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, new EventArgs());
                }
            }
        }

        private int _userSign;
        public event EventHandler UserSignChanged;

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value; if (UserSignChanged != null && RaiseEvents) UserSignChanged(this, new EventArgs());
                }
            }
        }

        private string _transfered = String.Empty;
        public event EventHandler TransferedChanged;

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                if (_transfered != value)
                {
                    _transfered = value; if (TransferedChanged != null && RaiseEvents) TransferedChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// CreateDate defaults to midnight of the day the object is built, while CreateTime below
        /// defaults to the full timestamp of construction.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        public event EventHandler CreateDateChanged;

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value; if (CreateDateChanged != null && RaiseEvents) CreateDateChanged(this, new EventArgs());
                }
            }
        }

        private DateTime _createTime = DateTime.Now;
        public event EventHandler CreateTimeChanged;
        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value; if (CreateTimeChanged != null && RaiseEvents) CreateTimeChanged(this, new EventArgs());
                }
            }
        }

        private DateTime _updateDate = DateTime.Today;
        public event EventHandler UpdateDateChanged;

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value; if (UpdateDateChanged != null && RaiseEvents) UpdateDateChanged(this, new EventArgs());
                }
            }
        }

        private DateTime _updateTime = DateTime.Now;
        public event EventHandler UpdateTimeChanged;
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value; if (UpdateTimeChanged != null && RaiseEvents) UpdateTimeChanged(this, new EventArgs());
                }
            }
        }

        private string _dataSource = String.Empty;
        public event EventHandler DataSourceChanged;

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value; if (DataSourceChanged != null && RaiseEvents) DataSourceChanged(this, new EventArgs());
                }
            }
        }

        private string _u_OprPrpCode = String.Empty;
        public event EventHandler U_OprPrpCodeChanged;

        public string U_OprPrpCode
        {
            get { return _u_OprPrpCode; }
            set
            {
                if (_u_OprPrpCode != value)
                {
                    _u_OprPrpCode = value; if (U_OprPrpCodeChanged != null && RaiseEvents) U_OprPrpCodeChanged(this, new EventArgs());
                }
            }
        }

        private string _u_OprPrpName = String.Empty;
        public event EventHandler U_OprPrpNameChanged;

        public string U_OprPrpName
        {
            get { return _u_OprPrpName; }
            set
            {
                if (_u_OprPrpName != value)
                {
                    _u_OprPrpName = value; if (U_OprPrpNameChanged != null && RaiseEvents) U_OprPrpNameChanged(this, new EventArgs());
                }
            }
        }

        private string _u_OprPrpRemarks = String.Empty;
        public event EventHandler U_OprPrpRemarksChanged;

        public string U_OprPrpRemarks
        {
            // The getter maps a null field to "", because the setter accepts null. For example,
            // setting null over "" counts as a change and raises the event, yet the next read
            // still returns "".
            get { return _u_OprPrpRemarks == null ? "": _u_OprPrpRemarks; }
            set
            {
                if (_u_OprPrpRemarks != value)
                {
                    _u_OprPrpRemarks = value; if (U_OprPrpRemarksChanged != null && RaiseEvents) U_OprPrpRemarksChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Reads and writes the current child of the "iprWrdMtx" collection, so this key must match
        /// the one added in the constructor. The as cast yields null when the current child is not
        /// an IOperationPropertyWords.
        /// </summary>
        public IOperationPropertyWords Words { get { return Childs["iprWrdMtx"].CurrentChild as IOperationPropertyWords; } set { Childs["iprWrdMtx"].CurrentChild = value; } }
        #endregion
        public OperationProperty()
            : base()
        {
            DocumentType = UDOTypes.MasterData;
            // Childs and ChildDictionary are replaced with fresh dictionaries here, so any entries
            // made by the base constructor are discarded. The child table CT_PF_PRO1 is then
            // mapped to the same "iprWrdMtx" key used for the words collection.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("iprWrdMtx", new OperationPropertyWords(true, this));
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_OperationProp";
            ChildDictionary.Add("CT_PF_PRO1", "iprWrdMtx");
            TableName = "CT_PF_OPRO";
        }

        protected override bool BeforeAdd()
        {
            // Validation runs before code generation, so an incomplete record fails without
            // consuming a generated code. The bare throw rethrows the original exception with its
            // stack unchanged.
            try
            {
                if (String.IsNullOrEmpty(U_OprPrpCode))
                    throw new UDOException("Please fill the U_OprPrpCode field.", "OperationProperty");
                if (String.IsNullOrEmpty(U_OprPrpName))
                    throw new UDOException("Please fill the U_OprPrpName field.", "OperationProperty");

                // Any Code set by the caller is overwritten. Name is then set equal to Code, so
                // both always match after a successful add.
                Code = GenerateCode();
                Name = Code;

                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        protected override bool BeforeUpdate()
        {
            try
            {
                if (String.IsNullOrEmpty(U_OprPrpCode))
                    throw new UDOException("Please fill the U_OprPrpCode field.", "OperationProperty");
                if (String.IsNullOrEmpty(U_OprPrpName))
                    throw new UDOException("Please fill the U_OprPrpName field.", "OperationProperty");

                // Loads the U_OprPrpCode that is currently stored for this record's Code. For
                // example, if the stored value is "A", the new value is "B", and "A" is still
                // referenced, the update is rejected. If "A" is unused, or the value is unchanged,
                // the update goes ahead. CanDelete runs only when the value actually differs.
                string oldCode = ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_OPRO", "U_OprPrpCode");
                if (!U_OprPrpCode.Equals(oldCode) && !CanDelete(oldCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OGroup_CodeChanged"), UDOCode);
                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Asks whether the current U_OprPrpCode is referenced elsewhere. With at least one
        /// matching row, it sets _Error to a translated message and returns false; otherwise it
        /// returns true.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                CTRecordset res = new BaseTechnologyQueries().IsOperationPropertyUsed(Token, U_OprPrpCode);

                try
                {
                    if (res.RecordCount > 0)
                    {
                        this._Error = Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                        return false;
                    }

                    return true;
                }
                finally
                {
                    // Runs on both return paths and also when reading RecordCount throws, so the
                    // recordset's memory is always released.
                    res.CleanMemory();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Performs the same usage check for any given code instead of the current field.
        /// BeforeUpdate calls it with the old stored code so that a value still in use cannot be
        /// renamed away.
        /// </summary>
        public bool CanDelete(string cod)
        {
            try
            {
                CTRecordset res = new BaseTechnologyQueries().IsOperationPropertyUsed(Token, cod);

                try
                {
                    if (res.RecordCount > 0)
                    {
                        // As in the parameterless overload, a failed check leaves its reason in
                        // _Error rather than throwing; the caller decides whether to throw.
                        this._Error = Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                        return false;
                    }
                    return true;
                }
                finally
                {
                    res.CleanMemory();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a generator for this record's table name and asks it for a code using the current
        /// Token; BeforeAdd calls this once per add.
        /// </summary>
        private string GenerateCode()
        {
            var cg = new CodeGenerator(this.TableName);
            return cg.GenerateCode(this.Token);
        }

        /// <summary>
        /// Returns -1 when propertyCode is null or empty, or when no row matches. Otherwise it
        /// loads the record whose Code was found and returns the result of GetByKey.
        /// </summary>
        public int GetByOprPrpCode(string propertyCode)
        {
            try
            {
                if (String.IsNullOrEmpty(propertyCode)) return -1;

                // Builds a single-table query that selects Code from @CT_PF_OPRO where
                // U_OprPrpCode equals the parameter passed to ExecuteSimpleParameters.
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRO";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_OprPrpCode");

                CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, propertyCode);

                try
                {
                    // Only the current row's Code is read, so if several rows share a property
                    // code, the record loaded is whichever row the recordset positions first.
                    return (rs.RecordCount > 0) ? this.GetByKey(rs.Fields.Item("Code").Value) : -1;
                }
                finally
                {
                    // Disposes the recordset whether GetByKey succeeds or throws; the null check
                    // covers a query that returned no recordset object.
                    if (rs != null) rs.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}

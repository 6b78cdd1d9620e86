/*
 * An order-recommendation master-data record whose constructor binds it to the UDO code and table
 * it is saved under. Each private field backs a public property with its own change event; a
 * setter stores a new value only when it differs and raises the event only when someone is
 * subscribed and RaiseEvents is true. Before an add, the document number must be positive, and a
 * generated code is then written into both Code and Name before the base hook decides the result.
 * Updates repeat only the document number check.
 */
using CylaLia.Core.DI.Attributes;
using IUDOBean = CylaLia.ProcessForce.API.Core.IUDOBean;

using System;
using System.Collections.Generic;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OrderRecommendation
{
    using Core;
    [RequireLicence(RequiredLicenceType.Standard)]
    internal class OrderRecommendation : UDOBean, IOrderRecommendation
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;
        private int _u_OrdRcmDocNo;
        /// <summary>
        /// String fields start as empty strings, so their getters return a non-null value until a
        /// caller assigns null.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date defaults are taken when the object is built: Today carries midnight as its time of
        /// day, while the paired time fields take Now and so hold both date and clock time.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_CardCode = "";

        public OrderRecommendation()
        {
            // The dictionaries are created here, so dynamic fields and child collections are empty
            // but non-null on every new instance.
            DocumentType = UDOTypes.MasterData;
            List_DynamicFields = new Dictionary<string, string>();
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // UDOCode is also passed into each UDOException thrown by the save hooks below.
            UDOCode = "CT_PF_OrdRcm";
            TableName ="CT_PF_ORCM";
        }

        protected override bool BeforeAdd()
        {
            // An unset field stays at 0 and is rejected here, as is any negative value, so callers
            // must assign the document number before adding; the check throws instead of returning
            // false.
            if (U_OrdRcmDocNo <= 0)
                throw new UDOException("Invalid document no.", UDOCode);
            // The generator gets its table name as a literal, not from TableName, so changing one
            // does not change the other; the instance Token is passed with it.
            string Code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_ORCM").GenerateCode(this.Token);
            // A null or empty code stops the add with an exception rather than saving a record
            // without a key.
            if (string.IsNullOrEmpty(Code))
                throw new UDOException("The code value could not be generated.", UDOCode);
            // Both assignments go through the property setters, so CodeChanged and NameChanged can
            // fire here, and Name always ends up equal to the generated Code.
            this.Code = Code;
            this.Name = Code;
            // The base hook runs only after validation and code assignment succeed, and its result
            // is returned, so it can still refuse the add.
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            // Updates enforce the same positive document number rule but generate no code, so the
            // existing Code and Name are kept.
            if (U_OrdRcmDocNo <= 0)
                throw new UDOException("Invalid document no.", UDOCode);
            return base.BeforeUpdate();
        }

        public event EventHandler CodeChanged;

        public string Code
        {
            get { return _code; }
            set
            {
                // String inequality compares contents, so assigning an equal string, such as "A"
                // over "A", neither stores nor raises the event.
                if (_code != value)
                {
                    _code = value;
                    // Without the null check, invoking an event with no handlers would throw; when
                    // RaiseEvents is false the value is still stored but nobody is told.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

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

        public event EventHandler DocEntryChanged;

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // For ints, assigning the current value, say 5 over 5, is a no-op, so
                // DocEntryChanged fires only on a real change.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (DocEntryChanged != null && RaiseEvents)
                        DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }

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

        public event EventHandler CreateDateChanged;

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime inequality compares ticks only, so a value with a different Kind but
                // the same ticks counts as unchanged and fires no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents)
                        CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged;

        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                // Because the default came from Now, a caller setting only a clock time must
                // supply a full DateTime; any tick difference, including the date part, counts as
                // a change.
                if (_createTime != value)
                {
                    _createTime = value;
                    if (CreateTimeChanged != null && RaiseEvents)
                        CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }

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

        public event EventHandler U_OrdRcmDocNoChanged;

        /// <summary>
        /// The setter accepts any integer, including 0 and negatives; the positive rule is only
        /// enforced when BeforeAdd or BeforeUpdate runs.
        /// </summary>
        public int U_OrdRcmDocNo
        {
            get { return _u_OrdRcmDocNo; }
            set
            {
                if (_u_OrdRcmDocNo != value)
                {
                    _u_OrdRcmDocNo = value;
                    // Listeners are notified after the field is updated, so a handler reading
                    // U_OrdRcmDocNo sees the new value.
                    if (U_OrdRcmDocNoChanged != null && RaiseEvents)
                        U_OrdRcmDocNoChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_CardCodeChanged;

        public string U_CardCode
        {
            get { return _u_CardCode; }
            set
            {
                // U_CardCode is not checked by either save hook, so an empty code passes
                // validation here.
                if (_u_CardCode != value)
                {
                    _u_CardCode = value;
                    if (U_CardCodeChanged != null && RaiseEvents)
                        U_CardCodeChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}

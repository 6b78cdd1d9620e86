/*
 * Holds one simple production planning master-data record as a UDO bean. Each header field is a
 * property whose setter stores a value only when it differs from the current one, then raises that
 * field's own Changed event if RaiseEvents is true. The constructor registers the table and UDO
 * code, one child collection of operation lines under the key "sppOprMtx", and a dynamic field
 * mapping, and it subscribes to its own U_SppCode change so the code reaches every operation line.
 * Before an add or update, the required header fields are checked and U_SppCode is copied onto
 * each line again. On add, a generated code becomes both Code and Name before the base hook runs.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
namespace CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning
{
    [RequireLicence(RequiredLicenceType.ProductionPlanning)]
    class SimpleProductionPlanning: UDOBean, ISimpleProductionPlanning
    {
        /// <summary>
        /// Raised only after Code really changes while RaiseEvents is true, so assigning the value
        /// already stored notifies nobody.
        /// </summary>
        public event EventHandler CodeChanged;
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                return _code;

            }
            set
            {
                // String inequality compares contents, so assigning "A" over "A" is a no-op, while
                // assigning null over the initial empty string counts as a change.
                if (_code != value)
                {
                    _code = value;
                    // The null test covers the case of no subscribers. When RaiseEvents is false
                    // the field still updates, but no handler hears of it.
                    if (CodeChanged != null && RaiseEvents)
                    {                        
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler NameChanged;
        private string _name = string.Empty;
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
                    {
                        NameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler DocEntryChanged;
        private int _docEntry;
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
                    {
                        DocEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler CanceledChanged;
        private string _canceled = string.Empty;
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
                    {
                        CanceledChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler ObjectChanged;
        private string _object = string.Empty;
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
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler LogInstChanged;
        private int _logInst;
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
                    {                        
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler UserSignChanged;
        private int _userSign;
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
                    {                        
                        UserSignChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler TransferedChanged;
        private string _transfered = string.Empty;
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
                    {
                        TransferedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler CreateDateChanged;
        /// <summary>
        /// Defaults to DateTime.Today, which is midnight of the day the object is built, whereas
        /// the time fields below default to DateTime.Now with the time of day.
        /// </summary>
        private DateTime _createDate= DateTime.Today;
        public DateTime CreateDate
        {
            get
            {
                return _createDate;

            }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in its Kind
                // counts as equal and fires nothing.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents)
                    {
                        CreateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler CreateTimeChanged;
        private DateTime _createTime= DateTime.Now;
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
                    {
                        CreateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler UpdateDateChanged;
        private DateTime _updateDate= DateTime.Today;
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
                    {
                        UpdateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler UpdateTimeChanged;
        private DateTime _updateTime= DateTime.Now;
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
                    {
                        UpdateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler DataSourceChanged;
        private string _dataSource= string.Empty;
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
                    {
                        DataSourceChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// The constructor subscribes this class's own handler here, so a real change to U_SppCode,
        /// made while RaiseEvents is true, is copied onto the operation lines.
        /// </summary>
        public event EventHandler U_SppCodeChanged;
        private string _u_SppCode= string.Empty;
        public string U_SppCode
        {
            get
            {
                return _u_SppCode;

            }
            set
            {
                if (_u_SppCode != value)
                {
                    _u_SppCode = value;
                    if (U_SppCodeChanged != null && RaiseEvents)
                    {
                        U_SppCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_SppNameChanged;
        private string _u_SppName= string.Empty;
        public string U_SppName
        {
            get
            {
                return _u_SppName;

            }
            set
            {
                if (_u_SppName != value)
                {
                    _u_SppName = value;
                    if (U_SppNameChanged != null && RaiseEvents)
                    {
                        U_SppNameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_SppRscCodeChanged;
        private string _u_SppRscCode= string.Empty;
        public string U_SppRscCode
        {
            get
            {
                return _u_SppRscCode;

            }
            set
            {
                if (_u_SppRscCode != value)
                {
                    _u_SppRscCode = value;
                    if (U_SppRscCodeChanged != null && RaiseEvents)
                    {
                        U_SppRscCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_SppDateChanged;
        /// <summary>
        /// Because the default is today's date, a new object passes the MinValue/MaxValue check in
        /// BeforeAdd unless a caller sets one of those two values.
        /// </summary>
        private DateTime _u_SppDate= DateTime.Today;
        public DateTime U_SppDate
        {
            get
            {
                return _u_SppDate;

            }
            set
            {
                if (_u_SppDate != value)
                {
                    _u_SppDate = value;
                    if (U_SppDateChanged != null && RaiseEvents)
                    {
                        U_SppDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
      
        
        /// <summary>
        /// Looks up "sppOprMtx" in Childs on every access. The getter yields null through the as
        /// cast if the current child is not an ISimpleProductionPlanningOperations, and the setter
        /// replaces that current child.
        /// </summary>
        public ISimpleProductionPlanningOperations Operations { get => Childs["sppOprMtx"].CurrentChild as ISimpleProductionPlanningOperations; set => Childs["sppOprMtx"].CurrentChild = value; }
        /// <summary>
        /// The child table "CT_PF_SPP1", the Childs key and the key used by Operations are all
        /// "sppOprMtx", so renaming one of them without the others breaks the Operations lookup.
        /// </summary>
        public SimpleProductionPlanning() : base()
        {
            DocumentType = UDOTypes.MasterData;
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_SPP1", "sppOprMtx");
            UDOCode = "CT_PF_SimpleProdPlan";
            TableName = "CT_PF_OSPP";
            Childs = new Dictionary<string, ChildBeans>();
            // The operations collection receives this object as its parent.
            Childs.Add("sppOprMtx", new SimpleProductionPlanningOperations(true, this));
            List_DynamicFields = new Dictionary<string, string>();            
            // The key "DS_RscName" matches the name of the read-only property at the end of the
            // class.
            List_DynamicFields.Add("DS_RscName", "RscNameDs");
            // Subscribing in the constructor makes propagation active from the first change after
            // construction.
            U_SppCodeChanged += SimpleProductionPlanning_U_SppCodeChanged;
        }
        /// <summary>
        /// Copies the header U_SppCode onto every operation line. A null or empty code returns
        /// early, so clearing the header leaves the lines' codes as they were.
        /// </summary>
        private void SimpleProductionPlanning_U_SppCodeChanged(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(U_SppCode))
            {
                return;
            }
            for(int i = 0; i < Operations.Count; i++)
            {
                Operations.SetCurrentLine(i);
                Operations.U_SppCode = U_SppCode;
            }
        }
        /// <summary>
        /// Runs in this order: validate, copy the code to the lines, assign a generated code, then
        /// call the base hook. A missing field throws UDOException rather than returning false.
        /// </summary>
        protected override bool BeforeAdd()
        {
            // Null and empty are both rejected, but a string of spaces passes this check.
            if (string.IsNullOrEmpty(U_SppCode))
                throw new UDOException("Please fill the U_SppCode field.", nameof(SimpleProductionPlanning));
            if (string.IsNullOrEmpty(U_SppRscCode))
                throw new UDOException("Please fill the U_SppRscCode field.", nameof(SimpleProductionPlanning));
            // Rejects only the two extreme DateTime values. Any real date, including one far in
            // the past, is accepted.
            if (U_SppDate == DateTime.MinValue || U_SppDate == DateTime.MaxValue)
                throw new UDOException("Please fill the U_SppDate field.", nameof(SimpleProductionPlanning));
            // This is repeated here because the change handler fires only on a real change with
            // RaiseEvents on, so lines added after U_SppCode was set would otherwise keep an old
            // or empty code.
            for (int i = 0; i < Operations.Count; i++)
            {
                Operations.SetCurrentLine(i);
                Operations.U_SppCode = U_SppCode;
            }
            // Code and Name receive the same generated string. Setting them raises CodeChanged and
            // NameChanged when RaiseEvents is true.
            var uniqueCode = GenerateCode();
            Code = uniqueCode;
            Name = uniqueCode;
            
            // The base hook runs last, so it sees the validated fields, the updated lines and the
            // new Code.
            var returnValue = base.BeforeAdd();
            
            return returnValue;
        }

        /// <summary>
        /// Applies the same checks and line copying as BeforeAdd but keeps the existing Code and
        /// Name; no new code is generated on update.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_SppCode))
                throw new UDOException("Please fill the U_SppCode field.", nameof(SimpleProductionPlanning));
            if (string.IsNullOrEmpty(U_SppRscCode))
                throw new UDOException("Please fill the U_SppRscCode field.", nameof(SimpleProductionPlanning));
            if (U_SppDate == DateTime.MinValue || U_SppDate == DateTime.MaxValue)
                throw new UDOException("Please fill the U_SppDate field.", nameof(SimpleProductionPlanning));
            for (int i = 0; i < Operations.Count; i++)
            {
                Operations.SetCurrentLine(i);
                Operations.U_SppCode = U_SppCode;
            }
            var returnValue = base.BeforeUpdate();
            
            return returnValue;
        }

        /// <summary>
        /// Builds a new CodeGenerator on every call from TableName, which the constructor sets to
        /// "CT_PF_OSPP", and passes this bean's Token to it.
        /// </summary>
        private string GenerateCode()
        {
            var codegenerator = new CylaLia.Core.DI.Tools.CodeGenerator(TableName);
            return codegenerator.GenerateCode(Token);
        }

        /// <summary>
        /// Worked out on every read, with nothing cached. An empty U_SppRscCode returns an empty
        /// string without calling the resource lookup; otherwise the name comes from
        /// ItemUtils.Technology through the current Token.
        /// </summary>
        public string DS_RscName
        {
            get
            {
                if (string.IsNullOrEmpty(U_SppRscCode))
                    return string.Empty;
                return ItemUtils.Technology.GetResourceName(this.Token, U_SppRscCode);
            }
        }
    }
}

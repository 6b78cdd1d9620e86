/*
 * Holds one licence plate group master-data record as change-notifying properties and prepares it
 * to be added. Each setter stores a value only when it differs from the current one, then raises
 * the matching Changed event if a handler is attached and RaiseEvents is true. The constructor
 * sets the record type, UDO code, table name and empty child collections. Before an add, BeforeAdd
 * takes a generated code built from TableName and Token, writes it into both Code and Name, and
 * throws a UDOException when U_LplGrpCode is empty.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.LabelPrinting;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;
#pragma warning disable 0108

namespace CylaLia.ProcessForce.API.Documents.LicencePlateGroup
{
    /// <summary>
    /// Tags the class with the Core licence requirement.
    /// </summary>
    [RequireLicence(RequiredLicenceType.Core)]
    internal class LicencePlateGroup : UDOBean,ILicencePlateGroup
    {

        /// <summary>
        /// String fields start as "" so the getters return null only if a caller assigns null;
        /// assigning null over "" counts as a change and raises the event.
        /// </summary>
        private string _code = "";
        public  event EventHandler CodeChanged;
        /// <summary>
        /// Any value set here before an add is overwritten by BeforeAdd with a generated code.
        /// </summary>
        public   String Code
            {
            get
                {
                    return _code;
                }
            set
                {
                // The inequality check suppresses repeat notifications, so setting Code to "A"
                // twice raises CodeChanged only once.
                if (_code!=value)
                    {
                        _code = value;
                        // The null check avoids invoking an event with no subscribers; when
                        // RaiseEvents is false the field still changes but nobody is told.
                        if (CodeChanged!=null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        private string _name = "";
        public  event EventHandler NameChanged;
        /// <summary>
        /// Like Code, replaced by the generated code in BeforeAdd, so Code and Name end up equal on
        /// an added record.
        /// </summary>
        public   String Name
        {
            get
                {
                    return _name;
                }
            set
                {
                if (_name!=value)
                    {
                        _name = value;
                        if (NameChanged!=null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// Defaults to 0, so assigning 0 to a new instance is not a change and raises no event.
        /// </summary>
        private int _docEntry;
        public  event EventHandler DocEntryChanged;
        public   int DocEntry
        {
            get
                {
                    return _docEntry;
                }
            set
                {
                if (_docEntry!=value)
                    {
                        _docEntry = value;
                        if (DocEntryChanged!=null && RaiseEvents)
                        DocEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        private string _canceled = "";
        public  event EventHandler CanceledChanged;
        public   String Canceled
        {
            get
                {
                    return _canceled;
                }
            set
                {
                if (_canceled!=value)
                    {
                        _canceled = value;
                        if (CanceledChanged!=null && RaiseEvents)
                        CanceledChanged(this, EventArgs.Empty);
                    }
                }
            }
        private string _object = "";
        public  event EventHandler ObjectChanged;
        public   String Object
        {
            get
                {
                    return _object;
                }
            set
                {
                if (_object!=value)
                    {
                        _object = value;
                        if (ObjectChanged!=null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        private int _logInst;
        public  event EventHandler LogInstChanged;
        public   int LogInst
        {
            get
                {
                    return _logInst;
                }
            set
                {
                if (_logInst!=value)
                    {
                        _logInst = value;
                        if (LogInstChanged!=null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        private int _userSign;
        public  event EventHandler UserSignChanged;
        public   int UserSign
        {
            get
                {
                    return _userSign;
                }
            set
                {
                if (_userSign!=value)
                    {
                        _userSign = value;
                        if (UserSignChanged!=null && RaiseEvents)
                        UserSignChanged(this, EventArgs.Empty);
                    }
                }
            }
        private string _transfered = "";
        public  event EventHandler TransferedChanged;
        public   String Transfered
        {
            get
                {
                    return _transfered;
                }
            set
                {
                if (_transfered!=value)
                    {
                        _transfered = value;
                        if (TransferedChanged!=null && RaiseEvents)
                        TransferedChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// Initialised per instance to DateTime.Today, which is the local date at midnight, not the
        /// current time of day.
        /// </summary>
        private DateTime _createDate = System.DateTime.Today;
        public  event EventHandler CreateDateChanged;
        public   DateTime CreateDate
        {
            get
                {
                    return _createDate;
                }
            set
                {
                if (_createDate!=value)
                    {
                        _createDate = value;
                        if (CreateDateChanged!=null && RaiseEvents)
                        CreateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// Initialised to DateTime.Now, keeping the clock time at construction; [TimeType] marks it
        /// as a time value, unlike the date-only CreateDate.
        /// </summary>
        private DateTime _createTime = System.DateTime.Now;
        public  event EventHandler CreateTimeChanged;
        [TimeType]
        public   DateTime CreateTime
        {
            get
                {
                    return _createTime;
                }
            set
                {
                if (_createTime!=value)
                    {
                        _createTime = value;
                        if (CreateTimeChanged!=null && RaiseEvents)
                        CreateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// Like CreateDate, this starts as construction day; nothing here refreshes it on later
        /// edits.
        /// </summary>
        private DateTime _updateDate = System.DateTime.Today;
        public  event EventHandler UpdateDateChanged;
        public   DateTime UpdateDate
        {
            get
                {
                    return _updateDate;
                }
            set
                {
                if (_updateDate!=value)
                    {
                        _updateDate = value;
                        if (UpdateDateChanged!=null && RaiseEvents)
                        UpdateDateChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// Like CreateTime, this holds the construction time until set explicitly.
        /// </summary>
        private DateTime _updateTime = System.DateTime.Now;
        public  event EventHandler UpdateTimeChanged;
        [TimeType]
        public   DateTime UpdateTime
        {
            get
                {
                    return _updateTime;
                }
            set
                {
                if (_updateTime!=value)
                    {
                        _updateTime = value;
                        if (UpdateTimeChanged!=null && RaiseEvents)
                        UpdateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        private string _dataSource = "";
        public  event EventHandler DataSourceChanged;
        public   String DataSource
        {
            get
                {
                    return _dataSource;
                }
            set
                {
                if (_dataSource!=value)
                    {
                        _dataSource = value;
                        if (DataSourceChanged!=null && RaiseEvents)
                        DataSourceChanged(this, EventArgs.Empty);
                    }
                }
            }
        /// <summary>
        /// The one field BeforeAdd insists on; string.Empty here is the same "" as the other
        /// defaults, so a new instance fails validation until it is set.
        /// </summary>
        string _u_LplGrpCode=string.Empty;
        public  event EventHandler U_LplGrpCodeChanged;
        public   String U_LplGrpCode
        {
            get
                {
                    return _u_LplGrpCode;
                }
            set
                {
                if (_u_LplGrpCode!=value)
                    {
                        _u_LplGrpCode = value;
                        if (U_LplGrpCodeChanged!=null && RaiseEvents)
                        U_LplGrpCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        string _u_LplGrpName=string.Empty;
        public  event EventHandler U_LplGrpNameChanged;
        public   String U_LplGrpName
        {
            get
                {
                    return _u_LplGrpName;
                }
            set
                {
                if (_u_LplGrpName!=value)
                    {
                        _u_LplGrpName = value;
                        if (U_LplGrpNameChanged!=null && RaiseEvents)
                        U_LplGrpNameChanged(this, EventArgs.Empty);
                    }
                }
            }

        /// <summary>
        /// Fixes the record's identity for the base class: master-data type, UDO code
        /// "CT_PF_LicPlateGroup" and table "CT_PF_OLPG", which GenerateCode also relies on.
        /// </summary>
        public LicencePlateGroup()
            {
            this.DocumentType = UDOTypes.MasterData;
            // Both child collections start empty rather than null, so code that enumerates them
            // finds no child tables.
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            this.UDOCode = "CT_PF_LicPlateGroup";
            this.TableName = "CT_PF_OLPG";

            }


        /// <summary>
        /// Order matters: the code is generated and assigned before validation, so a rejected add
        /// still leaves Code and Name changed and may raise their events. The result of
        /// base.BeforeAdd is returned unchanged once validation passes.
        /// </summary>
        protected override bool BeforeAdd()
            {
            var code = GenerateCode();
            this.Code = code;
            this.Name = code;
            // IsNullOrEmpty rejects both null and "", but a whitespace-only value such as " "
            // passes.
            if (string.IsNullOrEmpty(U_LplGrpCode))
                {
                    throw new UDOException("Please fill the U_LplGrpCode field.", "CT_PF_LicPlateGroup");
                }
                return base.BeforeAdd();
            }

        /// <summary>
        /// Builds a CodeGenerator for this record's TableName and passes the Token; each call
        /// creates a new generator, and the returned string serves as both Code and Name.
        /// </summary>
        private string GenerateCode()
        {
            var codeGenerator = new CodeGenerator(this.TableName);
            return codeGenerator.GenerateCode(this.Token);
        }



    }
}

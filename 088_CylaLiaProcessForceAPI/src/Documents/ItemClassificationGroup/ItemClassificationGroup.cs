/*
 * Holds one record of the item classification group master data as a UDOBean, with one backing
 * field, property and change event per column. Each setter stores a new value only when it differs
 * from the current one, then raises the matching event if a handler is attached and the inherited
 * RaiseEvents flag is set. The constructor fixes the document type, empty child collections, the
 * UDO code and the table name. BeforeAdd uses TableName and Token to fill in a missing Code,
 * rejects a record without U_GrpCode, and only then defers to the base check.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemClassificationGroup
{
    [RequireLicence(RequiredLicenceType.Licences)]
    class ItemClassificationGroup : UDOBean, IItemClassificationGroup
    {
        /// <summary>
        /// String fields start as string.Empty rather than null, so getters never return null
        /// before a setter runs, and assigning "" to a fresh instance raises no event because the
        /// values compare equal.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;
        private int _docEntry;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private int _logInst;
        private int _userSign;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields take their values when the instance is built: CreateDate and UpdateDate get
        /// today at midnight, CreateTime and UpdateTime the full current moment. An instance built
        /// at 14:30 starts with CreateDate at 00:00 of that day and CreateTime at 14:30.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_GrpCode = string.Empty;
        private string _u_GrpName = string.Empty;
        private string _u_GrpDescription = string.Empty;
        public event EventHandler CodeChanged;
        public string Code
        {
            get => _code;
            set
            {
                // String != compares values ordinally, so "abc" to "ABC" counts as a change and
                // fires the event, as does null replacing the initial empty string.
                if (_code != value)
                {
                    _code = value;
                    // The null check avoids invoking an event with no subscribers. When
                    // RaiseEvents is false the field is still updated but listeners are not told.
                    if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler NameChanged;
        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents) NameChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DocEntryChanged;
        public int DocEntry
        {
            get => _docEntry;
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (DocEntryChanged != null && RaiseEvents) DocEntryChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CanceledChanged;
        public string Canceled
        {
            get => _canceled;
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (CanceledChanged != null && RaiseEvents) CanceledChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
        public string Object
        {
            get => _object;
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
        public int LogInst
        {
            get => _logInst;
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UserSignChanged;
        public int UserSign
        {
            get => _userSign;
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (UserSignChanged != null && RaiseEvents) UserSignChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TransferedChanged;
        public string Transfered
        {
            get => _transfered;
            set
            {
                if (_transfered != value)
                {
                    _transfered = value;
                    if (TransferedChanged != null && RaiseEvents) TransferedChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateDateChanged;
        public DateTime CreateDate
        {
            get => _createDate;
            set
            {
                // DateTime inequality compares ticks, so a value differing only by milliseconds is
                // treated as a change.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (CreateDateChanged != null && RaiseEvents) CreateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// Only the two time properties carry TimeType. They are DateTime like the date properties,
        /// so this attribute is what sets them apart in this class.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get => _createTime;
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (CreateTimeChanged != null && RaiseEvents) CreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged;
        public DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (UpdateDateChanged != null && RaiseEvents) UpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateTimeChanged;
        [TimeType]
        public DateTime UpdateTime
        {
            get => _updateTime;
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (UpdateTimeChanged != null && RaiseEvents) UpdateTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DataSourceChanged;
        public string DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (DataSourceChanged != null && RaiseEvents) DataSourceChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_GrpCodeChanged;
        public string U_GrpCode
        {
            get => _u_GrpCode;
            set
            {
                if (_u_GrpCode != value)
                {
                    _u_GrpCode = value;
                    if (U_GrpCodeChanged != null && RaiseEvents) U_GrpCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_GrpNameChanged;
        public string U_GrpName
        {
            get => _u_GrpName;
            set
            {
                if (_u_GrpName != value)
                {
                    _u_GrpName = value;
                    if (U_GrpNameChanged != null && RaiseEvents) U_GrpNameChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_GrpDescriptionChanged;
        public string U_GrpDescription
        {
            get => _u_GrpDescription;
            set
            {
                if (_u_GrpDescription != value)
                {
                    _u_GrpDescription = value;
                    if (U_GrpDescriptionChanged != null && RaiseEvents) U_GrpDescriptionChanged(this, EventArgs.Empty);
                }
            }
        }
        public ItemClassificationGroup() : base()
        {
            // The values set here replace whatever the base constructor may have put in these
            // inherited members, because base() runs first.
            DocumentType = Core.UDOTypes.MasterData;

            // Both collections start empty, so this record has no child tables registered.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // UDOCode is reported in the exception thrown from BeforeAdd, and TableName is passed
            // to CodeGenerator there.
            UDOCode = "CT_PF_ItemClasGrp";
            TableName = "CT_PF_OICG";
        }

        /// <summary>
        /// Code is generated before U_GrpCode is checked. A record missing U_GrpCode therefore
        /// still gets a generated Code, and CodeChanged may fire, before the exception. The base
        /// check runs only when both steps pass.
        /// </summary>
        protected override bool BeforeAdd()
        {
            // IsNullOrEmpty treats a whitespace-only Code such as " " as given, so no code is
            // generated for it.
            if (string.IsNullOrEmpty(Code))
            {
                CodeGenerator codeGenerator = new CodeGenerator(TableName);
                // Assigning through the property rather than the field raises CodeChanged when
                // events are enabled.
                Code = codeGenerator.GenerateCode(Token);
            }

            if (string.IsNullOrEmpty(U_GrpCode))
            {
                // The message text is looked up by its translation key at throw time.
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemClassificationClsCode"), UDOCode);
            }
            // Whatever the base BeforeAdd returns becomes the result of this override.
            return base.BeforeAdd();
        }
    }
}

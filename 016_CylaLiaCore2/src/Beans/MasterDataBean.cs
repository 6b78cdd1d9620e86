using System;
using CylaLia.Core2.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// Master data record with a locked code, a vetoable name, cancel and transfer flags, and
    /// read-only audit stamps.
    /// </summary>
    public class MasterDataBean : UDOBean, IMasterDataBean
    {
        public override void Init()
        {
            // Set before base.Init() so anything it reads already sees MasterData.
            DocumentType = UDOTypes.MasterData;
            base.Init();
        }

        /// <summary>
        /// When true, BeforeAdd generates no code, and the caller must set Code while the record is
        /// in the BeforeAdd state.
        /// </summary>
        protected bool UseOwnCodeValue = false;

        /// <summary>
        /// Mandatory
        /// </summary>
        private string _Code;

        public event EventHandler U_CodeChanged;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                // With events on, Code can be set only during BeforeAdd and only when
                // UseOwnCodeValue is true; any other setting throws ValueCannotBeChangedException.
                // With events off, any value is accepted without a check.
                if (RaiseEvents && SupportedMethod == SupporteMethod.Add && UseOwnCodeValue)
                {
                    this._Code = value;
                }
                else if (RaiseEvents)
                {
                    throw new ValueCannotBeChangedException("Value Cant Be Change in this object or its state");
                }
                else
                {
                    this._Code = value;
                }

                if (U_CodeChanged != null && RaiseEvents)
                {
                    U_CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Mandatory
        /// </summary>
        private string _Name;

        protected event EventHandler NameChanged;

        protected event BeforeFieldChangedDelegate BeforeNameChanged;

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // Setting the name it already has does nothing, so the veto and NameChanged fire
                // only on a real change.
                if (this._Name != value)
                {
                    bool HasToStop = false;

                    if (RaiseEvents)
                    {
                        if (BeforeNameChanged != null)
                        {
                            // A handler rejects the new name by setting HasToStop to true. The old
                            // name then stays and NameChanged is not raised. With events off there
                            // is no veto at all.
                            BeforeNameChanged(value, out HasToStop);
                        }
                        if (HasToStop)
                            return;
                    }
                    this._Name = value;

                    if (NameChanged != null && RaiseEvents) NameChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private int _DocEntry;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public int DocEntry
        {
            get
            {
                return this._DocEntry;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private int _UserSign;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public int UserSign
        {
            get
            {
                return this._UserSign;
            }
        }
        /// <summary>
        /// Optional
        /// </summary>
        private CylaLia.BaseLayer.DI.BoYesNoEnum _Transfered;

        /// <summary>
        /// Optional
        /// </summary>
        [EnumType(new int[] { (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tNO, (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tYES }, new string[] { "N", "Y" }, (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tNO)]
        public CylaLia.BaseLayer.DI.BoYesNoEnum Transfered
        {
            get
            {
                return this._Transfered;
            }
            set
            {
                this._Transfered = value;
            }
        }
        /// <summary>
        /// Optional
        /// </summary>
        private CylaLia.BaseLayer.DI.BoYesNoEnum _Canceled;

        /// <summary>
        /// Optional
        /// </summary>
        protected event EventHandler CanceledChanged;

        /// <summary>
        /// Optional
        /// </summary>
        [EnumType(new int[] { (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tNO, (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tYES }, new string[] { "N", "Y" }, (int)CylaLia.BaseLayer.DI.BoYesNoEnum.tNO)]
        public CylaLia.BaseLayer.DI.BoYesNoEnum Canceled
        {
            get
            {
                return this._Canceled;
            }
            set
            {
                this._Canceled = value;
                // Unlike Name, this is raised on every assignment, even when the value is
                // unchanged.
                if (CanceledChanged != null && RaiseEvents)
                {
                    CanceledChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private Int32? _LogInst;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public Int32? LogInst
        {
            get
            {
                return this._LogInst;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private string _Object;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public string Object
        {
            get
            {
                // A null or empty stored object falls back to UDOCode, so this never returns an
                // empty object while UDOCode is set.
                if (string.IsNullOrEmpty(this._Object)) return this.UDOCode;
                else return this._Object;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private DateTime? _CreateDate;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public DateTime? CreateDate
        {
            get
            {
                return this._CreateDate;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private DateTime? _CreateTime;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public DateTime? CreateTime
        {
            get
            {
                return this._CreateTime;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private DateTime? _UpdateDate;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public DateTime? UpdateDate
        {
            get
            {
                return this._UpdateDate;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private DateTime? _UpdateTime;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public DateTime? UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
        }
        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        private string _DataSource;

        /// <summary>
        /// Set Cannot Be changed 
        /// </summary>
        public string DataSource
        {
            get
            {
                return this._DataSource;
            }
        }
        protected override bool BeforeAdd()
        {


            if (!UseOwnCodeValue)
            {
                if (string.IsNullOrEmpty(Code))
                {
                    // Writes the backing field directly, because the Code setter would throw here
                    // while events are on. Runs only when Code is null or empty, so a code already
                    // present is kept. U_CodeChanged is not raised for a generated code.
                    UDOCodeGeneratorEx g = new UDOCodeGeneratorEx(this, true, "Code");
                    string nextCode = g.NextCode();
                    this._Code = nextCode;
                }

                this._Name = Name;
            }
            // The generated code is already in place before the base step runs.
            bool result = base.BeforeAdd();
            return result;

        }
    }
}

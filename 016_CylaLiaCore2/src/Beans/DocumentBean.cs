/*
 * Holds the header fields of a document-type UDO bean: entry and number, series, handwritten flag,
 * status, canceled and transfer flags, plus read-only audit values. Most setters refuse changes
 * when SupportedMethod is Update and, when RaiseEvents is on and a handler is attached, raise a
 * matching change event after storing the value. Status also asks a protected before-event, which
 * can veto the change. Init marks the bean as a document before the base initialisation runs, and
 * SetDefaultSeries fills series and number from the company connection tied to Token.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.Beans
{
    public class DocumentBean : UDOBean, IDocumentBean
    {
        #region "Members"

        int _DocEntry;

        int _DocNum;

        public int DocEntry
        {
            get { return _DocEntry; }
            [Log("detailed")]
            set
            {
                _DocEntry = value;
            }
        }

        [method: Log("detailed")]
        public event EventHandler DocNumChanged;
        public int DocNum
        {
            get { return _DocNum; }
            [Log("detailed")]
            set
            {
                // DocNum is writable only on a handwritten document outside update mode, so
                // Handwrtten must be set to tYES before DocNum; with the default tNO this always
                // throws.
                if (Handwrtten == BoYesNoEnum.tNO || SupportedMethod == SupporteMethod.Update)
                    throw new ValueCannotBeChangedException("Cant Change This Value");
                _DocNum = value;
                // The new value is stored even when RaiseEvents is off; only the notification is
                // skipped.
                if (DocNumChanged != null && RaiseEvents)
                    DocNumChanged(this, EventArgs.Empty);
            }
        }

        int _Period;

        public int Period
        {
            get { return _Period; }
        }

        int _instance = 0;

        public int Instance
        {
            get { return _instance; }
        }

        [method: Log("detailed")]
        public event EventHandler SeriesChanged;

        int _Series;

        public int Series
        {
            get { return _Series; }
            [Log("detailed")]
            set
            {
                // Series is locked once the bean is in update mode.
                if (SupportedMethod == SupporteMethod.Update)
                {
                    throw new ValueCannotBeChangedException("Value cant be changed");
                }
                _Series = value;
                if (SeriesChanged != null && RaiseEvents)
                    SeriesChanged(this, EventArgs.Empty);
            }
        }

        [method: Log("detailed")]
        public event EventHandler HandwrittenChanged;

        BoYesNoEnum _Handwritten = BoYesNoEnum.tNO;

        /// <summary>
        /// Pairs the enum values 0 and 1 with the codes "N" and "Y".
        /// </summary>
        [EnumType(new int[] { 0, 1 }, new string[] { "N", "Y" })]
        public BoYesNoEnum Handwrtten
        {
            get { return _Handwritten; }
            [Log("detailed")]
            set
            {
                // This guard also blocks DocNum in update mode, since DocNum depends on this flag.
                if (SupportedMethod == SupporteMethod.Update) throw new ValueCannotBeChangedException("Cant Change this Field");
                _Handwritten = value;
                if (HandwrittenChanged != null && RaiseEvents)
                    HandwrittenChanged(this, EventArgs.Empty);
            }
        }

        [method: Log("detailed")]
        public event EventHandler StatusChanged;

        [method: Log("detailed")]
        protected event BeforeFieldChangedDelegate BeforeStatusChanged;

        BoStatus _Status = BoStatus.bost_Open;

        [EnumType(new int[] { 0, 1, 2, 3 }, new string[] { "O", "C", "P", "D" })]
        public BoStatus Status
        {
            get { return _Status; }
            [Log("detailed")]
            set
            {
                // Assigning the current value does nothing: no before-event and no StatusChanged.
                if (_Status != value)
                {
                    // The veto is asked only when RaiseEvents is on; with events off, the new
                    // status is applied without any check.
                    if (RaiseEvents)
                    {
                        bool canceled;
                        if (BeforeStatusChanged != null)
                        {
                            // A handler that sets canceled to true leaves the old status in place
                            // and suppresses StatusChanged.
                            BeforeStatusChanged(value, out canceled);
                            if (canceled)
                                return;
                        }

                    }
                    _Status = value;
                    if (StatusChanged != null && RaiseEvents)
                        StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        [method: Log("detailed")]
        protected event EventHandler CanceledChanged;
        BoYesNoEnum _Canceled = BoYesNoEnum.tNO;

        [EnumType(new int[] { 0, 1 }, new string[] { "N", "Y" })]
        public BoYesNoEnum Canceled
        {
            get { return _Canceled; }
            [Log("detailed")]
            set
            {
                // Unlike the other flags, Canceled has no update-mode guard and raises its event
                // even when the value is unchanged.
                _Canceled = value;
                if (CanceledChanged != null && RaiseEvents)
                {
                    CanceledChanged(this, EventArgs.Empty);
                }
            }
        }

        string _Object = string.Empty;

        public string Object
        {
            get
            {
                // A null or empty object code falls back to UDOCode, so an unset _Object reads as
                // the UDO's own code.
                if (string.IsNullOrEmpty(_Object)) return UDOCode;
                else return _Object;
            }
        }

        int? _LogInst;

        public int? LogInst
        {
            get { return _LogInst; }
        }

        int _UserSign;

        public int UserSign
        {
            get { return _UserSign; }
        }

        BoYesNoEnum _Transfered = BoYesNoEnum.tNO;

        [EnumType(new int[] { 0, 1 }, new string[] { "N", "Y" })]
        public BoYesNoEnum Transfered
        {
            get { return _Transfered; }
            [Log("detailed")]
            set
            {
                _Transfered = value;
            }
        }

        DateTime? _CreateDate;
        public DateTime? CreateDate
        {
            get { return _CreateDate; }
        }

        DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
        }

        DateTime? _UpdateDate;
        public DateTime? UpdateDate
        {
            get { return _UpdateDate; }
        }

        DateTime? _UpdateTime;
        public DateTime? UpdateTime
        {
            get { return _UpdateTime; }
        }

        string _DataSource;
        public string DataSource
        {
            get { return _DataSource; }
        }
        #endregion
        [Log("detailed")]
        public override void Init()
        {
            // The type is set first so that the base initialisation already runs as a document.
            DocumentType = UDOTypes.Document;
            base.Init();
        }

        [Log("detailed")]
        public virtual void SetDefaultSeries()
        {
            // A series already chosen, meaning any non-zero value, is kept.
            if (Series == 0)
            {
                // Writing the backing fields directly skips the update-mode and handwritten checks
                // and raises neither SeriesChanged nor DocNumChanged; the helper returns the
                // series and passes the matching number out into _DocNum.
                _Series = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), UDOCode, out _DocNum);
            }
        }

        /// <summary>
        /// The constructor does no setup; the bean's state is prepared by Init.
        /// </summary>
        [Log("detailed")]
        public DocumentBean()
        {
        }
    }
}

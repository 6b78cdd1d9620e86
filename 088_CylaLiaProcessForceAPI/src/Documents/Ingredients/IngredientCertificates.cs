/*
 * Holds one certificate row of an ingredient document as a set of field-backed properties, and
 * reports whether the row is complete enough to count. Every setter compares the new value with
 * the stored one and acts only on a real change. When RaiseEvents is true, that change sets
 * NeedUpdate and then fires the property's own change event. When RaiseEvents is false, values are
 * stored silently, with no dirty flag and no notification. Helper members check row completeness,
 * expose the object as an enumerable of IIngredientCertificates, and derive display values from
 * CurrentPos and a master-data lookup.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// Row type used through IIngredientCertificates; lifecycle hooks such as BeforeAdd,
    /// BeforeUpdate, InitChild and IsRowFilled override members of ChildBeans.
    /// </summary>
    internal class IngredientCertificates : ChildBeans, IIngredientCertificates
    {
        #region Events

        #region UDF_Code

        public event EventHandler CodeChanged;

        /// <summary>
        /// Starts as an empty string rather than null, so an untouched row reads as empty;
        /// assigning null is still accepted and stored.
        /// </summary>
        private string _code = string.Empty;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Assigning the value already held is a no-op, so repeated writes of the same text
                // neither mark the row dirty nor fire CodeChanged.
                if (_code != value)
                {
                    _code = value;
                    // NeedUpdate is only ever set to true here, never cleared; with RaiseEvents
                    // off, the assignment changes the field and nothing else.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // The field is written before the event fires, so a handler reading Code sees
                    // the new value.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_Code

        #region UDF_LineID

        public event EventHandler LineIdChanged;

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int _lineId = 0;

        public int LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_LineID

        #region UDF_Object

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
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_Object

        #region UDF_LogInst

        public event EventHandler LogInstChanged;

        /// <summary>
        /// Defaults to 0; like the other integer fields, a change is detected by plain value
        /// comparison.
        /// </summary>
        private int _logInst = 0;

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
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_LogInst

        #region UDF_U_BPCode

        public event EventHandler U_BPCodeChanged;

        /// <summary>
        /// Key read by IsRowFilled and by the BusinessPartnerName lookup, so changing it changes
        /// both results.
        /// </summary>
        private string _u_BPCode = string.Empty;

        public string U_BPCode
        {
            get
            {
                return _u_BPCode;
            }
            set
            {
                if (_u_BPCode != value)
                {
                    _u_BPCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_BPCodeChanged != null && RaiseEvents)
                        U_BPCodeChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_BPCode

        #region UDF_U_CertNum

        public event EventHandler U_CertNumChanged;

        private string _u_CertNum = string.Empty;

        public string U_CertNum
        {
            get
            {
                return _u_CertNum;
            }
            set
            {
                if (_u_CertNum != value)
                {
                    _u_CertNum = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_CertNumChanged != null && RaiseEvents)
                        U_CertNumChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_CertNum

        #region UDF_U_CertDate

        public event EventHandler U_CertDateChanged;

        /// <summary>
        /// Initialised from DateTime.Today when the object is built, giving the local date at
        /// midnight rather than a fixed default.
        /// </summary>
        private DateTime _u_CertDate = DateTime.Today;

        public DateTime U_CertDate
        {
            get
            {
                return _u_CertDate;
            }
            set
            {
                // DateTime equality compares ticks only, so two values differing just in Kind
                // count as equal and raise no event.
                if (_u_CertDate != value)
                {
                    _u_CertDate = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_CertDateChanged != null && RaiseEvents)
                        U_CertDateChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_CertDate

        #region UDF_U_Status

        public event EventHandler U_StatusChanged;

        /// <summary>
        /// New rows start as NotApproved.
        /// </summary>
        private IngredientClasificationStatus _u_Status = IngredientClasificationStatus.NotApproved;

        /// <summary>
        /// The attribute pairs integers with string codes by position: 1 with "NA", 2 with "P", 3
        /// with "A"; the trailing argument is 1.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "NA", "P", "A" }, 1)]
        public IngredientClasificationStatus U_Status
        {
            get
            {
                return _u_Status;
            }
            set
            {
                if (_u_Status != value)
                {
                    _u_Status = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_StatusChanged != null && RaiseEvents)
                        U_StatusChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_Status

        #region UDF_U_StatDate

        public event EventHandler U_StatDateChanged;

        /// <summary>
        /// Like U_CertDate, starts as the local date at midnight on which the object was created.
        /// </summary>
        private DateTime _u_StatDate = DateTime.Today;

        public DateTime U_StatDate
        {
            get
            {
                return _u_StatDate;
            }
            set
            {
                if (_u_StatDate != value)
                {
                    _u_StatDate = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_StatDateChanged != null && RaiseEvents)
                        U_StatDateChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_StatDate

        #region UDF_U_Attachment

        public event EventHandler U_AttachmentChanged;

        private string _u_Attachment = string.Empty;

        public string U_Attachment
        {
            get
            {
                return _u_Attachment;
            }
            set
            {
                if (_u_Attachment != value)
                {
                    _u_Attachment = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_AttachmentChanged != null && RaiseEvents)
                        U_AttachmentChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_Attachment

        #region UDF_U_Remarks

        public event EventHandler U_RemarksChanged;

        private string _u_Remarks = string.Empty;

        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_RemarksChanged != null && RaiseEvents)
                        U_RemarksChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_Remarks

        #region UDF_U_ClassCode

        public event EventHandler U_ClassCodeChanged;

        /// <summary>
        /// Third field required by IsRowFilled.
        /// </summary>
        private string _u_ClassCode = string.Empty;

        public string U_ClassCode
        {
            get
            {
                return _u_ClassCode;
            }
            set
            {
                if (_u_ClassCode != value)
                {
                    _u_ClassCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ClassCodeChanged != null && RaiseEvents)
                        U_ClassCodeChanged(this, new EventArgs());
                }
            }
        }

        #endregion UDF_U_ClassCode

        #endregion Events

        #region Constructor

        /// <summary>
        /// Each constructor only forwards its arguments to the matching ChildBeans constructor; no
        /// field is set here beyond the initialisers above.
        /// </summary>
        public IngredientCertificates(bool master)
            : base(master)
        {
        }

        public IngredientCertificates(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public IngredientCertificates(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        #endregion Constructor

        #region BeforeAdd

        /// <summary>
        /// Adds no validation of its own and returns the base result unchanged.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        #endregion BeforeAdd

        #region BeforeUpdate

        /// <summary>
        /// Same as BeforeAdd: the base result decides whether the update proceeds.
        /// </summary>
        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        #endregion BeforeUpdate

        /// <summary>
        /// Registers the pair "DS_RowNo" and "CertRowNo" in List_DynamicFields, linking the
        /// DS_RowNo property below to that second name.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DS_RowNo", "CertRowNo");
        }

        #region Helper Functions

        /// <summary>
        /// Needs all three of U_BPCode, U_CertNum and U_ClassCode to be non-null and non-empty. For
        /// example, "C1", "" and "X" gives false. A whitespace-only value such as " " still counts
        /// as filled, because only null and empty strings are tested.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_BPCode) && !string.IsNullOrEmpty(U_CertNum) && !string.IsNullOrEmpty(U_ClassCode))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Passes this object to ChildBeansEnum, typed as IIngredientCertificates, which makes
        /// foreach usable on it.
        /// </summary>
        public IEnumerator<IIngredientCertificates> GetEnumerator()
        {
            return new ChildBeansEnum<IIngredientCertificates>(this);
        }

        /// <summary>
        /// The non-generic enumerator returns the generic one, so both kinds of enumeration share
        /// one implementation.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        { return GetEnumerator(); }

        #region Description

        public string BusinessPartnerName
        {
            get
            {
                // Queries on every read, with no caching: it fetches CardName from table OCRD
                // where CardCode equals U_BPCode, using Token. A changed U_BPCode is reflected the
                // next time this property is read.
                return MasterDataHelper.GetMasterDataSingleValue(Token, "OCRD", "CardName", "CardCode", U_BPCode);
            }
        }

        /// <summary>
        /// Turns the zero-based CurrentPos into a one-based text label, so CurrentPos 0 gives "1"
        /// and 4 gives "5"; it is recomputed on each read.
        /// </summary>
        public string DS_RowNo { get { return (CurrentPos + 1).ToString(); } }

        #endregion Description

        #endregion Helper Functions
    }
}

/*
 * Holds one reason row of an operation time recording document: reason type, reason code, remarks,
 * quantity and base line. Each value sits in a backing field whose setter returns early on an
 * equal value and otherwise stores it and raises the matching changed event. Rows are enumerated
 * by wrapping this instance in ChildBeansEnum. IsRowFilled decides whether a row carries enough
 * data.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using CylaLia.ProcessForce.API.Core;

    internal class OperationTimeRecordingReasons : ChildBeans, IOperationTimeRecordingReasons
    {
        #region private

        /// <summary>
        /// Reason type starts as "SC" rather than empty, so a new row already meets the reason-type
        /// condition of IsRowFilled.
        /// </summary>
        private string _u_U_ReasonType = "SC";
        string _u_U_ReasonCode = string.Empty;
        string _u_U_Remarks = string.Empty;

        #endregion private

        #region constructors

        public OperationTimeRecordingReasons(bool master, IUDOBean bean) : base(master, bean)
        { }

        public OperationTimeRecordingReasons(bool master) : base(master)
        { }

        public OperationTimeRecordingReasons(ChildBeans master) : base(master)
        { }

        #endregion constructors

        #region IOperationTimeRecordingReasons

#pragma warning disable 67

        public event EventHandler U_ReasonTypeChanged;

        public string U_ReasonType
        {
            get => _u_U_ReasonType;
            set
            {
                // String == compares contents, so assigning the same text again stores nothing and
                // fires no event.
                if (_u_U_ReasonType == value)
                    return;
                _u_U_ReasonType = value;
                // The event is raised only when a handler is attached and the inherited
                // RaiseEvents flag is true. Otherwise the new value is stored silently.
                if (U_ReasonTypeChanged != null && RaiseEvents)
                    U_ReasonTypeChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler U_ReasonCodeChanged;

        public string U_ReasonCode
        {
            get => _u_U_ReasonCode;

            set
            {
                if (_u_U_ReasonCode == value)
                    return;
                _u_U_ReasonCode = value;
                if (U_ReasonCodeChanged != null && RaiseEvents)
                    U_ReasonCodeChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler U_RemarksChanged;

        public string U_Remarks
        {
            get => _u_U_Remarks;

            set
            {
                if (_u_U_Remarks == value)
                    return;
                _u_U_Remarks = value;
                if (U_RemarksChanged != null && RaiseEvents)
                    U_RemarksChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler U_QtyChanged;

        public double U_Qty
        {
            get => _u_U_Qty;

            set
            {
                if (_u_U_Qty == value)
                    return;
                _u_U_Qty = value;
                if (U_QtyChanged != null && RaiseEvents)
                    U_QtyChanged(this, EventArgs.Empty);
            }
        }

        double _u_U_Qty;

        /// <summary>
        /// Plain field with no changed event. IsRowFilled treats the row as filled when either this
        /// or U_Qty is positive.
        /// </summary>
        internal double TempQty;

        public event EventHandler U_BaseLineChanged;

        public int U_BaseLine
        {
            get => _u_U_BaseLine;
            set
            {
                if (_u_U_BaseLine == value)
                    return;
                _u_U_BaseLine = value;
                if (U_BaseLineChanged != null && RaiseEvents)
                    U_BaseLineChanged(this, EventArgs.Empty);
            }
        }

        int _u_U_BaseLine;

        #endregion IOperationTimeRecordingReasons

#pragma warning restore 67

        #region IEnumerable<IOperationTimeRecordingReasons> Members

        public IEnumerator<IOperationTimeRecordingReasons> GetEnumerator()
        {
            return new ChildBeansEnum<IOperationTimeRecordingReasons>(this);
        }

        #endregion IEnumerable<IOperationTimeRecordingReasons> Members

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both walk the same
        /// ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable Members

        #region ICheckForData Members

        public override bool IsRowFilled()
        {
            // All three conditions must hold. For example, TempQty 0, U_Qty 2, code "A" and type
            // "SC" give true. Both quantities at 0 or below, or an empty or null code, give false.
            return (TempQty > 0 || U_Qty > 0) && !string.IsNullOrEmpty(U_ReasonCode) && !string.IsNullOrEmpty(U_ReasonType);
        }

        #endregion ICheckForData Members
    }
}

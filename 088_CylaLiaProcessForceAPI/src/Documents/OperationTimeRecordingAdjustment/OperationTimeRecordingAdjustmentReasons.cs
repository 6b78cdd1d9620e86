/*
 * Represents one adjustment-reason row for operation time recording, built on the ChildBeans base
 * and exposed through IOperationTimeRecordingAdjustmentReasons. Each property setter stores the
 * new value and fires its own change event only when the value actually differs, handlers are
 * attached and the inherited RaiseEvents flag is on. Enumeration is handed to ChildBeansEnum, and
 * IsRowFilled decides from quantity, reason code and reason type whether the row counts as filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal class OperationTimeRecordingAdjustmentReasons :
      ChildBeans, IOperationTimeRecordingAdjustmentReasons
    {
        /// <summary>
        /// All three constructors only pass their arguments to the ChildBeans base and set no
        /// fields of their own.
        /// </summary>
        public OperationTimeRecordingAdjustmentReasons(bool master, IUDOBean bean)
          : base(master, bean)
        {
        }

        public OperationTimeRecordingAdjustmentReasons(bool master)
          : base(master)
        {
        }

        public OperationTimeRecordingAdjustmentReasons(ChildBeans master)
          : base(master)
        {
        }

        public event EventHandler U_ReasonTypeChanged;

        /// <summary>
        /// A new row starts with reason type "SC" rather than empty, so the type check in
        /// IsRowFilled passes unless the type is cleared.
        /// </summary>
        string _u_U_ReasonType = "SC";
        public string U_ReasonType
        {
            get
            {
                return _u_U_ReasonType;
            }

            set
            {
                // Assigning the current value is a no-op with no event; when RaiseEvents is off
                // the value is still stored but listeners are not told.
                if (_u_U_ReasonType != value){
                    _u_U_ReasonType = value;
                    if(U_ReasonTypeChanged != null && this.RaiseEvents)
                    {
                        U_ReasonTypeChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_ReasonCodeChanged;

        string _u_U_ReasonCode = string.Empty;
        public string U_ReasonCode
        {
            get
            {
                return _u_U_ReasonCode;
            }

            set
            {
                if (_u_U_ReasonCode != value)
                {
                    _u_U_ReasonCode = value;
                    if (U_ReasonCodeChanged != null && this.RaiseEvents)
                    {
                        U_ReasonCodeChanged(this, new EventArgs());
                    }
                }
            }
        }
        public event EventHandler U_RemarksChanged;

        string _u_U_Remarks = string.Empty;
        public string U_Remarks
        {
            get
            {
                return _u_U_Remarks;
            }

            set
            {
                if (_u_U_Remarks != value)
                {
                    _u_U_Remarks = value;
                    if (U_RemarksChanged != null && this.RaiseEvents)
                    {
                        U_RemarksChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_QtyChanged;

        /// <summary>
        /// Defaults to 0, so a fresh row is not filled until a positive quantity is set.
        /// </summary>
        double _u_U_Qty;
        public double U_Qty
        {
            get
            {
                return _u_U_Qty;
            }

            set
            {
                if(_u_U_Qty != value){
                    _u_U_Qty = value;
                    if(U_QtyChanged != null && this.RaiseEvents)
                    {
                        U_QtyChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_BaseLineChanged;

        /// <summary>
        /// Defaults to 0 and takes no part in IsRowFilled.
        /// </summary>
        int _u_U_BaseLine;
        public int U_BaseLine
        {
            get
            {
                return _u_U_BaseLine;
            }

            set
            {
                if (_u_U_BaseLine != value)
                {
                    _u_U_BaseLine = value;
                    if (U_BaseLineChanged != null && this.RaiseEvents)
                    {
                        U_BaseLineChanged(this, new EventArgs());
                    }
                }
            }
        }

        public IEnumerator<IOperationTimeRecordingAdjustmentReasons> GetEnumerator()
        {
          // The enumerator is built over this instance by ChildBeansEnum and cast to the generic
          // interface type.
          return (IEnumerator<IOperationTimeRecordingAdjustmentReasons>) new ChildBeansEnum<IOperationTimeRecordingAdjustmentReasons>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
          // The non-generic enumerator delegates to the generic one, so both walk the rows the
          // same way.
          return (IEnumerator) this.GetEnumerator();
        }

        public override bool IsRowFilled()
        {
          // All three conditions must hold: Qty 2.5, code "X" and the default type "SC" gives
          // true; Qty 0 or negative gives false whatever the code and type are.
          if (this.U_Qty > 0.0 && !string.IsNullOrEmpty(this.U_ReasonCode))
            return !string.IsNullOrEmpty(this.U_ReasonType);
          return false;
        }
  }
}

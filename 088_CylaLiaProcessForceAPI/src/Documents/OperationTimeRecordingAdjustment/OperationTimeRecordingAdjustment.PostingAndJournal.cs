/*
 * Stores an adjustment's posting date, transaction number and journal remark, each paired with a
 * change event, and exposes a string-keyed dictionary of dimension settings. Each setter writes
 * the new value and raises its event only when the value differs and RaiseEvents is true, so
 * assigning the current value is silent.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Core;

using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {

        #region Properties 
        public event EventHandler U_PostingDateChanged
        {
            // Handlers are kept in the delegate field that the U_PostingDate setter invokes.
            add { postingDateChanged += value; }
            remove { postingDateChanged -= value; }
        }
        public DateTime U_PostingDate
        {
            get
            {
                return _u_PostingDate;
            }
            set
            {
                if (_u_PostingDate != value)
                {
                    _u_PostingDate = value;
                    // The null test skips the call when nothing is subscribed; setting RaiseEvents
                    // to false lets the value change without notifying anyone.
                    if (postingDateChanged != null && RaiseEvents)
                        postingDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_TransIdChanged
        {
            add { transIdChanged += value; }
            remove { transIdChanged -= value; }
        }
        public int U_TransId
        {
            get
            {
                return _u_TransId;
            }
            set
            {
                if (_u_TransId != value)
                {
                    _u_TransId = value;
                    if (transIdChanged != null && RaiseEvents)
                        transIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_JrnlRemarkChanged
        {
            add { jrnlRemarkChanged += value; }
            remove { jrnlRemarkChanged -= value; }
        }
        public string U_JrnlRemark
        {
            get
            {
                return _u_JrnlRemark;
            }
            set
            {
                // String != compares contents, so changing null to an empty string counts as a
                // change and raises the event.
                if (_u_JrnlRemark != value)
                {
                    _u_JrnlRemark = value;
                    if (jrnlRemarkChanged != null && RaiseEvents)
                        jrnlRemarkChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Without a setter the dictionary cannot be replaced, but callers can add or remove
        /// entries through the returned reference.
        /// </summary>
        public Dictionary<string, IDimensions> DimensionsParams
        {
            get
            {
                return dimensionsParams;
            }
        }

        #endregion
    }
}

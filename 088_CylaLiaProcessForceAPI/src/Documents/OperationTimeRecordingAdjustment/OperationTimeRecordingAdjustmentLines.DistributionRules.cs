/*
 * Holds three distribution-rule code strings for an adjustment line, each paired with a change
 * event. A setter stores only a new non-empty value, then notifies that code's subscribers if
 * RaiseEvents is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment

{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans,
        IOperationTimeRecordingAdjustmentLines, IUDOChildBean,
        IEnumerable<IOperationTimeRecordingAdjustmentLines>, IEnumerable
    {
        /// <summary>
        /// Subscriptions go into the ocrCode2Handler delegate field, which the setter invokes
        /// directly.
        /// </summary>
        public event EventHandler U_OcrCode2Changed
        {
            add { ocrCode2Handler += value; }
            remove { ocrCode2Handler -= value; }
        }

        public string U_OcrCode2
        {
            get { return _u_OcrCode2; }
            set
            {
                // Null, empty and unchanged values are ignored and raise no event, so this
                // property cannot clear a stored code.
                if (_u_OcrCode2 != value && !string.IsNullOrEmpty(value))
                {
                    _u_OcrCode2 = value;
                    // When RaiseEvents is false the value is still stored and only the
                    // notification is skipped.
                    if (ocrCode2Handler != null && RaiseEvents)
                        ocrCode2Handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OcrCode3Changed
        {
            add { ocrCode3Handler += value; }
            remove { ocrCode3Handler -= value; }
        }

        public string U_OcrCode3
        {
            get { return _u_OcrCode3; }
            set
            {
                if (_u_OcrCode3 != value && !string.IsNullOrEmpty(value))
                {
                    _u_OcrCode3 = value;
                    if (ocrCode3Handler != null && RaiseEvents)
                        ocrCode3Handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OcrCode4Changed
        {
            add { ocrCode4Handler += value; }
            remove { ocrCode4Handler -= value; }
        }

        public string U_OcrCode4
        {
            get { return _u_OcrCode4; }
            set
            {
                // The same rule holds here: setting "A" then "" leaves "A", with one event raised.
                if (_u_OcrCode4 != value && !string.IsNullOrEmpty(value))
                {
                    _u_OcrCode4 = value;
                    if (ocrCode4Handler != null && RaiseEvents)
                        ocrCode4Handler(this, EventArgs.Empty);
                }
            }
        }
    }
}

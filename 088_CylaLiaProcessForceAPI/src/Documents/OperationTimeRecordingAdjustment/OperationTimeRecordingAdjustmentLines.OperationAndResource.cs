/*
 * Holds the related line number, operation code and resource code of an adjustment line, raising a
 * change event for each only when its stored value actually changes and RaiseEvents is true. Each
 * event's add and remove accessors attach to a handler field, which the matching setter invokes
 * after storing the new value.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        public int U_RelatedLine
        {
            get { return _u_RelatedLine; }
            set
            {
                // Assigning the current value, including zero, stores nothing and fires no event.
                if (_u_RelatedLine != value)
                {
                    _u_RelatedLine = value;
                    if (relatedLineChangedHandler != null && RaiseEvents)
                    {
                        relatedLineChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_RelatedLineChanged
        {
            add { relatedLineChangedHandler += value; }
            remove { relatedLineChangedHandler -= value; }
        }

        public string U_OprCode
        {
            get { return _u_OprCode; }
            set
            {
                // Null or empty values are ignored, so this setter cannot clear the code; setting
                // "" after "A" keeps "A" and raises nothing.
                if (_u_OprCode != value && !string.IsNullOrEmpty(value))
                {
                    _u_OprCode = value;
                    if (oprCodeChangedHandler != null && RaiseEvents)
                    {
                        oprCodeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_OprCodeChanged
        {
            add { oprCodeChangedHandler += value; }
            remove { oprCodeChangedHandler -= value; }
        }

        public string U_RscCode
        {
            get { return _u_RscCode; }
            set
            {
                // Same rule as the operation code: null or empty assignments are dropped silently.
                if (_u_RscCode != value && !string.IsNullOrEmpty(value))
                {
                    _u_RscCode = value;
                    if (rscCodeChangedHandler != null && RaiseEvents)
                    {
                        rscCodeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_RscCodeChanged
        {
            add { rscCodeChangedHandler += value; }
            remove { rscCodeChangedHandler -= value; }
        }
    }
}

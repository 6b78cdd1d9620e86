/*
 * Holds three base-reference values of an adjustment line, two integers and a string, each with a
 * matching change event. Every setter stores a new value only when it differs from the current
 * one, then notifies subscribers if RaiseEvents is true, so writing an equal value changes
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines, IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentLines>, IEnumerable
    {
        public event EventHandler U_BaseEntryChanged
        {
            // Subscriptions go into a stored delegate so the setter below can raise the event.
            add { uBaseEntryChangedHandler += value; }
            remove { uBaseEntryChangedHandler -= value; }
        }

        public int U_BaseEntry
        {
            get { return _u_BaseEntry; }
            set
            {
                if (_u_BaseEntry != value)
                {
                    _u_BaseEntry = value;
                    // The value is stored before this check, so with RaiseEvents false the change
                    // still takes effect, only silently.
                    if (uBaseEntryChangedHandler != null && RaiseEvents)
                        uBaseEntryChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BaseTypeChanged
        {
            add { baseTypeChangedHandler += value; }
            remove { baseTypeChangedHandler -= value; }
        }

        public string U_BaseType
        {
            get { return _u_BaseType; }
            set
            {
                // String inequality compares contents, so an equal string does nothing, while null
                // to "" counts as a change.
                if (_u_BaseType != value)
                {
                    _u_BaseType = value;
                    if (baseTypeChangedHandler != null && RaiseEvents)
                        baseTypeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BaseDocNumChanged
        {
            add { uBaseDocNumChangedHandler += value; }
            remove { uBaseDocNumChangedHandler -= value; }
        }

        public int U_BaseDocNum
        {
            get { return _u_BaseDocNum; }
            set
            {
                if (_u_BaseDocNum != value)
                {
                    _u_BaseDocNum = value;
                    if (uBaseDocNumChangedHandler != null && RaiseEvents)
                        uBaseDocNumChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}

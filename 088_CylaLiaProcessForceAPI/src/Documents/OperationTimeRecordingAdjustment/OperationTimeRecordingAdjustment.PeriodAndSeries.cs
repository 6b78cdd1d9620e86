/*
 * Keeps the document's period, instance and series numbers and tells subscribers when one changes.
 * Each event accessor only adds to or removes from a handler delegate of the class, and each
 * setter calls that delegate after storing a new, different value, and only while RaiseEvents is
 * true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        public event EventHandler PeriodChanged
        {
            add { PeriodChangedHandler += value; }
            remove { PeriodChangedHandler -= value; }
        }

        public int Period
        {
            get { return _period; }
            set
            {
                // Setting an equal number, e.g. 5 over 5, stores nothing and raises nothing.
                if (_period != value)
                {
                    // Stored before the event fires, so handlers reading Period see the new value.
                    _period = value;
                    if (PeriodChangedHandler != null && RaiseEvents)
                        PeriodChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler InstanceChanged
        {
            add { InstanceChangedHandler += value; }
            remove { InstanceChangedHandler -= value; }
        }

        public int Instance
        {
            get { return _instance; }
                set
                {
                    if (_instance != value)
                    {
                        _instance = value;
                        // With RaiseEvents false the new Instance is still kept, but no handler
                        // runs.
                        if (InstanceChangedHandler != null && RaiseEvents)
                            InstanceChangedHandler(this, EventArgs.Empty);
                    }
                }
        }

        public event EventHandler SeriesChanged
        {
            add { SeriesChangedHandler += value; }
            remove { SeriesChangedHandler -= value; }
        }

        public int Series
        {
            get { return _series; }
                set
                {
                    if (_series != value)
                    {
                        // Same order as Period: the field changes first, then SeriesChanged fires.
                        _series = value;
                        if (SeriesChangedHandler != null && RaiseEvents)
                            SeriesChangedHandler(this, EventArgs.Empty);
                    }
                }
        }
    }
}

/*
 * Exposes the Period, Instance and Series values of an operation time recording as properties that
 * each raise a matching change event. Each setter stores a new value only when it differs from the
 * current one. It then notifies that property's subscribers if any exist and RaiseEvents is true,
 * so values assigned while RaiseEvents is false change silently.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Exceptions;
using System.Runtime.CompilerServices;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// Delegate chains kept by the custom event accessors below; each is null until a handler
        /// is added and again after its last handler is removed.
        /// </summary>
        private EventHandler instanceChangedHandlers;
        private EventHandler periodChangedHandlers;
        private EventHandler seriesChangedHandlers;
        #region Period changed event
        public event EventHandler PeriodChanged
        {
            add { periodChangedHandlers += value; }
            remove { periodChangedHandlers -= value; }
        }

        public int Period
        {
            get
            {
                return _period;
            }
            set
            {
                // Assigning the same number, e.g. Period 5 when it is already 5, neither writes
                // nor raises PeriodChanged, so handlers see only real changes.
                if (_period != value)
                {
                    _period = value;
                    // The null check avoids invoking an empty chain; the new value is already
                    // stored even when the event is suppressed.
                    if (periodChangedHandlers != null && RaiseEvents)
                        periodChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Instance changed event
        public event EventHandler InstanceChanged
        {
            add { instanceChangedHandlers += value; }
            remove { instanceChangedHandlers -= value; }
        }

        public int Instance
        {
            get
            {
                return _instance;
            }
            set
            {
                if (_instance != value)
                {
                    _instance = value;
                    if (instanceChangedHandlers != null && RaiseEvents)
                        instanceChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Series changed event
        public event EventHandler SeriesChanged
        {
            add { seriesChangedHandlers += value; }
            remove { seriesChangedHandlers -= value; }
        }

        public int Series
        {
            get
            {
                return _series;
            }
            set
            {
                if (_series != value)
                {
                    _series = value;
                    if (seriesChangedHandlers != null && RaiseEvents)
                        seriesChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}

/*
 * Holds document fields that report their own changes. Each setter compares the new value with the
 * stored one, stores it if it differs, and then calls that property's private handler. The call
 * happens only when someone has subscribed and RaiseEvents, inherited from UDOBean, is true. Each
 * public event's add and remove accessors write to the same private delegate field that the setter
 * calls. The work fields at the end hold a base document, a string-keyed dimensions map and a list
 * of strings.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.DistributionRules;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.Plus)]
    internal partial class OperationTimeRecordingAdjustment : CylaLia.ProcessForce.API.Core.UDOBean, IOperationTimeRecordingAdjustment
    {
        private int _docEntry;
        /// <summary>
        /// Stays null until the first subscriber is added through the event accessor, which is why
        /// every setter checks it for null before calling it.
        /// </summary>
        private System.EventHandler DocEntryChangedHandler;
        private int _docNum;
        private System.EventHandler DocNumChangedHandler;
        private int _period;
        private System.EventHandler PeriodChangedHandler;
        private int _instance;
        private System.EventHandler InstanceChangedHandler;
        private int _series;
        private System.EventHandler SeriesChangedHandler;
        private System.EventHandler handwrttenChangedHandler;
        private System.EventHandler canceledChangedHandler;
        private System.EventHandler objectChangedHandler;
        private int _logInst;
        private System.EventHandler LogInstChangedHandler;
        private int _userSign;
        private System.EventHandler UserSignChangedHandler;
        private System.EventHandler transferedChangedHandler;
        private System.EventHandler statusChangedHandler;
        private System.EventHandler createDateChangedHandler;
        private System.EventHandler createTimeChangedHandler;
        private System.EventHandler updateDateChangedHandler;
        private System.EventHandler updateTimeChangedHandler;
        private System.EventHandler dataSourceChangedHandler;
        private System.EventHandler pfVersionChangedHandler;
        private System.EventHandler pfDbVersionChangedHandler;
        private System.EventHandler docDateChangedHandler;
        private System.EventHandler baseTypeChangedHandler;
        private int _u_BaseEntry;
        private System.EventHandler baseEntryChangedHandler;
        private System.EventHandler baseNumChangedHandler;
        private System.EventHandler remarksChangedHandler;
        private System.EventHandler closedChangedHandler;
        private System.EventHandler backflushedChangedHandler;
        private System.EventHandler ref2ChangedHandler;
        private System.EventHandler postingDateChanged;
        private int _u_TransId;
        private System.EventHandler transIdChanged;
        private System.EventHandler jrnlRemarkChanged;

        /// <summary>
        /// The explicit accessors route subscriptions into DocEntryChangedHandler, so the setter
        /// can call the combined delegate directly.
        /// </summary>
        public event System.EventHandler DocEntryChanged
        {
            add { DocEntryChangedHandler += value; }
            remove { DocEntryChangedHandler -= value; }
        }
        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // Assigning an equal value does nothing. If DocEntry holds 5, setting 5 stores
                // nothing and raises nothing. Setting 6 stores 6 and may then notify.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The value is already stored by this point. If RaiseEvents is false, the
                    // change is silent, and setting RaiseEvents to true afterwards does not replay
                    // it.
                    if (this.DocEntryChangedHandler != null && this.RaiseEvents)
                    {
                        this.DocEntryChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        public event System.EventHandler DocNumChanged
        {
            add { DocNumChangedHandler += value; }
            remove { DocNumChangedHandler -= value; }
        }
        public int DocNum
        {
            get { return _docNum; }
            set
            {
                // Follows the same compare, store, then notify order as DocEntry.
                if (_docNum != value)
                {
                    _docNum = value;
                    if (this.DocNumChangedHandler != null && this.RaiseEvents)
                    {
                        this.DocNumChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        #region work fields

        /// <summary>
        /// Internal so that other types in the assembly can read or assign it. It is typed as the
        /// UDOBean base, not a specific document class.
        /// </summary>
        internal CylaLia.ProcessForce.API.Core.UDOBean _baseDocument;

        /// <summary>
        /// Starts as null, so any code that reads it must handle the case where it was never
        /// assigned.
        /// </summary>
        private Dictionary<string, IDimensions> dimensionsParams = null;

        /// <summary>
        /// Initialized empty so callers can add to it without a null check. It is public and
        /// mutable, so any holder of this object can change its contents.
        /// </summary>
        public List<string> manufacturingOrderInFinishedStatus = new List<string>();

        /// <summary>
        /// Defaults to false until something sets it.
        /// </summary>
        internal bool InternalUpdate;

        #endregion
    }
}

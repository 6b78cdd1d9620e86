/*
 * Holds one operation time recording line and derives from ChildBeans. Most values sit in a
 * private backing field, and each has a private EventHandler delegate for change notification.
 * DocEntry and LineId expose their delegate through an explicit add/remove event. Their setters
 * store a new value only when it differs from the current one. They then invoke the matching
 * delegate, but only if it has subscribers and RaiseEvents is true. The class-level Log attribute
 * applies PostSharp logging to public and protected members.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Protected)]
    [System.ComponentModel.Description("Operation Time Recording Line")]
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <summary>
        /// Only assignments made through DocEntry raise DocEntryChanged; writing this field
        /// directly changes the value silently.
        /// </summary>
        private int _docEntry;

        private EventHandler docEntryChanged;

        /// <summary>
        /// The custom accessors forward subscriptions to docEntryChanged, which the setter invokes.
        /// Combining with or removing from a null delegate is valid, so the first add and the last
        /// remove need no checks.
        /// </summary>
        public event EventHandler DocEntryChanged
        {
            add { docEntryChanged += value; }
            remove { docEntryChanged -= value; }
        }

        /// <summary>
        /// Binds DocEntry to the U_DocEntry field, while LineId below binds to LineId with no U_
        /// prefix.
        /// </summary>
        [UDVProperty("U_DocEntry", SAPbouiCOM.BoDataType.dt_SHORT_TEXT, 254, false, true)]
        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                // If the value is already 5, setting 5 again does nothing; setting 6 stores it and
                // may then notify subscribers.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check skips invoking a delegate with no subscribers. While
                    // RaiseEvents is false, the value still changes but no handler runs.
                    if (docEntryChanged != null && RaiseEvents)
                        docEntryChanged(this, EventArgs.Empty);
                }
            }
        }

        private int _lineId;

        private EventHandler lineIdChanged;

        public event EventHandler LineIdChanged
        {
            add { lineIdChanged += value; }
            remove { lineIdChanged -= value; }
        }

        [UDVProperty("LineId", SAPbouiCOM.BoDataType.dt_SHORT_TEXT, 254, false, true)]
        public int LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                // Same rule as DocEntry: assigning the current value leaves state untouched and
                // raises nothing.
                if (_lineId != value)
                {
                    _lineId = value;
                    // Notification happens after the new value is stored, so a handler reading
                    // LineId sees the updated number.
                    if (lineIdChanged != null && RaiseEvents)
                        lineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The value fields and change delegates that follow use the same pairing as DocEntry and
        /// LineId. Each delegate stays null until a handler is added.
        /// </summary>
        private int _visOrder;

        private EventHandler visOrderChangedHandler;

        private EventHandler objectChangedHandler;

        private int _logInst;

        private EventHandler logInstChangedHandler;

        private int _u_BaseEntry;

        private EventHandler baseEntryChangedHandler;

        private EventHandler baseDocNumChangedHandler;

        private int _u_BaseLineNum;

        private EventHandler baseLineNumChangedHandler;

        private EventHandler relatedTypeChangedHandlers;

        private int _u_RelatedEntry;

        private EventHandler relatedEntryChangedHandlers;

        private int _u_RelatedLine;

        private EventHandler relatedLineChangedHandlers;

        private EventHandler oprCodeChangedHandler;

        private EventHandler rscCodeChangedHandler;

        private EventHandler timeTypeChangedHandler;

        private EventHandler startDateChangedHandlers;

        private EventHandler startTimeChangedHandlers;

        private EventHandler endDateChangedHandlers;

        private EventHandler endTimeChanged;

        private EventHandler effortChanged;

        private EventHandler workingHoursChanged;

        private EventHandler nrOfResourcesHandler;

        private int _u_TargetEntry;

        private EventHandler targetEntryHandler;

        private int _u_TargetLieNum;

        private EventHandler targetLieNumHandler;

        private EventHandler remarksChangedHandler;

        private EventHandler acctCodeChangedHandler;

        private double _u_TimeCost;

        private EventHandler timeCostChangedHandler;

        private double _u_FixedCost;

        private EventHandler fixedCostChangedHandler;

        private double _u_VariableCost;

        private EventHandler variableCostChangedHandler;

        private EventHandler receiptedQtyChangedHandler;

        private double _U_ReceiptedQty;

        /// <summary>
        /// TempReceiptedQty is a plain internal field with no delegate, so assigning it never
        /// notifies subscribers, unlike changes routed through a notifying setter.
        /// </summary>
        internal double TempReceiptedQty;

        private EventHandler projectChangedHandler;

        private EventHandler ocrCodeChangedHandler;

        private EventHandler ocrCode2ChangedHandler;

        private EventHandler ocrCode3ChangedHandler;

        private EventHandler ocrCode4ChangedHandler;

        private EventHandler ocrCode5ChangedHandler;

        private EventHandler scrapQtyChangedHandler;

        private double _U_ScrapQty;

        internal double TempScrapQty;

        private EventHandler reworkQtyChangedHandler;

        private double _U_ReworkQty;

        internal double TempReworkQty;

        /// <summary>
        /// These temporary base line numbers are plain internal fields like the temporary
        /// quantities, with no change events.
        /// </summary>
        internal int TempBaseLineNum;

        internal int TempBaseMachineLineNum;

        private EventHandler yieldChangedHandler;

        private double _U_Yield;

        private EventHandler netQtyChangedHandler;

        private double _U_NetQty;

        internal double TempNetQty;

        private EventHandler closeTaskChangedHandler;

        private EventHandler closedChangedHandler;

        private EventHandler clearedChangedHandler;

        /// <summary>
        /// BaseMachineLineNum is a public field rather than a property, so writes to it bypass any
        /// equality check and raise no event.
        /// </summary>
        public int BaseMachineLineNum;

        private EventHandler operationStatusChangedHandler;
    }
}

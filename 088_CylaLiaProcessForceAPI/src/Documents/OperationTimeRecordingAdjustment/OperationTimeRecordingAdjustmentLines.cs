/*
 * Holds one line of an operation time recording adjustment as int and double fields, each paired
 * with an EventHandler field. A property's setter compares, stores, then notifies: it writes the
 * new value only when it differs from the old one and then invokes that property's change event.
 * Subscribers attach through explicit add and remove accessors that combine delegates into the
 * private handler fields. Notifications fire only while the inherited RaiseEvents flag is true, so
 * values can be assigned without reaching subscribers while it is false.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Each int or double field backs one property, and each EventHandler field holds the
        /// combined delegate of every subscriber to one change event; a null handler field means
        /// nobody is subscribed.
        /// </summary>
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private int _lineId;
        private EventHandler lineIdChangedHandler;
        private int _visOrder;
        private EventHandler visOrderChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChangedHandler;
        private int _u_BaseEntry;
        private EventHandler uBaseEntryChangedHandler;
        private EventHandler baseTypeChangedHandler;
        private int _u_BaseDocNum;
        private EventHandler uBaseDocNumChangedHandler;
        private int _u_BaseLineNum;
        private EventHandler baseLineNumChangedHandler;
        private EventHandler relatedTypeChangedHandler;
        private int _u_RelatedEntry;
        private EventHandler relatedEntryChangedHandler;
        private int _u_RelatedLine;
        private EventHandler relatedLineChangedHandler;
        private EventHandler oprCodeChangedHandler;
        private EventHandler rscCodeChangedHandler;
        private EventHandler timeTypeChangedHandler;
        private EventHandler startDateChangedHandler;
        private EventHandler startTimeChangedHandler;
        private EventHandler endDateChangedHandlers;
        private EventHandler endTimeChangedHandlers;
        private EventHandler effortChangedHandlers;
        private EventHandler effortUoMChangedHandler;
        private EventHandler uTargetTypeChangedHandler;
        private int _u_TargetEntry;
        private EventHandler uTargetEntryChangedHandler;
        private int _u_TargetLieNum;
        private EventHandler targetLieNumHandler;
        private EventHandler uTargetDocNumChangedHandler;
        private int _u_U_MORLineNum;
        private EventHandler morLineNumHandler;
        private int _u_U_MORDocEntry;
        private EventHandler morDocEntryChanged;
        private EventHandler morDocNumHandler;
        private EventHandler currencyChangedHandler;
        private double _u_TimeCost;
        private EventHandler timeCostHandler;
        private double _u_FixedCost;
        private EventHandler fixedCostHandler;
        private double _u_VariableCost;
        private EventHandler uVariableCostChangedHandler;
        private EventHandler receiptedQtyChangedHandlers;
        private double _U_ReceiptedQty;
        private EventHandler projectChangedHandlers;
        private EventHandler ocrCodeChangedHandlers;
        private EventHandler ocrCode2Handler;
        private EventHandler ocrCode3Handler;
        private EventHandler ocrCode4Handler;
        private EventHandler ocrCode5ChangedHandler;
        private EventHandler scrapQtyChangedHandler;
        private double _U_ScrapQty;
        private EventHandler reworkQtyChangedHandler;
        private double _U_ReworkQty;
        private EventHandler uReworkQtyChangedHandler;
        private double _U_Yield;
        private EventHandler netQtyChanged;
        private double _U_NetQty;
        private EventHandler closeTaskChanged;
        private EventHandler closedChangedHandler;
        private EventHandler isClearedChangedHandler;
        private EventHandler operationStatusChangedHandler;

        /// <summary>
        /// Explicit accessors keep subscribers in docEntryChangedHandler, which the DocEntry setter
        /// reads directly; removing a delegate that was never added leaves the field as it was.
        /// </summary>
        public event EventHandler DocEntryChanged
        {
            add { docEntryChangedHandler += value; }
            remove { docEntryChangedHandler -= value; }
        }

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // Assigning the current value does nothing: for example, setting DocEntry to 5
                // when it already holds 5 stores nothing and raises no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check skips invocation when there are no subscribers; when
                    // RaiseEvents is false the value still changes but the event is not raised, so
                    // listeners never learn of that change.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        // The sender is this line, so a handler shared by many lines can tell
                        // which one changed; EventArgs.Empty carries no old or new value, so
                        // handlers must read the property back.
                        docEntryChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LineIdChanged
        {
            add { lineIdChangedHandler += value; }
            remove { lineIdChangedHandler -= value; }
        }

        public int LineId
        {
            get { return _lineId; }
            set
            {
                // Same compare, store, then notify order as DocEntry; because the value is stored
                // before invoking, handlers that read LineId see the new value.
                if (_lineId != value)
                {
                    _lineId = value;
                    if (lineIdChangedHandler != null && RaiseEvents)
                    {
                        lineIdChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

/*
 * Adds three double quantities (scrap, rework and yield) to an operation time recording line. Each
 * quantity is backed by a field and paired with a custom event whose add and remove accessors feed
 * a stored delegate. A setter stores a value only when it differs from the current one. It then
 * invokes that delegate if one is subscribed and RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using CylaLia.ProcessForce.API.Core;
    using System;

    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <summary>
        /// Subscribers accumulate in scrapQtyChangedHandler, the delegate the U_ScrapQty setter
        /// invokes.
        /// </summary>
        public event EventHandler U_ScrapQtyChanged
        {
            add
            {
                this.scrapQtyChangedHandler += value;
            }
            remove
            {
                this.scrapQtyChangedHandler -= value;
            }
        }

        public double U_ScrapQty
        {
            get
            {
                return this._U_ScrapQty;
            }
            set
            {
                // Exact double comparison: assigning 5.0 over 5.0 neither stores nor notifies,
                // while any tiny difference does both.
                if (this._U_ScrapQty != value)
                {
                    this._U_ScrapQty = value;

                    // With no subscriber or RaiseEvents false, the new value is still kept but
                    // nobody is told.
                    if (this.scrapQtyChangedHandler != null && RaiseEvents)
                        this.scrapQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ReworkQtyChanged
        {
            add
            {
                this.reworkQtyChangedHandler += value;
            }
            remove
            {
                this.reworkQtyChangedHandler -= value;
            }
        }

        public double U_ReworkQty
        {
            get
            {
                return this._U_ReworkQty;
            }
            set
            {
                if (this._U_ReworkQty != value)
                {
                    this._U_ReworkQty = value;

                    // Same rule as scrap: the value is stored even when notification is skipped.
                    if (this.reworkQtyChangedHandler != null && RaiseEvents)
                        this.reworkQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_YieldChanged
        {
            add
            {
                this.yieldChangedHandler += value;
            }
            remove
            {
                this.yieldChangedHandler -= value;
            }
        }

        public double U_Yield
        {
            get
            {
                return this._U_Yield;
            }
            set
            {
                if (this._U_Yield != value)
                {
                    this._U_Yield = value;

                    // Same rule as scrap: the value is stored even when notification is skipped.
                    if (this.yieldChangedHandler != null && RaiseEvents)
                        this.yieldChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A plain auto-property without a change event, so setting it notifies nobody and it
        /// starts false.
        /// </summary>
        public bool IsBlockRecalculateQty { get; set; }
    }
}

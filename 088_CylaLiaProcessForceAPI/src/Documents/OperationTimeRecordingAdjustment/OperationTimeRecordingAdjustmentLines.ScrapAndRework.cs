/*
 * Adds three properties to an operation time recording adjustment line, each raising its own
 * change event when the stored value actually changes. Each event accessor adds to or removes from
 * a handler delegate that the matching setter invokes, but only while RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        private double _u_ScrapQty;
        private double _u_ReworkQty;

        public event EventHandler U_OcrCode5Changed
        {
            add { ocrCode5ChangedHandler += value; }
            remove { ocrCode5ChangedHandler -= value; }
        }

        public string U_OcrCode5
        {
            get => _u_OcrCode5;
            set
            {
                // Null or empty strings are ignored, so this setter can replace the code but never
                // clear it, and an equal value raises nothing.
                if (_u_OcrCode5 != value && !String.IsNullOrEmpty(value))
                {
                    _u_OcrCode5 = value;
                    if (ocrCode5ChangedHandler != null && RaiseEvents) ocrCode5ChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ScrapQtyChanged
        {
            add { scrapQtyChangedHandler += value; }
            remove { scrapQtyChangedHandler -= value; }
        }

        public double U_ScrapQty
        {
            get => _u_ScrapQty;
            set
            {
                // Exact double comparison, so setting 2.0 twice raises the event once, while 2.0
                // then 2.0000001 raises it twice.
                if (_u_ScrapQty != value)
                {
                    _u_ScrapQty = value;
                    if (scrapQtyChangedHandler != null && RaiseEvents) scrapQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ReworkQtyChanged
        {
            add { reworkQtyChangedHandler += value; }
            remove { reworkQtyChangedHandler -= value; }
        }

        public double U_ReworkQty
        {
            get => _u_ReworkQty;
            set
            {
                // The field still updates when RaiseEvents is false; only the event is skipped.
                if (_u_ReworkQty != value)
                {
                    _u_ReworkQty = value;
                    if (reworkQtyChangedHandler != null && RaiseEvents) reworkQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}

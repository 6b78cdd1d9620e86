/*
 * Holds a line's receipted quantity, project and ocr code, each backed by a field and paired with
 * a change event whose handlers sit in a delegate field. A setter stores a new value only when it
 * differs from the current one and passes a guard. It then invokes that property's handlers if any
 * are attached and RaiseEvents is true. Subscribers therefore run synchronously inside the
 * assignment, after the field already holds the new value.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Resources;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Subscriptions are added to the delegate field that the U_ReceiptedQty setter invokes.
        /// </summary>
        public event EventHandler U_ReceiptedQtyChanged
        {
            add { receiptedQtyChangedHandlers += value; }
            remove { receiptedQtyChangedHandlers -= value; }
        }

        public double U_ReceiptedQty
        {
            get { return _U_ReceiptedQty; }
            set
            {
                // While IsBlockRecalculateQty is true, the assignment is dropped: the field keeps
                // its old value and no event fires. The comparison is exact, so setting 2.0 when
                // it is already 2.0 does nothing.
                if (_U_ReceiptedQty != value && !IsBlockRecalculateQty)
                {
                    _U_ReceiptedQty = value;
                    if (receiptedQtyChangedHandlers != null && RaiseEvents)
                    {
                        receiptedQtyChangedHandlers(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_ProjectChanged
        {
            add { projectChangedHandlers += value; }
            remove { projectChangedHandlers -= value; }
        }

        public string U_Project
        {
            get => _u_Project;
            set
            {
                // Null or empty values are discarded, so this setter cannot clear the project.
                // Assigning "" leaves the old value and raises nothing.
                if (_u_Project != value && !string.IsNullOrEmpty(value))
                {
                    _u_Project = value;
                    if (projectChangedHandlers != null && RaiseEvents)
                    {
                        projectChangedHandlers(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_OcrCodeChanged
        {
            add { ocrCodeChangedHandlers += value; }
            remove { ocrCodeChangedHandlers -= value; }
        }

        public string U_OcrCode
        {
            get => _u_OcrCode;
            set
            {
                // The same rule as U_Project applies: a null or empty code is never stored.
                if (_u_OcrCode != value && !string.IsNullOrEmpty(value))
                {
                    _u_OcrCode = value;
                    if (ocrCodeChangedHandlers != null && RaiseEvents)
                    {
                        ocrCodeChangedHandlers(this, new EventArgs());
                    }
                }
            }
        }
    }
}

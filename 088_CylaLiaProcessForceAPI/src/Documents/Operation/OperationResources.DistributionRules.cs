/*
 * Three string properties each raise their own change event when assigned a different value. Each
 * event keeps its subscribers in a private delegate field through explicit add and remove
 * accessors. The property setter stores the new value in its backing field first, then invokes
 * that delegate only when RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    partial class OperationResources : ChildBeans, IOperationResources
    {
        /// <summary>
        /// Subscriber lists for the three events; a field stays null until a handler is added.
        /// </summary>
        private EventHandler ocrCode2ChangedHandler;
        private EventHandler ocrCode3ChangedHandler;
        private EventHandler ocrCode4ChangedHandler;
        public event EventHandler U_OcrCode2Changed
        {
            add { ocrCode2ChangedHandler += value; }
            remove { ocrCode2ChangedHandler -= value; }
        }

        public string U_OcrCode2
        {
            get => _u_OcrCode2;
            set
            {
                // String inequality compares text, so assigning equal text, or null over null,
                // stores nothing and raises nothing.
                if (_u_OcrCode2 != value)
                {
                    _u_OcrCode2 = value;
                    // With RaiseEvents false the value still changes, but subscribers are not
                    // told.
                    if (ocrCode2ChangedHandler != null && RaiseEvents) ocrCode2ChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OcrCode3Changed
        {
            add { ocrCode3ChangedHandler += value; }
            remove { ocrCode3ChangedHandler -= value; }
        }

        public string U_OcrCode3
        {
            get => _u_OcrCode3;
            set
            {
                if (_u_OcrCode3 != value)
                {
                    _u_OcrCode3 = value;
                    // Same store-then-notify order as U_OcrCode2.
                    if (ocrCode3ChangedHandler != null && RaiseEvents) ocrCode3ChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OcrCode4Changed
        {
            add { ocrCode4ChangedHandler += value; }
            remove { ocrCode4ChangedHandler -= value; }
        }

        public string U_OcrCode4
        {
            get => _u_OcrCode4;
            set
            {
                if (_u_OcrCode4 != value)
                {
                    _u_OcrCode4 = value;
                    // Same store-then-notify order as U_OcrCode2.
                    if (ocrCode4ChangedHandler != null && RaiseEvents) ocrCode4ChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}

/*
 * Stores three user fields of an operation resource (cycle cap, project and OCR code). Each setter
 * saves a changed value and, when RaiseEvents is true, notifies that field's change event;
 * assigning an equal value does nothing.
 */
using System;
using CylaLia.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        private System.EventHandler cycleCapChangedHandler;
        /// <summary>
        /// Backs U_ProjectChanged and is invoked by U_Project's setter, despite the cycle cap name.
        /// </summary>
        private System.EventHandler cycleCapUpdatedHandler;
        /// <summary>
        /// Backs U_OcrCodeChanged and is invoked by U_OcrCode's setter.
        /// </summary>
        private System.EventHandler resourceExtraHandlerOne;
        public event System.EventHandler U_CycleCapChanged
        {
            add { cycleCapChangedHandler += value; }
            remove { cycleCapChangedHandler -= value; }
        }

        public double U_CycleCap
        {
            get { return _u_CycleCap; }
            set
            {
                // Plain double inequality: setting 5.0 over 5.0 is skipped, but NaN never equals
                // itself, so assigning NaN always raises the event.
                if (_u_CycleCap != value)
                {
                    _u_CycleCap = value;
                    // The value is saved even when RaiseEvents is false; only the notification is
                    // suppressed.
                    if (cycleCapChangedHandler != null && RaiseEvents)
                        cycleCapChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_ProjectChanged
        {
            add { cycleCapUpdatedHandler += value; }
            remove { cycleCapUpdatedHandler -= value; }
        }

        public string U_Project
        {
            get { return _u_Project; }
            set
            {
                // Strings compare by value, so an equal string, or null over null, raises nothing.
                if (_u_Project != value)
                {
                    _u_Project = value;
                    if (cycleCapUpdatedHandler != null && RaiseEvents)
                        cycleCapUpdatedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_OcrCodeChanged
        {
            add { resourceExtraHandlerOne += value; }
            remove { resourceExtraHandlerOne -= value; }
        }

        public string U_OcrCode
        {
            get { return _u_OcrCode; }
            set
            {
                if (_u_OcrCode != value)
                {
                    _u_OcrCode = value;
                    if (resourceExtraHandlerOne != null && RaiseEvents)
                        resourceExtraHandlerOne(this, EventArgs.Empty);
                }
            }
        }
    }
}

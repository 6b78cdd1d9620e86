/*
 * Holds three string values on a line (a project and two distribution codes), each with a change
 * event. Every setter follows one pattern: compare with the stored value, store the new one, then
 * invoke that property's handler only when subscribers exist and RaiseEvents is true.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    partial class OperationTimeRecordingLines : CylaLia.ProcessForce.API.Core.ChildBeans, IOperationTimeRecordingLines, CylaLia.ProcessForce.API.Core.IUDOChildBean, IEnumerable<IOperationTimeRecordingLines>, System.Collections.IEnumerable
    {
        #region U_PROJECT 
        /// <summary>
        /// Explicit accessors keep subscribers in a delegate field, which is the same delegate the
        /// setter below invokes.
        /// </summary>
        public event EventHandler U_ProjectChanged
        {
            add { projectChangedHandler += value; }
            remove { projectChangedHandler -= value; }
        }

        public string U_Project
        {
            get { return _u_Project; }
            set
            {
                // Strings compare by value, so assigning an equal string raises nothing, while
                // switching between null and an empty string does raise.
                if (_u_Project != value)
                {
                    // The value is stored before raising, so handlers reading U_Project see the
                    // new value.
                    _u_Project = value;
                    // When RaiseEvents is false the value still changes, but silently.
                    if (projectChangedHandler != null && RaiseEvents)
                    {
                        projectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region U_OCRCODE
        public event EventHandler U_OcrCodeChanged
        {
            add { ocrCodeChangedHandler += value; }
            remove { ocrCodeChangedHandler -= value; }
        }

        public string U_OcrCode
        {
            get { return _u_OcrCode; }
            set
            {
                if (_u_OcrCode != value)
                {
                    _u_OcrCode = value;
                    if (ocrCodeChangedHandler != null && RaiseEvents)
                    {
                        ocrCodeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region OCRCODE2
        public event EventHandler U_OcrCode2Changed
        {
            add { ocrCode2ChangedHandler += value; }
            remove { ocrCode2ChangedHandler -= value; }
        }

        public string U_OcrCode2
        {
            get { return _u_OcrCode2; }
            set
            {
                if (_u_OcrCode2 != value)
                {
                    _u_OcrCode2 = value;
                    // Same rule as U_Project: the event fires only after a real change and only
                    // while RaiseEvents is true.
                    if (ocrCode2ChangedHandler != null && RaiseEvents)
                    {
                        ocrCode2ChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
    }
}

/*
 * Adds three related-document properties to the line bean, each with its own change event. Each
 * setter stores a value only when it differs from the current one, then notifies subscribers if
 * any exist and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording {

    partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines {

        #region IOperationTimeRecordingLines Members

        /// <summary>
        /// Adding the same handler twice makes it run twice per change.
        /// </summary>
        public event EventHandler U_RelatedTypeChanged {
            add { relatedTypeChangedHandlers += value; }
            remove { relatedTypeChangedHandlers -= value; }
        }
        public string U_RelatedType {
            get { return _u_RelatedType; }
            set {
                if (_u_RelatedType != value) {
                    _u_RelatedType = value;
                    // A change made while RaiseEvents is false is stored but never announced
                    // later.
                    if (relatedTypeChangedHandlers != null && RaiseEvents) relatedTypeChangedHandlers(this, EventArgs.Empty);
                }

            }
        }


        public event EventHandler U_RelatedEntryChanged {
            add { relatedEntryChangedHandlers += value; }
            remove { relatedEntryChangedHandlers -= value; }
        }
        public int U_RelatedEntry {
            get { return _u_RelatedEntry; }
            set {
                // Setting the entry to the value it already holds, such as 5 to 5, stores nothing
                // and raises no event.
                if (_u_RelatedEntry != value) {
                    _u_RelatedEntry = value;
                    if (relatedEntryChangedHandlers != null && RaiseEvents) relatedEntryChangedHandlers(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_RelatedLineChanged {
            add { relatedLineChangedHandlers += value; }
            remove { relatedLineChangedHandlers -= value; }
        }
        public int U_RelatedLine {
            get { return _u_RelatedLine; }
            set {
                if (_u_RelatedLine != value) {
                    _u_RelatedLine = value;
                    // Only line subscribers are notified, not type or entry ones.
                    if (relatedLineChangedHandlers != null && RaiseEvents) relatedLineChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}

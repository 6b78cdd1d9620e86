/*
 * Holds two version strings and a document date, each paired with a change event. Each event's add
 * and remove accessors forward to a private delegate field, and the matching property setter
 * invokes that delegate. A setter first compares the new value with its backing field and stores
 * it only when it differs. It then notifies subscribers only if the delegate is non-null and
 * RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        #region Events

        public event EventHandler U_PFVersionChanged
        {
            add
            {
                // Handlers added here are the ones the U_PFVersion setter calls.
                pfVersionChangedHandler += value;
            }

            remove
            {
                pfVersionChangedHandler -= value;
            }
        }

        public string U_PFVersion
        {
            get
            {
                return _u_PFVersion;
            }

            set
            {
                // Assigning the stored value again does nothing, so no event fires. String
                // inequality compares contents, so null and an empty string count as different.
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    // With RaiseEvents false the field still changes but subscribers are not told,
                    // and nothing later replays the missed notification.
                    if (pfVersionChangedHandler != null && RaiseEvents)
                        pfVersionChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_PFDBVersionChanged
        {
            add
            {
                pfDbVersionChangedHandler += value;
            }

            remove
            {
                pfDbVersionChangedHandler -= value;
            }
        }

        public string U_PFDBVersion
        {
            get
            {
                return _u_PFDBVersion;
            }

            set
            {
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    if (pfDbVersionChangedHandler != null && RaiseEvents)
                        pfDbVersionChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_DocDateChanged
        {
            add
            {
                docDateChangedHandler += value;
            }

            remove
            {
                docDateChangedHandler -= value;
            }
        }

        public DateTime U_DocDate
        {
            get
            {
                return _u_DocDate;
            }

            set
            {
                // DateTime inequality compares ticks only, so a value differing just in Kind is
                // treated as unchanged and is neither stored nor announced.
                if (_u_DocDate != value)
                {
                    _u_DocDate = value;
                    if (docDateChangedHandler != null && RaiseEvents)
                        docDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}

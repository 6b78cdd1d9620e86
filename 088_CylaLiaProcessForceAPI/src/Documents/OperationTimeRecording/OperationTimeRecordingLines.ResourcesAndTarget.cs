/*
 * Holds three integer values of an operation time recording line, each exposed as a property
 * paired with a changed event. Each setter stores the value and then calls the matching handler
 * delegate when one is attached and RaiseEvents is true. The custom event accessors combine or
 * remove subscribers on that per-property delegate.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System.Collections.Generic;

    using CylaLia.ProcessForce.API.Core;

    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines, IUDOChildBean, IEnumerable<IOperationTimeRecordingLines>
    {
        public event System.EventHandler U_NrOfResourcesChanged
        {
            // Adding the same handler twice makes it run twice per notification, and one removal
            // takes away only one of those copies.
            add => this.nrOfResourcesHandler += value;
            remove => this.nrOfResourcesHandler -= value;
        }

        public int U_NrOfResources
        {
            get => this._u_NrOfResources;
            set
            {
                // Stores and notifies on every assignment, even when the value is unchanged, so
                // assigning 3 twice raises the event twice.
                this._u_NrOfResources = value;
                // The null check avoids invoking an empty delegate, and RaiseEvents lets callers
                // suppress notifications entirely.
                if (this.nrOfResourcesHandler != null && this.RaiseEvents)
                {
                    this.nrOfResourcesHandler.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_TargetEntryChanged
        {
            add => this.targetEntryHandler += value;
            remove => this.targetEntryHandler -= value;
        }

        public int U_TargetEntry
        {
            get => this._u_TargetEntry;
            set
            {
                // Only a real change notifies: setting 5 when the value is already 5 neither
                // stores nor raises anything.
                if (this._u_TargetEntry != value)
                {
                    this._u_TargetEntry = value;
                    if (this.targetEntryHandler != null && this.RaiseEvents)
                    {
                        this.targetEntryHandler.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler U_TargetLieNumChanged
        {
            add => this.targetLieNumHandler += value;
            remove => this.targetLieNumHandler -= value;
        }

        public int U_TargetLieNum
        {
            get => this._u_TargetLieNum;
            set
            {
                // Follows the same change-only rule as U_TargetEntry.
                if (this._u_TargetLieNum != value)
                {
                    this._u_TargetLieNum = value;
                    if (this.targetLieNumHandler != null && this.RaiseEvents)
                    {
                        this.targetLieNumHandler.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}

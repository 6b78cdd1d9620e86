/*
 * Stores an operation time recording line's link to its base document: an entry, a document number
 * and a line number, each with a matching change event. Each setter stores a value only when it
 * differs from the current one. It then notifies subscribers only if any are attached and
 * RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
  internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
  {
    /// <summary>
    /// Subscriptions go to the backing delegate that the U_BaseEntry setter invokes.
    /// </summary>
    public event EventHandler U_BaseEntryChanged
    {
      add => this.baseEntryChangedHandler += value;
      remove => this.baseEntryChangedHandler -= value;
    }
    public int U_BaseEntry
    {
      get => this._u_BaseEntry;
      set
      {
        // Reassigning the current value, for example 5 when it is already 5, stores nothing and
        // raises no event.
        if (this._u_BaseEntry != value)
        {
          this._u_BaseEntry = value;
          if (this.baseEntryChangedHandler != null && this.RaiseEvents)
            this.baseEntryChangedHandler((object) this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler U_BaseDocNumChanged
    {
      add => this.baseDocNumChangedHandler += value;
      remove => this.baseDocNumChangedHandler -= value;
    }
    public string U_BaseDocNum
    {
      get => this._u_BaseDocNum;
      set
      {
        // Null or empty values are ignored like unchanged ones, so after "A1", setting "" leaves
        // "A1" and no event fires.
        if (!(this._u_BaseDocNum != value) || string.IsNullOrEmpty(value))
          return;
        this._u_BaseDocNum = value;
        if (this.baseDocNumChangedHandler == null || !this.RaiseEvents)
          return;
        this.baseDocNumChangedHandler((object) this, EventArgs.Empty);
      }
    }

    public event EventHandler U_BaseLineNumChanged
    {
      add => this.baseLineNumChangedHandler += value;
      remove => this.baseLineNumChangedHandler -= value;
    }
    public int U_BaseLineNum
    {
      get => this._u_BaseLineNum;
      set
      {
        if (this._u_BaseLineNum != value)
        {
          this._u_BaseLineNum = value;
          if (this.baseLineNumChangedHandler != null && this.RaiseEvents)
            this.baseLineNumChangedHandler((object) this, EventArgs.Empty);
        }
      }
    }
  }
}

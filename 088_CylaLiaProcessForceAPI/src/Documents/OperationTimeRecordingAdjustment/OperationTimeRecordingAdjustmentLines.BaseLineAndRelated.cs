/*
 * Holds three line fields (a base line number, a related type and a related entry), each with its
 * own change event. Each event keeps its subscribers in a delegate field that the add and remove
 * accessors update without locks, by retrying a compare-and-swap until no other thread has changed
 * the field in between. Each setter stores a value only when it differs from the current one, and
 * then raises that field's event if it has subscribers and RaiseEvents is true.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CylaLia.Core.DI;
using CylaLia.Core.UI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
	internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
	{
		public event EventHandler U_BaseLineNumChanged
		{
			add
			{
				// Snapshot the list, build the combined list, and publish it only if the field
				// still holds the snapshot. Otherwise CompareExchange returns the newer list and
				// the loop retries, so a concurrent subscriber is not lost.
				EventHandler current = baseLineNumChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref baseLineNumChangedHandler, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = baseLineNumChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					// Removing a handler that is not subscribed returns the same list, so the swap
					// succeeds and nothing changes.
					EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref baseLineNumChangedHandler, reduced, original);
				}
				while (current != original);
			}
		}

		public int U_BaseLineNum
		{
			get { return _u_BaseLineNum; }
			set
			{
				// Assigning the current value, such as 5 when it is already 5, neither stores nor
				// notifies.
				if (_u_BaseLineNum != value)
				{
					_u_BaseLineNum = value;

					// When RaiseEvents is false the new value is still kept, but subscribers are
					// not told.
					if (baseLineNumChangedHandler != null && this.RaiseEvents)
					{
						baseLineNumChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler U_RelatedTypeChanged
		{
			add
			{
				// The same lock-free retry as for U_BaseLineNumChanged, applied to this event's
				// list.
				EventHandler current = relatedTypeChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref relatedTypeChangedHandler, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = relatedTypeChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref relatedTypeChangedHandler, reduced, original);
				}
				while (current != original);
			}
		}

		public string U_RelatedType
		{
			get { return _u_RelatedType; }
			set
			{
				// String != compares contents, so "A" replacing "A" raises nothing, while null
				// replacing "" counts as a change.
				if (_u_RelatedType != value)
				{
					_u_RelatedType = value;

					if (relatedTypeChangedHandler != null && this.RaiseEvents)
					{
						relatedTypeChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler U_RelatedEntryChanged
		{
			add
			{
				// The same compare-and-swap retry guards this event's subscriber list.
				EventHandler current = relatedEntryChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref relatedEntryChangedHandler, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = relatedEntryChangedHandler;
				EventHandler original;
				do
				{
					original = current;
					EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref relatedEntryChangedHandler, reduced, original);
				}
				while (current != original);
			}
		}

		public int U_RelatedEntry
		{
			get { return _u_RelatedEntry; }
			set
			{
				// The same rules hold here: only a real change is stored and may notify.
				if (_u_RelatedEntry != value)
				{
					_u_RelatedEntry = value;

					if (relatedEntryChangedHandler != null && this.RaiseEvents)
					{
						relatedEntryChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}

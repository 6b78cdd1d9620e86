/*
 * Holds the ingredient's update time, data source and U_PFVersion values, each paired with its own
 * change event. Each setter stores a new value only when it differs from the current one, then
 * notifies subscribers, but only if at least one handler is attached and RaiseEvents is true.
 * Subscribing and unsubscribing swap the handler field without locks, so concurrent callers cannot
 * lose each other's changes.
 */
using System;
using System.Threading;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal partial class IngredientMasterData : UDOBean, IIngredientMasterData, IUDOBean, IDisposable
	{
		public event EventHandler UpdateTimeChanged
		{
			// Builds a combined delegate from a snapshot and publishes it only if the field still
			// holds that snapshot; if another thread changed it meanwhile, CompareExchange returns
			// the newer list and the loop retries on it.
			add
			{
				EventHandler current = reservedEventHandler10;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref reservedEventHandler10, combined, original);
				}
				while (current != original);
			}
			// Same retry loop as add; removing a handler that was never attached leaves the list
			// as it was, so the swap still succeeds.
			remove
			{
				EventHandler current = reservedEventHandler10;
				EventHandler original;
				do
				{
					original = current;
					EventHandler remaining = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref reservedEventHandler10, remaining, original);
				}
				while (current != original);
			}
		}

		[TimeType]
		public DateTime UpdateTime
		{
			get
			{
				return _updateTime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs from the stored
				// one only in Kind counts as unchanged and raises no event.
				if (_updateTime != value)
				{
					_updateTime = value;
					if (this.reservedEventHandler10 != null && RaiseEvents)
					{
						this.reservedEventHandler10(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler DataSourceChanged
		{
			add
			{
				EventHandler current = dataSourceChangedHandlers;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref dataSourceChangedHandlers, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = dataSourceChangedHandlers;
				EventHandler original;
				do
				{
					original = current;
					EventHandler remaining = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref dataSourceChangedHandlers, remaining, original);
				}
				while (current != original);
			}
		}

		public string DataSource
		{
			get
			{
				return _dataSource;
			}
			set
			{
				// Strings compare by value, so assigning equal text raises nothing, while going
				// from null to an empty string counts as a change.
				if (_dataSource != value)
				{
					_dataSource = value;
					if (this.dataSourceChangedHandlers != null && RaiseEvents)
					{
						this.dataSourceChangedHandlers(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler U_PFVersionChanged
		{
			add
			{
				EventHandler current = reservedEventHandler12;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref reservedEventHandler12, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = reservedEventHandler12;
				EventHandler original;
				do
				{
					original = current;
					EventHandler remaining = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref reservedEventHandler12, remaining, original);
				}
				while (current != original);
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
				// Same guard as DataSource: an event fires only on a real text change with
				// handlers attached.
				if (_u_PFVersion != value)
				{
					_u_PFVersion = value;
					if (this.reservedEventHandler12 != null && RaiseEvents)
					{
						this.reservedEventHandler12(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}

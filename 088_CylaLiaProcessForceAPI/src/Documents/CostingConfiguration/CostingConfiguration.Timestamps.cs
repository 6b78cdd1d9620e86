/*
 * Holds the creation date, creation time and update date of the costing configuration, each as a
 * DateTime property with its own change event. Each event's add and remove accessors update their
 * delegate field with a lock-free compare-and-swap loop. Each setter stores a new value only when
 * it differs from the current one. It then raises the matching event if there are subscribers and
 * RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
	internal partial class CostingConfiguration : UDOBean, ICostingConfiguration
	{
		public event EventHandler CreateDateChanged
		{
			add
			{
				// Reads the current delegate list, builds a combined copy, and publishes it only
				// if the field still holds what was read; otherwise it retries with the newer
				// list.
				EventHandler eventHandler = createDateChangedHandler;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					var combined = (EventHandler)Delegate.Combine(previous, value);
					// CompareExchange returns the value it found, so a mismatch with previous
					// means another thread changed the field meanwhile; for example, two
					// simultaneous adds both end up in the list.
					eventHandler = System.Threading.Interlocked.CompareExchange(ref createDateChangedHandler, combined, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
			remove
			{
				EventHandler eventHandler = createDateChangedHandler;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					// Delegate.Remove returns the list unchanged when value is not subscribed, and
					// null once the last handler is removed.
					var remaining = (EventHandler)Delegate.Remove(previous, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref createDateChangedHandler, remaining, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
		}
		public System.DateTime CreateDate
		{
			get
			{
				return _createDate;
			}
			set
			{
				// Assigning the value already held raises no event.
				if (_createDate != value)
				{
					_createDate = value;
					// When RaiseEvents is false the new value is still stored, but subscribers are
					// not notified.
					if (createDateChangedHandler != null && RaiseEvents)
					{
						createDateChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler CreateTimeChanged
		{
			add
			{
				EventHandler eventHandler = createTimeChangedHandler;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					var combined = (EventHandler)Delegate.Combine(previous, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref createTimeChangedHandler, combined, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
			remove
			{
				EventHandler eventHandler = createTimeChangedHandler;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					var remaining = (EventHandler)Delegate.Remove(previous, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref createTimeChangedHandler, remaining, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
		}
		/// <summary>
		/// Only CreateTime carries the TimeType attribute; CreateDate and UpdateDate do not.
		/// </summary>
		[CylaLia.Core.DI.Attributes.TimeType]
		public System.DateTime CreateTime
		{
			get
			{
				return _createTime;
			}
			set
			{
				if (_createTime != value)
				{
					_createTime = value;
					if (createTimeChangedHandler != null && RaiseEvents)
					{
						createTimeChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		/// <summary>
		/// This event is backed by spareHandlerNine, the same field the UpdateDate setter invokes.
		/// </summary>
		public event EventHandler UpdateDateChanged
		{
			add
			{
				EventHandler eventHandler = spareHandlerNine;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					var combined = (EventHandler)Delegate.Combine(previous, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref spareHandlerNine, combined, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
			remove
			{
				EventHandler eventHandler = spareHandlerNine;
				EventHandler previous;
				do
				{
					previous = eventHandler;
					var remaining = (EventHandler)Delegate.Remove(previous, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref spareHandlerNine, remaining, previous);
				}
				while (!ReferenceEquals(eventHandler, previous));
			}
		}
		public System.DateTime UpdateDate
		{
			get
			{
				return _updateDate;
			}
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
					if (spareHandlerNine != null && RaiseEvents)
					{
						spareHandlerNine(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}

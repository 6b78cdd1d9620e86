/*
 * Holds a cost comparison's creation date, creation time and update date, each in a DateTime
 * backing field with its own change event. Every setter stores a new value only when it differs
 * from the current one. It then invokes that property's handlers if any are subscribed and the
 * base RaiseEvents flag is true. Subscribing and unsubscribing use a compare-and-swap loop, so
 * concurrent add or remove calls do not overwrite each other's handler lists.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
	/// <summary>
	/// Cost Comparison Field Bean Interface Class
	/// </summary>
	internal partial class CostsComparison : UDOBean, ICostsComparison
	{
		/// <summary>
		/// In-Event for Document Created Date Field
		/// </summary>
		public event EventHandler CreateDateChanged
		{
			add
			{
				// Takes a snapshot of the current handler list; a null snapshot just means no
				// subscribers yet.
				EventHandler val = this.aghp;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Combine((global::System.Delegate)val2, (global::System.Delegate)value);
					// CompareExchange writes the combined list only if the field still equals the
					// snapshot and returns what it found; a different result means another thread
					// changed the field, so the loop retries with that newer list.
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.aghp, value2, val2);
				}
				while (val != val2);
			}
			// Mirrors add with Delegate.Remove; removing the last handler leaves the field null.
			remove
			{
				EventHandler val = this.aghp;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Remove((global::System.Delegate)val2, (global::System.Delegate)value);
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.aghp, value2, val2);
				}
				while (val != val2);
			}
		}

		/// <summary>
		/// Document Created Date
		/// </summary>
		public DateTime CreateDate
		{
			get
			{
				return this._createDate;
			}
			set
			{
				// Assigning the value already held returns here, so repeated identical assignments
				// raise no event.
				if (!(this._createDate != value))
				{
					return;
				}
				this._createDate = value;
				// The null check skips invocation when nobody subscribed; with RaiseEvents false
				// the new value is still kept but listeners are not told.
				if (this.aghp != null && base.RaiseEvents)
				{
					this.aghp(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// In-Event for Document Created Time Field
		/// </summary>
		public event EventHandler CreateTimeChanged
		{
			add
			{
				EventHandler val = this.ExtraEventHandler8;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Combine((global::System.Delegate)val2, (global::System.Delegate)value);
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ExtraEventHandler8, value2, val2);
				}
				while (val != val2);
			}
			remove
			{
				EventHandler val = this.ExtraEventHandler8;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Remove((global::System.Delegate)val2, (global::System.Delegate)value);
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ExtraEventHandler8, value2, val2);
				}
				while (val != val2);
			}
		}

		/// <summary>
		/// Document Created Time
		/// </summary>
		[global::CylaLia.Core.DI.Attributes.TimeType]
		public DateTime CreateTime
		{
			get
			{
				return this._createTime;
			}
			set
			{
				if (!(this._createTime != value))
				{
					return;
				}
				// The time is stored before notifying, so handlers reading CreateTime see the new
				// value.
				this._createTime = value;
				if (this.ExtraEventHandler8 != null && base.RaiseEvents)
				{
					this.ExtraEventHandler8(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// In-Event for Updated Date Field
		/// </summary>
		public event EventHandler UpdateDateChanged
		{
			add
			{
				EventHandler val = this.aghr;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Combine((global::System.Delegate)val2, (global::System.Delegate)value);
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.aghr, value2, val2);
				}
				while (val != val2);
			}
			remove
			{
				EventHandler val = this.aghr;
				EventHandler val2;
				do
				{
					val2 = val;
					EventHandler value2 = (EventHandler)global::System.Delegate.Remove((global::System.Delegate)val2, (global::System.Delegate)value);
					val = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.aghr, value2, val2);
				}
				while (val != val2);
			}
		}

		/// <summary>
		/// Updated Date
		/// </summary>
		public DateTime UpdateDate
		{
			get
			{
				return this._updateDate;
			}
			set
			{
				if (!(this._updateDate != value))
				{
					return;
				}
				this._updateDate = value;
				// Same rule as the other setters: the value changes even when notification is
				// suppressed.
				if (this.aghr != null && base.RaiseEvents)
				{
					this.aghr(this, EventArgs.Empty);
				}
			}
		}
	}
}

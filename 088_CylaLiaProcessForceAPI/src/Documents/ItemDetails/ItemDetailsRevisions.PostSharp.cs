/*
 * Exposes fields of a revisions child collection as typed properties whose values live in the
 * inherited field dictionary under string keys, and provides change events for them. Each event
 * keeps its handlers in its own delegate field, updated without locks by retrying a
 * compare-and-swap until no other thread has replaced the list in between.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Threading;
	using CylaLia.ProcessForce.API.Core;

	internal partial class ItemDetailsRevisions : CylaLia.ProcessForce.API.Core.ChildBeans, CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetailsRevisions, IUDOChildBean, IEnumerable<IItemDetailsRevisions>, IEnumerable
	{
		public event EventHandler ObjectChanged
		{
			add
			{
				// Take a snapshot first; the loop retries if another thread changes the field
				// between this read and the exchange.
				EventHandler current = this.ObjectChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
					// The exchange writes only if the field still holds previous, and returns what
					// it found. For example, if this thread read null but another thread installed
					// handler h first, the exchange returns h, and the loop combines onto h so
					// neither subscription is lost.
					current = Interlocked.CompareExchange<EventHandler>(ref this.ObjectChangedHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = this.ObjectChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					// Delegate.Remove returns the list unchanged when value is not subscribed, and
					// null once the last handler is removed.
					EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.ObjectChangedHandler, reduced, previous);
				}
				while (current != previous);
			}
		}

		[DefaultValue("")]
		public string Object
		{
			get
			{
				// The key string must match the field's entry name exactly.
				return base.FieldDictionary["Object"].Value;
			}
			set
			{
				base.FieldDictionary["Object"].Value = value;
			}
		}

		public event EventHandler LogInstChanged
		{
			add
			{
				EventHandler current = this.LogInstChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.LogInstChangedHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = this.LogInstChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.LogInstChangedHandler, reduced, previous);
				}
				while (current != previous);
			}
		}

		[DefaultValue(0)]
		public int LogInst
		{
			get
			{
				// Uses the same dictionary lookup as Object, but under the "LogInst" key, with the
				// value returned as int.
				return base.FieldDictionary["LogInst"].Value;
			}
			set
			{
				base.FieldDictionary["LogInst"].Value = value;
			}
		}

		public event EventHandler U_CodeChanged
		{
			add
			{
				EventHandler current = this.U_CodeChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
					// Each event has its own backing field, so subscribing here never affects the
					// other events' handlers.
					current = Interlocked.CompareExchange<EventHandler>(ref this.U_CodeChangedHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = this.U_CodeChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.U_CodeChangedHandler, reduced, previous);
				}
				while (current != previous);
			}
		}
	}
}

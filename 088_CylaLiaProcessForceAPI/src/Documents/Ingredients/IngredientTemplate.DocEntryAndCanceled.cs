/*
 * Stores an ingredient template's DocEntry, Canceled and Object values. Each setter raises its own
 * change event when it stores a different value and RaiseEvents is true; subscribers are combined
 * into private handler fields.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
		/// <summary>
		/// Each field is null until something subscribes, and null again once the last handler is
		/// removed.
		/// </summary>
		private EventHandler canceledChangedHandler;
		private EventHandler docEntryChangedHandler;
		private EventHandler objectChangedHandler;
		public event EventHandler DocEntryChanged
		{
			add
			{
				docEntryChangedHandler += value;
			}
			remove
			{
				docEntryChangedHandler -= value;
			}
		}

		public int DocEntry
		{
			get
			{
				return _docEntry;
			}
			set
			{
				// Assigning the current value does nothing: setting 5 when DocEntry is 5 fires no
				// event.
				if (_docEntry != value)
				{
					_docEntry = value;
					// The new value is stored before handlers run, so they read it. With
					// RaiseEvents false the change is silent.
					if (docEntryChangedHandler != null && RaiseEvents)
						docEntryChangedHandler(this, new EventArgs());
				}
			}
		}
		public event EventHandler CanceledChanged
		{
			add
			{
				canceledChangedHandler += value;
			}
			remove
			{
				canceledChangedHandler -= value;
			}
		}

		public string Canceled
		{
			get
			{
				return _canceled;
			}
			set
			{
				// String != compares contents, so an equal string in another instance is not a
				// change.
				if (_canceled != value)
				{
					_canceled = value;
					if (canceledChangedHandler != null && RaiseEvents)
						canceledChangedHandler(this, new EventArgs());
				}
			}
		}
		public event EventHandler ObjectChanged
		{
			add
			{
				objectChangedHandler += value;
			}
			remove
			{
				objectChangedHandler -= value;
			}
		}

		public string Object
		{
			get
			{
				return _object;
			}
			set
			{
				if (_object != value)
				{
					_object = value;
					if (objectChangedHandler != null && RaiseEvents)
						objectChangedHandler(this, new EventArgs());
				}
			}
		}
	}
}

/*
 * Holds three properties, DocEntry, Canceled and Object, that store their backing fields and call
 * a matching handler only when the value really changes and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
	partial class CostingConfiguration : UDOBean, ICostingConfiguration
	{
		public int DocEntry
		{
			get { return _docEntry; }
			set
			{
				if (_docEntry != value)
				{
					_docEntry = value;
					// The field is assigned before the handler runs, so subscribers read the new
					// value; with RaiseEvents false the change is stored silently.
					if (docEntryChangedHandler != null && RaiseEvents)
						docEntryChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler DocEntryChanged
		{
			add { docEntryChangedHandler += value; }
			remove { docEntryChangedHandler -= value; }
		}
		public string Canceled
		{
			get { return _canceled; }
			set
			{
				// String != compares contents, so an equal string is no change, while null to text
				// is.
				if (_canceled != value)
				{
					_canceled = value;
					if (canceledChangedHandler != null && RaiseEvents)
						canceledChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler CanceledChanged
		{
			add { canceledChangedHandler += value; }
			remove { canceledChangedHandler -= value; }
		}
		public string Object
		{
			get { return _object; }
			set
			{
				if (_object != value)
				{
					_object = value;
					if (objectChangedHandler != null && RaiseEvents)
						objectChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler ObjectChanged
		{
			add { objectChangedHandler += value; }
			remove { objectChangedHandler -= value; }
		}
	}
}

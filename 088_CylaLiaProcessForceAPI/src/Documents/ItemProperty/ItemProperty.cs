/*
 * Stores an item property's Code, Name and DocEntry, each paired with a change event whose
 * subscribers are kept in a delegate field by custom add and remove accessors. Each setter assigns
 * only a differing value, then notifies subscribers if any exist and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    partial class ItemProperty : UDOBean, IItemProperty
    {
		public event EventHandler CodeChanged
		{
			add
			{
				codeChangedHandlers += value;
			}
			remove
			{
				codeChangedHandlers -= value;
			}
		}

		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// String comparison is by content, so assigning an equal string changes nothing
				// and raises no event.
				if (_code != value)
				{
					_code = value;
					// Handlers run after the assignment and see the new value; with RaiseEvents
					// false the value still changes, silently.
					if ((codeChangedHandlers != null) && (RaiseEvents))
						codeChangedHandlers(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler NameChanged
		{
			add
			{
				nameChangedHandlers += value;
			}
			remove
			{
				nameChangedHandlers -= value;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					if ((nameChangedHandlers != null) && (RaiseEvents))
						nameChangedHandlers(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler DocEntryChanged
		{
			add
			{
				docEntryChangedHandlers += value;
			}
			remove
			{
				docEntryChangedHandlers -= value;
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
				// Setting 5 when DocEntry already holds 5 skips both the assignment and the event.
				if (_docEntry != value)
				{
					_docEntry = value;
					if ((docEntryChangedHandlers != null) && (RaiseEvents))
						docEntryChangedHandlers(this, EventArgs.Empty);
				}
			}
		}
    }
}

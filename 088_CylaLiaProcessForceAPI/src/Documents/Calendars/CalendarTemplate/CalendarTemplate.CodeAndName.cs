/*
 * Holds Code, Name and DocEntry as properties that announce their changes. Each property has its
 * own event, whose add and remove accessors keep at most one copy of a given handler in a matching
 * delegate field. Each setter stores a value only when it differs from the current one. It then
 * invokes that field's delegate if any handler is attached and the shared RaiseEvents flag is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
		
        public event EventHandler CodeChanged
        {
		    add{
								    // The invocation list is checked so the same handler is never
								    // combined twice, and a repeated subscribe is ignored.
								    if (CodeChangedHandler == null || CodeChangedHandler.GetInvocationList().Contains(value) == false)
							    CodeChangedHandler = (EventHandler)Delegate.Combine(CodeChangedHandler, value);
							}
			remove{
							    // Removal runs only when the handler is present; removing the last
							    // handler leaves the field null.
							    if (CodeChangedHandler != null && CodeChangedHandler.GetInvocationList().Contains(value))
							    CodeChangedHandler = (EventHandler)Delegate.Remove(CodeChangedHandler, value);
													}
		}
							public string Code
		{
			get { return _code; }
			set
			{
				// Strings compare by value, so setting "A" over "A" neither stores anything nor
				// raises the event.
				if (_code!=value)
				{
					_code = value;
					// While RaiseEvents is false, the value still changes but no handler is
					// called.
					if (CodeChangedHandler != null && RaiseEvents)
						CodeChangedHandler(this, EventArgs.Empty);
				}
			}
		}

						
        public event EventHandler NameChanged
        {
		    add{
								    if (NameChangedHandler == null || NameChangedHandler.GetInvocationList().Contains(value) == false)
							    NameChangedHandler = (EventHandler)Delegate.Combine(NameChangedHandler, value);
							}
			remove{
							    if (NameChangedHandler != null && NameChangedHandler.GetInvocationList().Contains(value))
							    NameChangedHandler = (EventHandler)Delegate.Remove(NameChangedHandler, value);
													}
		}
							public string Name
		{
			get { return _name; }
			set
			{
				if (_name!=value)
				{
					_name = value;
					if (NameChangedHandler != null && RaiseEvents)
						NameChangedHandler(this, EventArgs.Empty);
				}
			}
		}

				
        public event EventHandler DocEntryChanged
        {
		    add{
								    if (DocEntryChangedHandler == null || DocEntryChangedHandler.GetInvocationList().Contains(value) == false)
							    DocEntryChangedHandler = (EventHandler)Delegate.Combine(DocEntryChangedHandler, value);
							}
			remove{
							    if (DocEntryChangedHandler != null && DocEntryChangedHandler.GetInvocationList().Contains(value))
							    DocEntryChangedHandler = (EventHandler)Delegate.Remove(DocEntryChangedHandler, value);
													}
		}
							public int DocEntry
		{
			get { return _docEntry; }
			set
			{
				// Setting 5 over an existing 5 skips both the store and the event.
				if (_docEntry!=value)
				{
					_docEntry = value;
					if (DocEntryChangedHandler != null && RaiseEvents)
						DocEntryChangedHandler(this, EventArgs.Empty);
				}
			}
		}
	}
}

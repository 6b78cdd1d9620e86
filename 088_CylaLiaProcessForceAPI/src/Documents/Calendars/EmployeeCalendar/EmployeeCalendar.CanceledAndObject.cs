/*
 * Stores three values (Canceled, Object, LogInst) and raises that value's change event whenever a
 * setter assigns a different value while RaiseEvents is true.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal partial class EmployeeCalendar : UDOBean,IEmployeeCalendar
    {
        [Log]
        public event EventHandler CanceledChanged
        {
            // Subscribers are kept in a private delegate that the Canceled setter invokes, so
            // adding the same handler twice makes it run twice per change.
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String != compares content, so assigning an equal string, or null over null,
                // changes nothing and raises no event.
                if (_canceled != value)
                {
                    _canceled = value;
                    // With RaiseEvents false the value still changes, but no subscriber is told.
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        [Log]
        public event EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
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
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

		[Log]
		public event EventHandler LogInstChanged
		{
			add { logInstChangedHandler += value; }
			remove { logInstChangedHandler -= value; }
		}

		public int LogInst
		{
			get { return _logInst; }
			set
			{
				// Setting 5 when it already holds 5 does nothing, just as with the string
				// properties.
				if (_logInst != value)
				{
					_logInst = value;
					if (logInstChangedHandler != null && RaiseEvents)
					{
						logInstChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}

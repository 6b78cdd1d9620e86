/*
 * Holds the code, name and document entry of an employee calendar, each with a change event. A
 * setter stores a new value only when it differs from the current one, and then notifies
 * subscribers only if RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal partial class EmployeeCalendar : UDOBean, IEmployeeCalendar
    {
        public event EventHandler CodeChanged
        {
            // Subscribers are kept in a delegate field so the Code setter can check and invoke it
            // directly.
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string Code
        {
            get => _code;
            set
            {
                // String != compares values case-sensitively: "abc" over "abc" does nothing, while
                // "ABC" over "abc", or "" over null, counts as a change.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the value is still stored, but nobody is told.
                    if (codeChangedHandler != null && RaiseEvents)
                        codeChangedHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler NameChanged
        {
            add { nameChangedHandler += value; }
            remove { nameChangedHandler -= value; }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (nameChangedHandler != null && RaiseEvents)
                        nameChangedHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DocEntryChanged
        {
            add { docEntryChangedHandler += value; }
            remove { docEntryChangedHandler -= value; }
        }

        public int DocEntry
        {
            get => _docEntry;
            set
            {
                // Setting DocEntry 5 to 5 neither writes nor notifies.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (docEntryChangedHandler != null && RaiseEvents)
                        docEntryChangedHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}

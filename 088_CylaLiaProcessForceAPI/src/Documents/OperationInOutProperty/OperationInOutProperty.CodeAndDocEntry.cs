/*
 * Holds the Code, Name and DocEntry values, each paired with a change event whose subscribers are
 * kept in a handler delegate. Each setter stores a value only when it differs from the current
 * one. It then raises the matching event with EventArgs.Empty, but only when subscribers exist and
 * RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        /// <summary>
        /// Custom accessors route subscriptions into codeChangedHandler, so the setter can check it
        /// for null before invoking it.
        /// </summary>
        public event EventHandler CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                // Strings compare by value, so assigning an equal string, or null over null,
                // neither writes nor notifies.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the new value is still stored, only the notification
                    // is skipped.
                    if (codeChangedHandler != null && RaiseEvents)
                        codeChangedHandler(this, EventArgs.Empty);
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
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (nameChangedHandler != null && RaiseEvents)
                        nameChangedHandler(this, EventArgs.Empty);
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
            get
            {
                return _docEntry;
            }

            set
            {
                // Assigning the current number, for example 5 over 5, leaves the field untouched
                // and raises nothing.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (docEntryChangedHandler != null && RaiseEvents)
                        docEntryChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}

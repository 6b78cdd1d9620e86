/*
 * Stores a Wordbook's Name, DocEntry and Canceled values and tells listeners when each one
 * changes. Each setter writes its backing field first. It then invokes the matching handler field,
 * but only when the value differed and RaiseEvents is true. The public event's add and remove
 * accessors combine and detach those handler fields.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    internal partial class Wordbook : UDOBean, IWordbook
    {
        /// <summary>
        /// Each handler field stays null until a listener subscribes, so the setters test for null
        /// before invoking it.
        /// </summary>
        private EventHandler canceledChangedHandler;
        private EventHandler docEntryChangedHandler;
        private EventHandler nameChangedHandler;
        public event EventHandler NameChanged
        {
            add { nameChangedHandler += value; }
            remove { nameChangedHandler -= value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // The field is already updated here, so listeners read the new Name. With
                    // RaiseEvents false the change is stored but is never announced later.
                    if (nameChangedHandler != null && RaiseEvents)
                    {
                        nameChangedHandler(this, EventArgs.Empty);
                    }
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
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, changes nothing and raises no event.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

/*
 * Holds the DocEntry, Canceled and Object values of an allergen document and reports changes to
 * them. Each setter stores a value only when it differs from the current one. It then raises the
 * matching event if a handler is attached and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Allergen : Core.UDOBean, IAllergen
    {
        /// <summary>
        ///  Document internal unique identifier (primary key)
        /// Represents: DocEntry
        /// </summary>
        public event System.EventHandler DocEntryChanged
        {
            // Handlers are combined into the field, so a handler added twice is called twice.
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
                    // Assigned before raising, so handlers read the new value, since the event
                    // carries neither old nor new value.
                    _docEntry = value;
                    // With RaiseEvents false the value still changes silently: setting 5 to 7
                    // stores 7 and raises nothing.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///  Document has been cancelled (Y/N flag)
        /// Represents: Canceled
        /// </summary>
        public event System.EventHandler CanceledChanged
        {
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }
        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String inequality compares by value, so an equal string raises nothing, while
                // null and an empty string count as different.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///  Object FormatKey identifier
        /// Represents: Object
        /// </summary>
        public event System.EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
        }
        public string Object
        {
            get { return _object; }
            set
            {
                // Same rule as Canceled: only a differing string is stored and announced.
                if (_object != value)
                {
                    _object = value;
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

    }
}

/*
 * Keeps three properties of an ingredient daily value record (DocEntry, Canceled and Object), each
 * in a backing field, and raises a matching event when one actually changes. Subscribers attach
 * through custom add and remove accessors that combine delegates into a handler field, and the
 * setter reads that field.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
    {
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
                // Assigning the current value, such as 5 when DocEntry is already 5, does nothing
                // and raises no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // With RaiseEvents false the new value is still stored, but listeners are not
                    // told.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler(this, EventArgs.Empty);
                    }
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
                // String != compares contents, so an equal string, or null over null, raises no
                // event.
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

        public event EventHandler ObjectChanged
        {
            add
            {
                extraEventHandler3 += value;
            }
            remove
            {
                extraEventHandler3 -= value;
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
                    // Object changes are reported through extraEventHandler3, the same field its
                    // event accessors use.
                    if (extraEventHandler3 != null && RaiseEvents)
                    {
                        extraEventHandler3(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

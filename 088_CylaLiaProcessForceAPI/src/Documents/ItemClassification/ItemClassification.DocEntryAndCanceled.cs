/*
 * Exposes the document entry, canceled flag and object code as properties that notify subscribers
 * through matching events; each setter stores the new value, then invokes the handler field that
 * the event's add and remove accessors maintain.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    internal partial class ItemClassification : UDOBean, IItemClassification
    {

#region Properties

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // Assigning an equal value does nothing and raises no event.
                if( _docEntry != value )
                {
                    _docEntry = value;
                    // With RaiseEvents false the value is still stored, just silently.
                    if( docEntryChangedHandler != null && RaiseEvents )
                        docEntryChangedHandler( this, System.EventArgs.Empty );
                }
            }

        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // Strings compare by content, not reference, so assigning an equal but separate
                // string raises no event.
                if( _canceled != value )
                {
                    _canceled = value;
                    if( canceledChangedHandler != null && RaiseEvents )
                        canceledChangedHandler( this, System.EventArgs.Empty );
                }
            }

        }

        public string Object
        {
            get { return _object; }
            set
            {
                // An assigned null differs from a non-null value here, so clearing Object also
                // notifies.
                if( _object != value )
                {
                    _object = value;
                    if( objectChangedHandler != null && RaiseEvents )
                        objectChangedHandler( this, System.EventArgs.Empty );
                }
            }

        }
#endregion Properties

#region Events
        public event System.EventHandler DocEntryChanged
        {
            // Handlers run synchronously inside the DocEntry setter, after the new value is
            // already readable.
            add { docEntryChangedHandler += value; }
            remove { docEntryChangedHandler -= value; }
        }

        public event System.EventHandler CanceledChanged
        {
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }

        public event System.EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
        }
#endregion Events
    }
}

/*
 * Holds three values of a licence plate record, each with its own change event; a setter stores a
 * new value and then notifies subscribers when RaiseEvents is true.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : CylaLia.ProcessForce.API.Core.UDOBean, ILicencePlate
    {
        public event EventHandler DocEntryChanged { add { docEntryChangedHandler += value; } remove { docEntryChangedHandler -= value; } }
        /// <summary>
        /// Assigning an equal value does nothing; the field is updated before the handler runs, so
        /// subscribers read the new value.
        /// </summary>
        public int DocEntry { get { return _docEntry; } set { if (_docEntry != value) { _docEntry = value; if (docEntryChangedHandler != null && RaiseEvents) docEntryChangedHandler(this, EventArgs.Empty); } } }
        public event EventHandler CanceledChanged { add { canceledChangedHandler += value; } remove { canceledChangedHandler -= value; } }
        /// <summary>
        /// String != compares by content, so reassigning identical text, or null over null, raises
        /// nothing.
        /// </summary>
        public string Canceled { get { return _canceled; } set { if (_canceled != value) { _canceled = value; if (canceledChangedHandler != null && RaiseEvents) canceledChangedHandler(this, EventArgs.Empty); } } }
        public event EventHandler ObjectChanged { add { objectChangedHandler += value; } remove { objectChangedHandler -= value; } }
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (objectChangedHandler != null && RaiseEvents) objectChangedHandler(this, EventArgs.Empty); } } }
    }
}

/*
 * Exposes DocEntry, Canceled and Object as properties that notify subscribers through matching
 * events. Each setter compares with the stored value first, so assigning an equal value raises
 * nothing, and while RaiseEvents is false a new value is stored silently.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientCategory : CylaLia.ProcessForce.API.Core.UDOBean, IIngredientCategory
    {
        /// <summary>
        /// These delegates back the custom add/remove accessors; null means no subscribers.
        /// </summary>
        private System.EventHandler canceledChangedHandler;
        private System.EventHandler docEntryChangedHandler;
        private System.EventHandler objectChangedHandler;
        public event System.EventHandler DocEntryChanged { add { docEntryChangedHandler += value; } remove { docEntryChangedHandler -= value; } }
        /// <summary>
        /// Example: setting 0 to 5 with RaiseEvents true fires DocEntryChanged once; setting 5
        /// again fires nothing.
        /// </summary>
        public int DocEntry { get { return _docEntry; } set { if (_docEntry != value) { _docEntry = value; if (docEntryChangedHandler != null && RaiseEvents) docEntryChangedHandler(this, System.EventArgs.Empty); } } }

        public event System.EventHandler CanceledChanged { add { canceledChangedHandler += value; } remove { canceledChangedHandler -= value; } }
        /// <summary>
        /// String inequality compares by value, so an equal string raises no event, while null to
        /// empty counts as a change.
        /// </summary>
        public string Canceled { get { return _canceled; } set { if (_canceled != value) { _canceled = value; if (canceledChangedHandler != null && RaiseEvents) canceledChangedHandler(this, System.EventArgs.Empty); } } }

        public event System.EventHandler ObjectChanged { add { objectChangedHandler += value; } remove { objectChangedHandler -= value; } }
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (objectChangedHandler != null && RaiseEvents) objectChangedHandler(this, System.EventArgs.Empty); } } }

    }
}

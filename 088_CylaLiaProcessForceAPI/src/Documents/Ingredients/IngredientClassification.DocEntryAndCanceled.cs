/*
 * Holds three change-notifying properties: DocEntry, Canceled and Object. Each setter stores the
 * new value and then invokes its matching handler field (ChangeHandler3, 4 or 5). The handler is
 * invoked only when it has subscribers and RaiseEvents is true. The public events only add or
 * remove delegates on those same fields.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients {
    using System;
    using CylaLia.ProcessForce.API.Core;

    internal partial class IngredientClassification : UDOBean, IIngredientClassification {
        /// <summary>
        /// Subscribers are kept on ChangeHandler3, so they fire only from the DocEntry setter
        /// below.
        /// </summary>
        public event EventHandler DocEntryChanged {
            add { ChangeHandler3 += value; }
            remove { ChangeHandler3 -= value; }
        }

        public int DocEntry {
            get {
                return _docEntry;
            }
            set {
                // Assigning the current value returns early and raises nothing; when RaiseEvents
                // is false, the field still updates but nobody is notified.
                if (_docEntry == value) return;
                _docEntry = value;
                if (ChangeHandler3 != null && RaiseEvents) ChangeHandler3(this, EventArgs.Empty);
            }
        }
        public event EventHandler CanceledChanged {
            add { ChangeHandler4 += value; }
            remove { ChangeHandler4 -= value; }
        }
        public event EventHandler ObjectChanged {
            add { ChangeHandler5 += value; }
            remove { ChangeHandler5 -= value; }
        }

        public string Canceled {
            get {
                return _canceled;
            }
            set {
                // String == compares by value, so assigning an equal string, or null over null,
                // returns before any CanceledChanged notification.
                if (_canceled == value) return;
                _canceled = value;
                if (ChangeHandler4 != null && RaiseEvents) ChangeHandler4(this, EventArgs.Empty);
            }
        }

        public string Object {
            get {
                return _object;
            }
            set {
                // Mirrors Canceled: an unchanged value skips ChangeHandler5, so ObjectChanged
                // fires only on a real change.
                if (_object == value) return;
                _object = value;
                if (ChangeHandler5 != null && RaiseEvents) ChangeHandler5(this, EventArgs.Empty);
            }
        }
    }
}

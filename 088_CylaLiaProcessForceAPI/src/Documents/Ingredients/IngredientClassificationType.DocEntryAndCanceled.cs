/*
 * Stores the document entry number, canceled flag and object name of an ingredient classification.
 * Each setter raises a change event only when the assigned value differs and RaiseEvents is true.
 * Custom event accessors keep subscribers in private delegate fields, and the setters invoke those
 * fields directly.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    #region

    using System;

    using CylaLia.ProcessForce.API.Core;

    #endregion

    internal partial class IngredientClassificationType : UDOBean, IIngredientClassificationType
    {
        #region Public Events

        /// <summary>
        /// Subscribers are combined into or removed from a delegate field, which the setter checks
        /// for null before invoking.
        /// </summary>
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

        public event EventHandler ObjectChanged
        {
            add
            {
                objectChangedHandler += value;
            }
            remove
            {
                objectChangedHandler -= value;
            }
        }

        #endregion

        #region Public Properties

        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                // Assigning the current value does nothing, so setting 5 when DocEntry is already
                // 5 raises no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The new value is stored even when RaiseEvents is false, so callers can
                    // update the field silently.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler(this, EventArgs.Empty);
                    }
                }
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
                // The string != compares by value, so assigning an equal string raises nothing,
                // while null to any string counts as a change.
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
                    // The same rule applies here: the event fires only after a real change and
                    // only while RaiseEvents is true.
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
    }
}

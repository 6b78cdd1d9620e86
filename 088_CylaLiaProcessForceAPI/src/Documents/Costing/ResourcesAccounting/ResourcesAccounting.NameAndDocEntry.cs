/*
 * Holds the Name, DocEntry and Canceled values of a resources accounting document as properties
 * that each raise their own change event. Every setter ignores an unchanged value, stores the new
 * one, then notifies subscribers only while RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    using CylaLia.ProcessForce.API.Core;
    using System;

    internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        /// <summary>
        /// Custom accessors keep subscribers in a delegate field so the setter can invoke it
        /// directly.
        /// </summary>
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
                // String inequality compares contents, so assigning "A" over "A" raises nothing.
                if (this._name != value)
                {
                    this._name = value;
                    // Storing first lets handlers read the new value; with RaiseEvents false the
                    // change is silent.
                    if (nameChangedHandler != null && RaiseEvents)
                    {
                        nameChangedHandler.Invoke(this, EventArgs.Empty);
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
            get => _docEntry;
            set
            {
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler.Invoke(this, EventArgs.Empty);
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
            get => _canceled;
            set
            {
                // As with Name, equal texts, including two nulls, leave the value and event
                // untouched.
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

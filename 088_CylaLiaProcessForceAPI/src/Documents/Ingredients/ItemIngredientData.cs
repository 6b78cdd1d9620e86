/*
 * Keeps three ingredient fields, each behind a property whose setter stores a changed value and
 * then notifies the subscribers of a matching event, whose accessors route handlers into the
 * delegate that setter invokes.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class ItemIngredientData: UDOBean, IItemIngredientData
    {
        public event EventHandler DocEntryChanged
        {
            add { DocEntryChangedHandler += value; }
            remove { DocEntryChangedHandler -= value; }
        }

        public int DocEntry
        {
            get => _docEntry;
            set
            {
                // Only a real change notifies: setting DocEntry to 5 when it already holds 5
                // stores nothing and fires no handler.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The value is stored before this check, so with RaiseEvents false the change
                    // still applies silently.
                    if (RaiseEvents)
                        DocEntryChangedHandler?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers go to LogInstChangedHandler, the delegate the Canceled setter invokes.
        /// </summary>
        public event EventHandler CanceledChanged
        {
            add { LogInstChangedHandler += value; }
            remove { LogInstChangedHandler -= value; }
        }

        public string Canceled
        {
            get => _canceled;
            set
            {
                // String != compares contents, so assigning an equal string fires nothing.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (RaiseEvents)
                        LogInstChangedHandler?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers go to UserSignChangedHandler, the delegate the Object setter invokes.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add { UserSignChangedHandler += value; }
            remove { UserSignChangedHandler -= value; }
        }

        public string Object
        {
            get => _object;
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        UserSignChangedHandler?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}

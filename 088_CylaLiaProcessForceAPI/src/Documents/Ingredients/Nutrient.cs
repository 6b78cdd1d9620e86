/*
 * Holds three document values, each with its own change event. A setter stores a new value only
 * when it differs from the current one, and then calls that property's subscribers only if some
 * are attached and RaiseEvents is true. Each event's add and remove accessors edit a private
 * delegate field, which is the same field that property's setter invokes.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Nutrient : CylaLia.ProcessForce.API.Core.UDOBean, INutrient
    {
        /// <summary>
        /// Holds the DocEntryChanged subscribers; SpareHandler2 and SpareHandler3 do the same for
        /// CanceledChanged and ObjectChanged.
        /// </summary>
        private System.EventHandler SpareHandler1;
        private System.EventHandler SpareHandler2;
        private System.EventHandler SpareHandler3;
        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // Assigning the same value does nothing; for strings the != test compares
                // contents, so an equal string raises no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // When RaiseEvents is false the new value is still kept, but no handler is
                    // called.
                    if (SpareHandler1 != null && RaiseEvents)
                    {
                        SpareHandler1.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }


        public string Canceled
        {
            get { return _canceled; }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (SpareHandler2 != null && RaiseEvents)
                    {
                        SpareHandler2.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }


        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (SpareHandler3 != null && RaiseEvents)
                    {
                        SpareHandler3.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Subscribers are added to SpareHandler1, which the DocEntry setter invokes.
        /// </summary>
        public event System.EventHandler DocEntryChanged
        {
            add { SpareHandler1 += value; }
            remove { SpareHandler1 -= value; }
        }

        public event System.EventHandler CanceledChanged
        {
            add { SpareHandler2 += value; }
            remove { SpareHandler2 -= value; }
        }

        public event System.EventHandler ObjectChanged
        {
            add { SpareHandler3 += value; }
            remove { SpareHandler3 -= value; }
        }

    }
}

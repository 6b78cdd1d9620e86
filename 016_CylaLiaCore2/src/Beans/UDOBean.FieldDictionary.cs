/*
 * Exposes a bean's stored fields, error text and UDF items as properties, with field values read
 * and written through a FieldDictionary keyed by property name. Assigning a dictionary hooks its
 * change events to this bean's handlers, and ValueChanged keeps its subscriber list through
 * lock-free compare-and-swap updates.
 */
using CylaLia.Core2.Beans.Structures;
using System;
using System.Threading;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        public string U_CTVersion
        {
            // The key comes from nameof, so renaming the property also changes which dictionary
            // entry it reads and writes.
            get { return FieldDictionary[nameof(U_CTVersion)].Value; }
            set { FieldDictionary[nameof(U_CTVersion)].Value = value; }
        }

        public string U_CTDBVersion
        {
            get { return FieldDictionary[nameof(U_CTDBVersion)].Value; }
            set { FieldDictionary[nameof(U_CTDBVersion)].Value = value; }
        }

        public string ErrorDescription
        {
            get { return _Error; }
        }

        public IUDFItems UDFItems
        {
            get { return _IUDFItems; }
        }

        public CylaLia.Core2.Beans.Structures.FieldDictionary FieldDictionary
        {
            get
            {
                return _FieldDictionary;
            }
            set
            {
                // Handlers come off the replaced dictionary only when the new value is non-null,
                // so events from the old dictionary then stop reaching this bean.
                if (value != null)
                {
                    if (_FieldDictionary != null)
                    {
                        _FieldDictionary.ValueChanged -= _FieldDictionary_ValueChanged;
                        _FieldDictionary.ValueChanging -= _FieldDictionary_ValueChanging;
                    }
                }

                _FieldDictionary = value;

                if (_FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged += _FieldDictionary_ValueChanged;
                    _FieldDictionary.ValueChanging += _FieldDictionary_ValueChanging;
                }
            }
        }

        protected event PropertyChangedEventHandler ValueChanged
        {
            add
            {
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                // Combines onto a snapshot and publishes it only if the field still holds that
                // snapshot; if another thread changed it meanwhile, CompareExchange returns the
                // newer list and the loop retries, so no concurrent subscription is lost.
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                // Same retry loop as add; Delegate.Remove drops the last matching entry, and an
                // unsubscribed value leaves the list unchanged.
                do
                {
                    previous = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, reduced, previous);
                } while (current != previous);
            }
        }
    }
}

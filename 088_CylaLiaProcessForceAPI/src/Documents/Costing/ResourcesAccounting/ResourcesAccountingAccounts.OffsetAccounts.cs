/*
 * Adds two offset account strings to ResourcesAccountingAccounts, each with its own change event.
 * A setter does nothing when the new value equals the current one. Otherwise it stores the value
 * and, only while RaiseEvents is true, sets NeedUpdate and invokes that property's handler.
 */
using System;
using CylaLia.ProcessForce.API.Core;

#pragma warning disable 1591

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        /// <summary>
        /// Subscribers are stored directly in ValueChangedHandler31, the handler the U_WipOffPlAc
        /// setter invokes.
        /// </summary>
        public event EventHandler U_WipOffPlAcChanged
        {
            add { ValueChangedHandler31 += value; }
            remove { ValueChangedHandler31 -= value; }
        }

        public string U_WipOffPlAc
        {
            get => _u_WipOffPlAc;
            set
            {
                // String inequality compares contents, so assigning the same text again neither
                // flags an update nor raises the event.
                if (_u_WipOffPlAc != value)
                {
                    _u_WipOffPlAc = value;
                    // When RaiseEvents is false the new value is still stored, but NeedUpdate is
                    // left untouched and no event fires.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ValueChangedHandler31 != null && RaiseEvents)
                        ValueChangedHandler31.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers go into ValueChangedHandler32, which only the U_ResOffPlAc setter invokes.
        /// </summary>
        public event EventHandler U_ResOffPlAcChanged
        {
            add { ValueChangedHandler32 += value; }
            remove { ValueChangedHandler32 -= value; }
        }

        public string U_ResOffPlAc
        {
            get => _u_ResOffPlAc;
            set
            {
                if (_u_ResOffPlAc != value)
                {
                    _u_ResOffPlAc = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ValueChangedHandler32 != null && RaiseEvents)
                        ValueChangedHandler32.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}

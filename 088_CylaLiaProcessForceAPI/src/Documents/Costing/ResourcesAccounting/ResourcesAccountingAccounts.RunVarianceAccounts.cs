/*
 * Three string properties, each paired with a change event, all following one pattern. A setter
 * acts only when the new value differs from the stored one: it stores the value first, then, if
 * RaiseEvents is true, sets NeedUpdate and invokes the property's handler delegate. With
 * RaiseEvents false the value still changes, but NeedUpdate is left untouched and no handler runs.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        /// <summary>
        /// Subscriptions are held in the delegate field agfa, which only the U_RunTFOVA setter
        /// invokes.
        /// </summary>
        public event EventHandler U_RunTFOVAChanged
        {
            add
            {
                agfa += value;
            }
            remove
            {
                agfa -= value;
            }
        }
        public string U_RunTFOVA
        {
            get
            {
                return _u_RunTFOVA;
            }
            set
            {
                // String != compares contents, so assigning an equal string, such as "X" over "X",
                // sets no flag and raises no event.
                if (_u_RunTFOVA != value)
                {
                    _u_RunTFOVA = value;

                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    // The null check skips invocation when nothing is subscribed; since the field
                    // was already assigned, handlers read the new value.
                    if (agfa != null && RaiseEvents)
                    {
                        agfa(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Handlers go into ValueChangedHandler26, which the U_RunTVOVA setter invokes.
        /// </summary>
        public event EventHandler U_RunTVOVAChanged
        {
            add
            {
                ValueChangedHandler26 += value;
            }
            remove
            {
                ValueChangedHandler26 -= value;
            }
        }
        public string U_RunTVOVA
        {
            get
            {
                return _u_RunTVOVA;
            }
            set
            {
                if (_u_RunTVOVA != value)
                {
                    _u_RunTVOVA = value;

                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (ValueChangedHandler26 != null && RaiseEvents)
                    {
                        ValueChangedHandler26(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Handlers go into ValueChangedHandler27, which the U_StockTVA setter invokes.
        /// </summary>
        public event EventHandler U_StockTVAChanged
        {
            add
            {
                ValueChangedHandler27 += value;
            }
            remove
            {
                ValueChangedHandler27 -= value;
            }
        }
        public string U_StockTVA
        {
            get
            {
                return _u_StockTVA;
            }
            set
            {
                if (_u_StockTVA != value)
                {
                    _u_StockTVA = value;

                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (ValueChangedHandler27 != null && RaiseEvents)
                    {
                        ValueChangedHandler27(this, EventArgs.Empty);
                    }
                }
            }
        }

    }
}

/*
 * Holds three string properties of the partial ResourcesAccountingAccounts class, each paired with
 * a change event. Every setter follows the same pattern: it ignores unchanged values, stores the
 * new one, and only while RaiseEvents is true sets NeedUpdate and notifies subscribers.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        public event EventHandler U_StockTFOVAChanged
        {
            // Subscriptions go into ValueChangedHandler28, the delegate that the U_StockTFOVA
            // setter invokes.
            add { ValueChangedHandler28 += value; }
            remove { ValueChangedHandler28 -= value; }
        }
        public string U_StockTFOVA
        {
            get => _u_StockTFOVA;
            set
            {
                // Strings compare by value, so assigning an equal string, or null over null, skips
                // the flag and the event.
                if (_u_StockTFOVA != value)
                {
                    _u_StockTFOVA = value;
                    // With RaiseEvents false, the value still changes, but NeedUpdate keeps its
                    // old state and no event fires.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ValueChangedHandler28 != null && RaiseEvents)
                        ValueChangedHandler28(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_StockTVOVAChanged
        {
            // Handlers are kept in agfe, which the U_StockTVOVA setter invokes.
            add { agfe += value; }
            remove { agfe -= value; }
        }
        public string U_StockTVOVA
        {
            get => _u_StockTVOVA;
            set
            {
                if (_u_StockTVOVA != value)
                {
                    _u_StockTVOVA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (agfe != null && RaiseEvents)
                        agfe(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_WIPChanged
        {
            // Handlers are kept in agff, which the U_WIP setter invokes.
            add { agff += value; }
            remove { agff -= value; }
        }
        public string U_WIP
        {
            get => _u_wip;
            set
            {
                if (_u_wip != value)
                {
                    _u_wip = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (agff != null && RaiseEvents)
                        agff(this, EventArgs.Empty);
                }
            }
        }

    }
}

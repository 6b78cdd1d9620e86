/*
 * Holds three string values on the resources accounting accounts record, each exposed as a
 * property paired with a change event. Every setter follows one pattern: assigning the current
 * value does nothing, while a different value is stored and, only while RaiseEvents is true, the
 * record is flagged through NeedUpdate and the matching event is raised.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : Core.ChildBeans, IResourcesAccountingAccounts
    {
        public event System.EventHandler U_QueueTFOVAChanged;

        public string U_QueueTFOVA
        {
            get
            {
                return _u_QueueTFOVA;
            }
            set
            {
                // String equality is used, so assigning identical text again neither flags the
                // record nor raises the event.
                if (_u_QueueTFOVA != value)
                {
                    _u_QueueTFOVA = value;
                    // With RaiseEvents false the new value is still stored, but NeedUpdate is left
                    // unchanged and no event fires.
                    if (RaiseEvents == true)
                        NeedUpdate = true;
                    // The null check skips raising when nothing is subscribed.
                    if (U_QueueTFOVAChanged != null && RaiseEvents == true)
                        U_QueueTFOVAChanged(this, EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_QueueTVOVAChanged;

        public string U_QueueTVOVA
        {
            get
            {
                return _u_QueueTVOVA;
            }
            set
            {
                if (_u_QueueTVOVA != value)
                {
                    _u_QueueTVOVA = value;
                    if (RaiseEvents == true)
                        NeedUpdate = true;
                    if (U_QueueTVOVAChanged != null && RaiseEvents == true)
                        U_QueueTVOVAChanged(this, EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_SetupTVAChanged;

        public string U_SetupTVA
        {
            get
            {
                return _u_SetupTVA;
            }
            set
            {
                // Same guard as the other setters: only a changed value reaches the flag and the
                // event.
                if (_u_SetupTVA != value)
                {
                    _u_SetupTVA = value;
                    if (RaiseEvents == true)
                        NeedUpdate = true;
                    if (U_SetupTVAChanged != null && RaiseEvents == true)
                        U_SetupTVAChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}

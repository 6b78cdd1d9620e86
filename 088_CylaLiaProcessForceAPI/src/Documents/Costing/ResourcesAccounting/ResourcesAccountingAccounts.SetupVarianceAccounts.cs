/*
 * Holds three string account values on a resources-accounting child record, each paired with its
 * own change event. Every setter follows one pattern: an equal value is ignored, while a new value
 * is stored and, only when RaiseEvents is true, marks NeedUpdate and notifies subscribers.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        public event System.EventHandler U_SetupTFOVAChanged;


        public string U_SetupTFOVA
        {
            get { return _u_SetupTFOVA; }
            set
            {
                // The != on strings compares text by value, so assigning identical text, or null
                // over null, does nothing.
                if (_u_SetupTFOVA != value)
                {
                    _u_SetupTFOVA = value;

                    // NeedUpdate is set before the event fires, so handlers already see the record
                    // marked.
                    if (RaiseEvents) NeedUpdate = true;
                    // Raising is skipped when no handler is attached.
                    if (U_SetupTFOVAChanged != null && RaiseEvents)
                        U_SetupTFOVAChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_SetupTVOVAChanged;


        public string U_SetupTVOVA
        {
            get { return _u_SetupTVOVA; }
            set
            {
                if (_u_SetupTVOVA != value)
                {
                    _u_SetupTVOVA = value;

                    if (RaiseEvents) NeedUpdate = true;
                    // Same guard as U_SetupTFOVA: with RaiseEvents false the value is still
                    // stored, but nothing is marked or raised.
                    if (U_SetupTVOVAChanged != null && RaiseEvents)
                        U_SetupTVOVAChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_RunTVAChanged;


        public string U_RunTVA
        {
            get { return _u_RunTVA; }
            set
            {
                if (_u_RunTVA != value)
                {
                    _u_RunTVA = value;

                    // As in the other setters, NeedUpdate is set before U_RunTVAChanged fires.
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_RunTVAChanged != null && RaiseEvents)
                        U_RunTVAChanged(this, System.EventArgs.Empty);
                }
            }
        }
    }
}

/*
 * Adds three string account properties to the partial class, each with the same setter: assigning
 * an unchanged value does nothing, while a new value is stored and, only when RaiseEvents is true,
 * marks NeedUpdate and fires its change event.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts:ChildBeans ,IResourcesAccountingAccounts
    {
        public event EventHandler U_RunTFOAChanged;
        public string U_RunTFOA
        {
            get => _u_RunTFOA;
            set
            {
                // Equal strings return early, so reassigning the same value neither sets
                // NeedUpdate nor raises U_RunTFOAChanged.
                if (_u_RunTFOA == value) return;
                _u_RunTFOA = value;
                // With RaiseEvents false the new value is still stored, but NeedUpdate is left as
                // it was and no event fires.
                if(RaiseEvents) NeedUpdate = true;
                // NeedUpdate is set before the handlers run, so a handler already sees the object
                // flagged.
                if (U_RunTFOAChanged != null && RaiseEvents)
                    U_RunTFOAChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler U_RunTVOAChanged;
        public string U_RunTVOA
        {
            get => _u_RunTVOA;
            set
            {
                if (_u_RunTVOA == value) return;
                _u_RunTVOA = value;
                if (RaiseEvents) NeedUpdate = true;
                if (U_RunTVOAChanged != null && RaiseEvents)
                    U_RunTVOAChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler U_StockTAChanged;
        public string U_StockTA
        {
            get => _u_StockTA;
            set
            {
                if (_u_StockTA == value) return;
                _u_StockTA = value;
                if (RaiseEvents) NeedUpdate = true;
                if (U_StockTAChanged != null && RaiseEvents)
                    U_StockTAChanged(this, EventArgs.Empty);
            }
        }
    }
}

/*
 * Stores a VAT group object received as an untyped object for late-bound calls. Private add,
 * update and remove helpers call the matching method on it, then pass OriginalSapObject and that
 * method name to Execute.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class VatGroupsSap : BaseCOMBridge, VatGroups, IDisposable, IBaseSap
    {
        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic makes later vatgroups calls late-bound, so a missing member fails
            // only at run time.
            vatgroups = (dynamic)newObject;
        }

        #region Not needed Implementation
   
        private int AddVatGroup()
        {
            // The dynamic result is converted to int, so a non-numeric result throws at run time.
            int value = vatgroups.Add();
            Execute(OriginalSapObject, "Add");
            return value;
        }

        private int UpdateVatGroup()
        {
            int value = vatgroups.Update();
            Execute(OriginalSapObject, "Update");
            return value;
        }

        private int RemoveVatGroup()
        {
            int value = vatgroups.Remove();
            Execute(OriginalSapObject, "Remove");
            return value;
        }

        #endregion
    }
}

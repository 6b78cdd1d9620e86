/*
 * Holds a late-bound object in sbobob, reads and replaces it through the get/set pair, forwards
 * private fetch calls to it, and releases the COM object behind OriginalSapObject on disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;
    internal partial class SBObobSap : BaseCOMBridge, SBObob
    {
        [Log("detailed")]
        public override void DisposeImp()
        {
            // Release comes first, then the reference is cleared so later code cannot reach the
            // released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return sbobob;
        }

        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // No type check happens here; any object is stored as is.
            sbobob = (dynamic)newObject;
        }

        /// <summary>
        /// Each fetcher's call on sbobob is bound at runtime, so an object without that method
        /// fails only when this fetcher runs.
        /// </summary>
        private object FetchSystemCurrency()
        {
            return sbobob.GetSystemCurrency();
        }

        private object FetchLocalCurrency()
        {
            return sbobob.GetLocalCurrency();
        }

        private object FetchItemList()
        {
            return sbobob.GetItemList();
        }

        private object FetchUserList()
        {
            return sbobob.GetUserList();
        }

        private object FetchWarehouseList()
        {
            return sbobob.GetWareHouseList();
        }

        private object FetchTableList()
        {
            return sbobob.GetTableList();
        }
    }
}

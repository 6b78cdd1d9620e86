/*
 * Holds an SAP item-group COM object and runs add, update and remove on it; each helper calls the
 * COM operation, passes the base object and operation name to Execute, then returns the COM result
 * code.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    internal partial class ItemGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemGroups, IDisposable, IBaseSap
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null is stored as is.
            itemgroups = (SAPbobsCOM.ItemGroups)newObject;
        }
        private int AddGroup()
        {
            // The result is captured before Execute runs and is what the caller receives.
            var retVal = itemgroups.Add();
            Execute(OriginalSapObject, "Add");
            return retVal;
        }
        private int UpdateGroup()
        {
            var retVal = itemgroups.Update();
            Execute(OriginalSapObject, "Update");
            return retVal;
        }
        private int RemoveGroup()
        {
            var retVal = itemgroups.Remove();
            Execute(OriginalSapObject, "Remove");
            return retVal;
        }
    }
}

/*
 * Holds a late-bound warehouse locations object set through SetOriginalSapObject; the add and
 * update helpers call it directly, then hand OriginalSapObject to Execute.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class WarehouseLocationsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WarehouseLocations
    {
        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic defers member binding, so a wrong object type fails only when Add
            // or Update runs.
            warehouselocations = (dynamic)newObject;
        }

        private int AddRecord()
        {
            // The returned value comes from this direct call, not from Execute.
            int ret_val = warehouselocations.Add();
            Execute(OriginalSapObject, "Add");
            return ret_val;
        }


        private int UpdateRecord()
        {
            int ret_val = warehouselocations.Update();
            Execute(OriginalSapObject, "Update");
            return ret_val;
        }

    }
}

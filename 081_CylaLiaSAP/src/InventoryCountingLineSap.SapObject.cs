/*
 * Lets the COM bridge read, replace and release the wrapped SAP inventory counting line object.
 */
#pragma warning disable

namespace CylaLia.SAP
{
    internal partial class InventoryCountingLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingLine, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        [PostSharp.Patterns.Diagnostics.Log("detailed")]
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release stops later code from using a released COM
            // object.
            OriginalSapObject = null;
        }

        [PostSharp.Patterns.Diagnostics.Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return inventorycountingline;
        }

        [PostSharp.Patterns.Diagnostics.Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException here; null is stored
            // as is.
            inventorycountingline = (SAPbobsCOM.InventoryCountingLine)newObject;
        }
    }
}
#pragma warning restore

/*
 * Bridges a COM inventory posting line to the base layer, forwarding XML loading to the wrapped
 * object and releasing it on disposal.
 */
namespace CylaLia.SAP {
    internal partial class InventoryPostingLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingLine, System.IDisposable, CylaLia.BaseLayer.IBaseSap {
        public void FromXMLString(string bstrXML) {
            inventorypostingline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp() {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() {
            return inventorypostingline;
        }
        public override void SetOriginalSapObject(object newObject) {
            // Stored as dynamic, so calls on it bind at run time and a wrong type fails only when
            // a member is first used.
            inventorypostingline = (dynamic)newObject;
        }
    }
}

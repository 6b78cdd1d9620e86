/*
 * Wraps an SAPbobsCOM.WTDValueRangeCollection behind the CylaLia WTDValueRangeCollection interface
 * and forwards each call to the held COM object. Item and Add wrap the returned SAP range through
 * Wrapper.GetWrapper, with this collection as its parent. They then record a DisposeDecriptor
 * whose lambda can fetch the SAP value again, and pass the method name to Execute. DisposeImp
 * releases the COM object and nulls the field, so members must not be called after disposal.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WTDValueRangeCollection))]
    class WTDValueRangeCollectionSap : BaseCOMBridge, WTDValueRangeCollection
    {
        /// <summary>
        /// The private setter is used only by DisposeImp to clear the reference.
        /// </summary>
        public SAPbobsCOM.WTDValueRangeCollection OriginalSapObject { get { return wtdvaluerangecollection; } private set { wtdvaluerangecollection = value; } }
        private SAPbobsCOM.WTDValueRangeCollection wtdvaluerangecollection;
        public WTDValueRangeCollectionSap(SAPbobsCOM.WTDValueRangeCollection __wtdvaluerangecollection) { wtdvaluerangecollection = __wtdvaluerangecollection; }
        public string Token { set { token = value; } get { return token; } }
        private string token;
        public int Count { get { return wtdvaluerangecollection.Count; } }
        public WTDValueRange Item(object vtIndex)
        {
            var wtdvaluerange = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDValueRange>(wtdvaluerangecollection.Item(vtIndex),this);
            // The lambda captures vtIndex, so a later call reads the same index again.
            disposables.Add(new DisposeDecriptor() {BaseObject = wtdvaluerange, GetOriginSAPValueMethod = () => { return wtdvaluerangecollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wtdvaluerange;
        }
        public WTDValueRange Add()
        {
            var wtdvaluerange = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDValueRange>(wtdvaluerangecollection.Add(),this);
            // Unlike Item's lambda, this one calls Add on the SAP collection each time it runs.
            disposables.Add(new DisposeDecriptor() {BaseObject = wtdvaluerange, GetOriginSAPValueMethod = () => { return wtdvaluerangecollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wtdvaluerange;
        }
        public void ToXMLFile(string bstrFileName) { wtdvaluerangecollection.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        /// <summary>
        /// ToXMLString and GetXMLSchema pass straight through without calling Execute, unlike
        /// ToXMLFile.
        /// </summary>
        public string ToXMLString() { var r = wtdvaluerangecollection.ToXMLString(); return r; }
        public string GetXMLSchema() { var r = wtdvaluerangecollection.GetXMLSchema(); return r; }
        public override void DisposeImp() {  Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() { var r = wtdvaluerangecollection; return r; }
        /// <summary>
        /// The dynamic cast defers the conversion check to runtime.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { wtdvaluerangecollection = (dynamic)newObject; }
    }
}

/*
 * Wraps a COM collection of blob table key segments behind the base-layer interface and forwards
 * each call to the held COM object. Item and Add wrap the returned segment with this object as
 * parent, record a descriptor whose lambda can fetch that COM value again, then call Execute with
 * the method name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BlobTableKeySegments))]
    internal class BlobTableKeySegmentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlobTableKeySegments, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.BlobTableKeySegments blobtablekeysegments;
        public SAPbobsCOM.BlobTableKeySegments OriginalSapObject { get { return blobtablekeysegments; } private set { blobtablekeysegments = value; } }
        public BlobTableKeySegmentsSap(SAPbobsCOM.BlobTableKeySegments __blobtablekeysegments) {blobtablekeysegments = __blobtablekeysegments;}
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public int Count { get { return blobtablekeysegments.Count; } }
        public CylaLia.BaseLayer.DI.BlobTableKeySegment Item(object vtIndex)
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlobTableKeySegment>(blobtablekeysegments.Item(vtIndex), this);
            // The lambda captures vtIndex, so calling it asks the COM collection for the same
            // index again.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => blobtablekeysegments.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }
        public CylaLia.BaseLayer.DI.BlobTableKeySegment Add()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlobTableKeySegment>(blobtablekeysegments.Add(), this);
            // Calling the stored lambda runs Add on the COM collection again.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => blobtablekeysegments.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }
        public void ToXMLFile(string bstrFileName) { blobtablekeysegments.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        /// <summary>
        /// ToXMLString and GetXMLSchema return directly without calling Execute, unlike ToXMLFile.
        /// </summary>
        public string ToXMLString() { return blobtablekeysegments.ToXMLString(); }
        public string GetXMLSchema() { return blobtablekeysegments.GetXMLSchema(); }
        /// <summary>
        /// After this runs, the held reference is null, so the wrapper must not be used again.
        /// </summary>
        public override void DisposeImp() { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() { return blobtablekeysegments; }
        /// <summary>
        /// The dynamic cast checks the new object's type only at runtime.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { blobtablekeysegments = (dynamic)newObject; }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not available here, so callers must use Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}

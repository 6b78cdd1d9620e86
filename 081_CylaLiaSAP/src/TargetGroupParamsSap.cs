/*
 * Wraps a SAPbobsCOM TargetGroupParams COM object behind the BaseLayer DI TargetGroupParams
 * interface, forwarding the code and name properties straight to it. The file and string XML loads
 * and the file save call the COM object first, then pass the wrapped object and the method name to
 * the base class Execute. Disposal releases the COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP {
    
    [Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroupParams))]
    class TargetGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TargetGroupParams {
        private SAPbobsCOM.TargetGroupParams targetgroupparams;
        public SAPbobsCOM.TargetGroupParams OriginalSapObject {
            get { return targetgroupparams; }
            private set { targetgroupparams = value; }
        }
        public TargetGroupParamsSap(SAPbobsCOM.TargetGroupParams __targetgroupparams) { targetgroupparams = __targetgroupparams; }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get; set; }

        public string TargetGroupCode { get { return targetgroupparams.TargetGroupCode; } set { targetgroupparams.TargetGroupCode = value; } }

        public string TargetGroupName { get { return targetgroupparams.TargetGroupName; } set { targetgroupparams.TargetGroupName = value; } }

        public void ToXMLFile(string bstrFileName) { targetgroupparams.ToXMLFile(bstrFileName);Execute(OriginalSapObject, "ToXMLFile"); }

        /// <summary>
        /// Unlike ToXMLFile and the loads, this and GetXMLSchema skip Execute.
        /// </summary>
        public string ToXMLString() { return targetgroupparams.ToXMLString(); }

        public string GetXMLSchema() { return targetgroupparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName) { targetgroupparams.FromXMLFile(bstrFileName);Execute(OriginalSapObject, "FromXMLFile"); }

        public void FromXMLString(string bstrXML) { targetgroupparams.FromXMLString(bstrXML);Execute(OriginalSapObject, "FromXMLString"); }

        public override void DisposeImp()
        {
            // Once this runs the field is null, so any later member access throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null ;
        }

        public override object GetOriginalSapObject()
        {
            return targetgroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails at this assignment.
            targetgroupparams = (dynamic)newObject;
        }
    }
}

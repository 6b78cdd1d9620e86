/*
 * Adapts an SAPbobsCOM BatchNumberDetailParams object to the CylaLia base-layer interface by
 * keeping it in one field and forwarding DocEntry and the XML calls to it. The two load calls and
 * the write-to-file call then pass the wrapped object and the method's name to the inherited
 * Execute. The two string-returning calls hand back the COM result directly.
 */
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(BatchNumberDetailParams))]
    internal class BatchNumberDetailParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BatchNumberDetailParams
    {
        private BatchNumberDetailParams batchnumberdetailparams;
        /// <summary>
        /// Kept only on this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public BatchNumberDetailParams OriginalSapObject
        {
            get { return this.batchnumberdetailparams; }
            private set { this.batchnumberdetailparams = value; }
        }

        public BatchNumberDetailParamsSap(BatchNumberDetailParams __batchnumberdetailparams)
        {
            this.batchnumberdetailparams = __batchnumberdetailparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int DocEntry
        {
            get { return batchnumberdetailparams.DocEntry; }
            set { batchnumberdetailparams.DocEntry =value ; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            batchnumberdetailparams.ToXMLFile(bstrFileName);
            // Reached only if the COM call returns without throwing, so a failed write skips
            // Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var res = batchnumberdetailparams.ToXMLString();
            return res;
        }
        public string GetXMLSchema()
        {
            var res = batchnumberdetailparams.GetXMLSchema();
            return res;
        }
        public void FromXMLFile(string bstrFileName)
        {
            batchnumberdetailparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            batchnumberdetailparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Reads through the property, so it releases whatever object SetOriginalSapObject last
            // stored; clearing the field afterwards drops the reference to the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return batchnumberdetailparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so an object of another type throws InvalidCastException and leaves
            // the field unchanged, while null is accepted.
            batchnumberdetailparams = (BatchNumberDetailParams)newObject;
        }
    }
}

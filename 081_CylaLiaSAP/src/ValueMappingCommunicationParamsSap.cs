/*
 * Wraps a SAP Business One ValueMappingCommunicationParams COM object behind the CylaLia
 * interface. AbsEntry and the XML methods forward to that object, while Token is stored only in
 * this wrapper. The file-based and load methods also report their call by name to the base class's
 * Execute.
 */
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ValueMappingCommunicationParams))]
    internal class ValueMappingCommunicationParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ValueMappingCommunicationParams, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.ValueMappingCommunicationParams valuemappingcommunicationparams;
        /// <summary>
        /// Backing field for Token; it is never copied to or read from the COM object.
        /// </summary>
        private string smz;

        public SAPbobsCOM.ValueMappingCommunicationParams OriginalSapObject
        {
            get { return valuemappingcommunicationparams; }
            private set { valuemappingcommunicationparams = value; }
        }

        public ValueMappingCommunicationParamsSap(SAPbobsCOM.ValueMappingCommunicationParams __valuemappingcommunicationparams)
        {
            valuemappingcommunicationparams = __valuemappingcommunicationparams;
        }

        public string Token
        {
            get { return smz; }
            set { smz = value; }
        }

        public int AbsEntry
        {
            get { return valuemappingcommunicationparams.AbsEntry; }
            set { valuemappingcommunicationparams.AbsEntry = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            valuemappingcommunicationparams.ToXMLFile(bstrFileName);
            // Runs after the COM call returns, so Execute sees the object once the file has been
            // written; ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return valuemappingcommunicationparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return valuemappingcommunicationparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            valuemappingcommunicationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            valuemappingcommunicationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release must come before the reference is cleared, since OriginalSapObject
            // returns null afterwards; later member calls then throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return valuemappingcommunicationparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast makes the conversion happen at run time, so an object of the wrong
            // type fails here rather than at compile time.
            valuemappingcommunicationparams = (dynamic)newObject;
        }
    }
}

/*
 * Wraps an SAP Business One COM PM_ProjectDocumentParams object behind the CylaLia DI interface,
 * forwarding AbsEntry and the XML methods to it. The XML file write and the three XML reads each
 * call the base Execute afterward with the wrapped object and the method name. Token lives only in
 * this wrapper. DisposeImp releases the COM object, and the base class can read or swap the
 * wrapped instance through Get/SetOriginalSapObject.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_ProjectDocumentParams))]
    class PM_ProjectDocumentParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PM_ProjectDocumentParams
    {
        private SAPbobsCOM.PM_ProjectDocumentParams pm_projectdocumentparams;
        /// <summary>
        /// Backing field for Token; it is held only here and never passed to the SAP object.
        /// </summary>
        private string peb;
        public SAPbobsCOM.PM_ProjectDocumentParams OriginalSapObject
        {
            get
            {
                return pm_projectdocumentparams;
            }
            private set
            {
                pm_projectdocumentparams = value;
            }
        }

        public PM_ProjectDocumentParamsSap(SAPbobsCOM.PM_ProjectDocumentParams __pm_projectdocumentparams)
        {
            pm_projectdocumentparams = __pm_projectdocumentparams;
        }
       
        public string Token
        {
            get { return peb; }
            set { peb = value; }
        }
       
        public int AbsEntry
        {
            get { return pm_projectdocumentparams.AbsEntry; }
            set { pm_projectdocumentparams.AbsEntry = value; }
        }
        public void ToXMLFile(string bstrFileName)
        {
             pm_projectdocumentparams.ToXMLFile(bstrFileName);
             // Execute runs only after the SAP call returns; ToXMLString and GetXMLSchema return
             // directly without it.
             Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return pm_projectdocumentparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_projectdocumentparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
             pm_projectdocumentparams.FromXMLFile(bstrFileName);
             Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
             pm_projectdocumentparams.FromXMLString(bstrXML);
             Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this the field is null, so any later member call throws
            // NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return pm_projectdocumentparams;
        }
         public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of another type throws a
            // RuntimeBinderException here.
            pm_projectdocumentparams = (dynamic)newObject;
        }
    }
}

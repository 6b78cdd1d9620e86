/*
 * Adapts an SAP Business One SectionParams COM object to the CylaLia SectionParams interface,
 * forwarding its fields and XML import and export. Writing an XML file and both XML reads then
 * pass the wrapped object and method name to the base Execute.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SectionParams))]
    class SectionParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SectionParams
    {
        private SectionParams sectionparams;
        /// <summary>
        /// Held only by this wrapper and never passed to the SAP object.
        /// </summary>
        string token;
        /// <summary>
        /// Hides the base member; the private setter means only this class, as in DisposeImp,
        /// replaces it.
        /// </summary>
        public new SectionParams OriginalSapObject { get => sectionparams;
            private set { sectionparams = value; } }
        public SectionParamsSap(SectionParams __sectionparams)
        {
            sectionparams = __sectionparams;
        }
        public string Token
        {
            get => token;
            set => token = value;
        }

        public int AbsEntry { get => sectionparams.AbsEntry; set => sectionparams.AbsEntry = value; }
        public string Code => sectionparams.Code;

        public string Description => sectionparams.Description;

        public void ToXMLFile(string bstrFileName)
        {
            sectionparams.ToXMLFile(bstrFileName);            
            Execute( OriginalSapObject,"ToXMLFile");            
        }

        public string ToXMLString()
        {
            return sectionparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return sectionparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            sectionparams.FromXMLFile(bstrFileName);
            Execute( OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            sectionparams.FromXMLString(bstrXML);            
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {                       
            // Release the COM reference, then clear the field so GetOriginalSapObject returns
            // null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value converts to SectionParams only at run time, so a wrong type fails
            // here.
            sectionparams = newObject as dynamic;
        }
    }
}

/*
 * Adapts one SAP DI API stage type COM object to the CylaLia PMC_StageTypeData interface by
 * forwarding each property and XML call to the wrapped object, which is held in a single field.
 * After the COM call returns, the XML file operations and the string load pass that object and the
 * method name to the inherited Execute. Disposal releases the COM object and clears the field, so
 * the forwarding properties and methods throw NullReferenceException afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_StageTypeData))]
    class PMC_StageTypeDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMC_StageTypeData
    {
        private SAPbobsCOM.PMC_StageTypeData pmc_stagetypedata;
        /// <summary>
        /// The token is only stored on the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.PMC_StageTypeData OriginalSapObject
        {
            get { return pmc_stagetypedata; }
            private set { pmc_stagetypedata = value; }
        }

        public PMC_StageTypeDataSap(SAPbobsCOM.PMC_StageTypeData __pmc_stagetypedata)
        {
            // The wrapped object is stored as given; a null argument is not rejected here and
            // first fails as a NullReferenceException on a forwarded member.
            this.pmc_stagetypedata = __pmc_stagetypedata;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int StageID
        {
            get { return pmc_stagetypedata.StageID; }
            set { pmc_stagetypedata.StageID = value; }
        }

        public string StageName
        {
            get { return pmc_stagetypedata.StageName; }
            set { pmc_stagetypedata.StageName = value; }
        }

        public string StageDescription
        {
            get { return pmc_stagetypedata.StageDescription; }
            set { pmc_stagetypedata.StageDescription = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            pmc_stagetypedata.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        
        /// <summary>
        /// Unlike the XML file methods and FromXMLString, this and GetXMLSchema return the COM
        /// result directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return pmc_stagetypedata.ToXMLString();
        }
        
        public string GetXMLSchema()
        {
            return pmc_stagetypedata.GetXMLSchema();
        }
        
        public void FromXMLFile(string bstrFileName)
        {
            pmc_stagetypedata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
        {
            pmc_stagetypedata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field after the release makes GetOriginalSapObject return null rather
            // than a released COM reference.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            if (OriginalSapObject == null)
                return null;

            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a
            // PMC_StageTypeData throws a RuntimeBinderException instead of failing at compile
            // time.
            OriginalSapObject = (dynamic)newObject;
        }
    }
}

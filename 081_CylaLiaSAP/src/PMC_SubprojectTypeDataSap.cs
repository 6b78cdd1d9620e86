/*
 * Wraps a single SAP Business One DI API subproject-type COM object behind the
 * PMC_SubprojectTypeData interface, forwarding both properties and the XML methods to it. Writing
 * a file and loading XML also report the wrapped object and the method name to the base class's
 * Execute. DisposeImp releases the COM object, and SetOriginalSapObject lets the base class swap
 * in another one.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_SubprojectTypeData))]
    class PMC_SubprojectTypeDataSap : BaseCOMBridge, PMC_SubprojectTypeData
    {
        /// <summary>
        /// Every member reads this field, so after DisposeImp clears it, any property or XML call
        /// throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.PMC_SubprojectTypeData pmc_subprojecttypedata;

        public SAPbobsCOM.PMC_SubprojectTypeData OriginalSapObject
        {
            get { return pmc_subprojecttypedata; }
            private set { pmc_subprojecttypedata = value; }
        }

        public PMC_SubprojectTypeDataSap(SAPbobsCOM.PMC_SubprojectTypeData __pmc_subprojecttypedata) { OriginalSapObject = __pmc_subprojecttypedata; }
        private string token;
        public string Token { get { return token; } set { token = value; } }

        public int SubprojectTypeID
        {
            get { return pmc_subprojecttypedata.SubprojectTypeID; }
            set { pmc_subprojecttypedata.SubprojectTypeID = value; }
        }

        public string SubprojectTypeName
        {
            get { return pmc_subprojecttypedata.SubprojectTypeName; }
            set { pmc_subprojecttypedata.SubprojectTypeName = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // Execute runs only after the COM call returns, so a throwing ToXMLFile skips it;
            // ToXMLString and GetXMLSchema never call it.
            pmc_subprojecttypedata.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return pmc_subprojecttypedata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pmc_subprojecttypedata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            pmc_subprojecttypedata.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pmc_subprojecttypedata.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released while the reference is still live, and only then cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pmc_subprojecttypedata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so a wrongly typed object throws
            // RuntimeBinderException here, while null is accepted.
            pmc_subprojecttypedata = (dynamic)newObject;
        }
    }
}

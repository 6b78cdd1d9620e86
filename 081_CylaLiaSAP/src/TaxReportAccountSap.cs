/*
 * Wraps an SAP Business One DI TaxReportAccount COM object behind the CylaLia TaxReportAccount
 * interface and forwards the Code property and the XML calls to it. The XML loading and
 * file-writing methods then pass the object and their own method name to the inherited Execute,
 * while ToXMLString and GetXMLSchema return the COM result directly. After DisposeImp the field is
 * null, so the wrapper must not be used again.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportAccount))]
    class TaxReportAccountSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportAccount, IBaseSap
    {

        private SAPbobsCOM.TaxReportAccount taxreportaccount;
        [Log]
        public SAPbobsCOM.TaxReportAccount OriginalSapObject
        {
            get { return this.taxreportaccount; }
            // Private, so inside this class only DisposeImp writes through this setter.
            private set { this.taxreportaccount = (SAPbobsCOM.TaxReportAccount)value; }
        }
        [Log]
        public TaxReportAccountSap(SAPbobsCOM.TaxReportAccount __taxreportaccount) { this.taxreportaccount = (SAPbobsCOM.TaxReportAccount)__taxreportaccount; }
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        [Log]
        public string Token
        {
            get { return this.token; }
            set { this.token = (string)value; }
        }
        [Log]
        public string Code
        {
            get { return this.taxreportaccount.Code; }
            set { this.taxreportaccount.Code = value; }
        }
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            this.taxreportaccount.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, and the name comes from reflection, so renaming
            // this method changes the name Execute receives.
            this.Execute(this.OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        [Log]
        public string ToXMLString()
        {
            return this.taxreportaccount.ToXMLString();
        }
        [Log]
        public string GetXMLSchema()
        {
            return this.taxreportaccount.GetXMLSchema();
        }
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            this.taxreportaccount.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        [Log]
        public void FromXMLString(string bstrXML)
        {
            this.taxreportaccount.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        [Log]
        public override void DisposeImp()
        {
            // The release must come before clearing the field, or ReleaseCOMObject would receive
            // null.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return this.taxreportaccount;
        }
        [Log]
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The value is dynamic, so its conversion to the COM interface type is checked only at
            // run time.
            this.taxreportaccount = newObject;
        }
    }
}

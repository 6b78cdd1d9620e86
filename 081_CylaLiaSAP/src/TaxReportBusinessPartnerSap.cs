/*
 * Adapts a SAPbobsCOM tax report business partner COM object to the CylaLia DI interface by
 * forwarding each member to the wrapped instance held in one field. FromXMLFile, FromXMLString and
 * ToXMLFile first call the COM object, then pass it and the method name to the base bridge's
 * Execute; ToXMLString and GetXMLSchema return without calling Execute. The base bridge reaches
 * the wrapped object through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp
 * releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportBusinessPartner))]
    internal class TaxReportBusinessPartnerSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportBusinessPartner
    {
        private SAPbobsCOM.TaxReportBusinessPartner taxreportbusinesspartner;

        public TaxReportBusinessPartnerSap(SAPbobsCOM.TaxReportBusinessPartner __taxreportbusinesspartner)
        {
            taxreportbusinesspartner = __taxreportbusinesspartner;
        }

        public SAPbobsCOM.TaxReportBusinessPartner OriginalSapObject
        {
            get
            {
                return taxreportbusinesspartner;
            }
            private set
            {
                taxreportbusinesspartner = value;
            }
        }

        /// <summary>
        /// Kept only in the wrapper; unlike Code, it is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token { get { return token; } set { token = value; } }

        public string Code { get { return taxreportbusinesspartner.Code; } set { taxreportbusinesspartner.Code = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            taxreportbusinesspartner.ToXMLFile(bstrFileName);
            // Runs after the COM call, so if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return taxreportbusinesspartner.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxreportbusinesspartner.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            taxreportbusinesspartner.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            taxreportbusinesspartner.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Clears the field after release, so any later member call on this wrapper throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportbusinesspartner;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of an unsuitable type fails here
            // at run time rather than at compile time.
            taxreportbusinesspartner = (dynamic)newObject;
        }
    }
}

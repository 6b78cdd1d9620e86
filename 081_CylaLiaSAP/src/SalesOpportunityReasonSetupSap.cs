/*
 * Wraps an SAP SalesOpportunityReasonSetup COM object and forwards its properties and XML methods
 * to it. Writes to Description and Sort go straight to the COM object. XML file export and the
 * file and string imports then call the base Execute with the method name. Disposal releases the
 * COM object and clears the field, and the base can read or replace the wrapped object through the
 * Get and Set methods.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityReasonSetup))]
    internal class SalesOpportunityReasonSetupSap : BaseCOMBridge, SalesOpportunityReasonSetup
    {
        /// <summary>
        /// Every member goes through this field, so after DisposeImp nulls it, any further call
        /// throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.SalesOpportunityReasonSetup salesopportunityreasonsetup;
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.SalesOpportunityReasonSetup OriginalSapObject
        {
            get { return salesopportunityreasonsetup; }
            private set { salesopportunityreasonsetup = value; }
        }

        public SalesOpportunityReasonSetupSap(SAPbobsCOM.SalesOpportunityReasonSetup __salesopportunityreasonsetup) : base()
        {
            this.salesopportunityreasonsetup = __salesopportunityreasonsetup;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read-only here, unlike Description and Sort.
        /// </summary>
        public int SequenceNo
        {
            get { return salesopportunityreasonsetup.SequenceNo; }
        }

        public string Description
        {
            get { return salesopportunityreasonsetup.Description; }
            set { salesopportunityreasonsetup.Description = value; }
        }

        public int Sort
        {
            get { return salesopportunityreasonsetup.Sort; }
            set { salesopportunityreasonsetup.Sort = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            salesopportunityreasonsetup.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; ToXMLString and GetXMLSchema skip Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string p = salesopportunityreasonsetup.ToXMLString();
            return p;
        }
        public string GetXMLSchema()
        {
            string p = salesopportunityreasonsetup.GetXMLSchema();
            return p;
        }
        public void FromXMLFile(string bstrFileName)
        {
            salesopportunityreasonsetup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            salesopportunityreasonsetup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return salesopportunityreasonsetup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of another type fails
            // here rather than at compile time.
            salesopportunityreasonsetup = (dynamic)newObject;
        }
    }
}

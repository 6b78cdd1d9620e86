/*
 * Wraps a SAPbobsCOM ServiceAppReportParams COM object behind the CylaLia ServiceAppReportParams
 * interface by forwarding each property and XML method to the held object. ReportChoice is
 * converted between the two enum types on each get and set. The loading methods and ToXMLFile call
 * the base Execute with the method name after the COM call. DisposeImp releases the object and
 * clears the reference, and SetOriginalSapObject swaps in another one.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
#pragma warning disable 1591

namespace CylaLia.SAP
        {

        [Wraps(WrapperType = typeof (SAPbobsCOM.ServiceAppReportParams))]
        internal class ServiceAppReportParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceAppReportParams,System.IDisposable, CylaLia.BaseLayer.IBaseSap
        {
        /// <summary>
        /// Every forwarded member dereferences this field, so it must be non-null until DisposeImp
        /// runs.
        /// </summary>
        SAPbobsCOM.ServiceAppReportParams serviceappreportparams;
        public SAPbobsCOM.ServiceAppReportParams OriginalSapObject
        {
            get {return serviceappreportparams;}
            private set {serviceappreportparams = value;}
        }

        public ServiceAppReportParamsSap(SAPbobsCOM.ServiceAppReportParams __serviceappreportparams){serviceappreportparams = __serviceappreportparams;}

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get {return token;}
            set {token = value;}
        }

        public int Code
        {
            get {return  serviceappreportparams.Code;}
            set {serviceappreportparams.Code = value;}
        }

        public MobileAppReportChoiceEnum ReportChoice
        {
            // Wrapper.ConvertEnum maps the SAPbobsCOM enum to the CylaLia enum here, and the
            // setter maps it back the other way.
            get {return  SAP.Wrapper.Wrapper.ConvertEnum<MobileAppReportChoiceEnum>(serviceappreportparams.ReportChoice);}
            set {serviceappreportparams.ReportChoice = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MobileAppReportChoiceEnum>(value);}
        }

        public void ToXMLFile(string bstrFileName)
        {
            serviceappreportparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception thrown by the COM call
            // skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return serviceappreportparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return serviceappreportparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            serviceappreportparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            serviceappreportparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release makes GetOriginalSapObject return null from
            // then on.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject ()
        {
        	return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
        	// The dynamic cast defers the type check to run time, so an object of the wrong type
        	// throws only when this runs.
        	serviceappreportparams = (dynamic)newObject;
        }
    }
}

/*
 * Adapts a SAPbobsCOM WebClientListviewFilterParams COM object to the CylaLia DI interface by
 * forwarding each member to the wrapped object held in one field. Guid and the XML members pass
 * straight through. The file-writing and XML-loading calls are followed by Execute with the
 * operation name, while the two string-returning calls are not. Token lives only in this wrapper.
 * DisposeImp releases the COM object and clears the field, so any later forwarded call throws a
 * NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilterParams))]
    internal class WebClientListviewFilterParamsSap :
        BaseCOMBridge,
        CylaLia.BaseLayer.DI.WebClientListviewFilterParams
    {
        /// <summary>
        /// The single wrapped COM object; the property, Guid, the XML methods and the Get/Set
        /// overrides all read or replace this same field.
        /// </summary>
        private SAPbobsCOM.WebClientListviewFilterParams webclientlistviewfilterparams;

        public SAPbobsCOM.WebClientListviewFilterParams OriginalSapObject
        {
            get => webclientlistviewfilterparams; private set => webclientlistviewfilterparams = value;
        }

        public WebClientListviewFilterParamsSap(SAPbobsCOM.WebClientListviewFilterParams __webclientlistviewfilterparams)
        {
            webclientlistviewfilterparams = __webclientlistviewfilterparams;
        }

        private string token;
        /// <summary>
        /// Stored only in this wrapper and never passed to the COM object, so replacing the object
        /// through SetOriginalSapObject leaves it unchanged.
        /// </summary>
        public string Token
        {
            get => token;
            set => token = value;
        }

        public string Guid
        {
            get => webclientlistviewfilterparams.Guid;
            set => webclientlistviewfilterparams.Guid = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientlistviewfilterparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string ReturnValue = webclientlistviewfilterparams.ToXMLString();

            return ReturnValue;
        }

        public string GetXMLSchema()
        {
            string ReturnValue = webclientlistviewfilterparams.GetXMLSchema();

            return ReturnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientlistviewfilterparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientlistviewfilterparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(webclientlistviewfilterparams);
            webclientlistviewfilterparams = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientlistviewfilterparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value is converted to the COM interface at run time, so an object of
            // another type fails on this assignment rather than at compile time.
            webclientlistviewfilterparams = (dynamic) newObject;
        }
    }
}

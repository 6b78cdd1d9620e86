/*
 * Wraps an SAPbobsCOM.EcmActionParams COM object behind the CylaLia EcmActionParams interface,
 * forwarding ActionID and the XML calls straight to it. Token lives only in this wrapper and never
 * reaches the COM object. The XML file calls and the XML string import also hand the wrapped
 * object and the method name to the base Execute after the COM call returns.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EcmActionParams))]
    internal class EcmActionParamsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.EcmActionParams
    {
        private SAPbobsCOM.EcmActionParams ecmactionparams = null;
        private string token;

        /// <summary>
        /// Hides the base member with the typed COM object, and the private setter writes the same
        /// field that every forwarding member reads.
        /// </summary>
        new public SAPbobsCOM.EcmActionParams OriginalSapObject { get => ecmactionparams; private set => ecmactionparams = value; }

        public EcmActionParamsSap(global::SAPbobsCOM.EcmActionParams __ecmactionparams) { ecmactionparams = __ecmactionparams; }
        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }
        public int ActionID
        {
            get => ecmactionparams.ActionID;
            set
            {
                ecmactionparams.ActionID = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            ecmactionparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return ecmactionparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ecmactionparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            ecmactionparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");

        }
        public void FromXMLString(string bstrXML)
        {
            ecmactionparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }
        /// <summary>
        /// Releases the COM object and clears the field, so any later forwarding call on this
        /// wrapper throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ecmactionparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion throws at runtime if newObject cannot convert to
            // EcmActionParams.
            ecmactionparams = (dynamic)newObject;
        }

    }
}

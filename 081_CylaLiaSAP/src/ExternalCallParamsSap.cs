/*
 * Wraps an SAPbobsCOM.ExternalCallParams COM object behind the ExternalCallParams interface and
 * forwards ID and XML calls to it. The token is held only in this wrapper and never reaches the
 * COM object. The XML methods that return nothing pass the wrapped object and the method name to
 * the inherited Execute after the COM call returns. After DisposeImp the field is null, so the ID
 * and XML members then throw NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExternalCallParams))]
    internal class ExternalCallParamsSap : BaseCOMBridge, ExternalCallParams
    {
        /// <summary>
        /// Every forwarding member reads this field; SetOriginalSapObject replaces it and
        /// DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.ExternalCallParams externalcallparams;
        private string token;

        public SAPbobsCOM.ExternalCallParams OriginalSapObject
        {
            get { return externalcallparams; }
            private set { externalcallparams = value; }
        }

        public ExternalCallParamsSap(SAPbobsCOM.ExternalCallParams __externalcallparams)
        {
            externalcallparams = __externalcallparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int ID
        {
            get { return externalcallparams.ID; }
            set { externalcallparams.ID = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            externalcallparams.ToXMLFile(bstrFileName);
            // Reached only if the COM call did not throw.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return externalcallparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return externalcallparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            externalcallparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            externalcallparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return externalcallparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion throws at run time if newObject cannot be converted to
            // ExternalCallParams.
            externalcallparams = (dynamic)newObject;
        }
    }
}

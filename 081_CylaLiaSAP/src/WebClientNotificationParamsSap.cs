/*
 * Wraps a native SAPbobsCOM.WebClientNotificationParams object behind the CylaLia.BaseLayer.DI
 * interface, forwarding the Guid property and the XML methods to it. Token is the exception: it
 * lives only in this wrapper. The load and save XML calls then pass the wrapped object and the
 * method name to the base class's Execute. DisposeImp releases the COM object, and the base-class
 * get/set hooks can read or replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientNotificationParams))]
    [Log]
    internal class WebClientNotificationParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientNotificationParams, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// This single field is the storage behind OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject, so a replacement through any of them is seen by all forwarding
        /// members.
        /// </summary>
        private SAPbobsCOM.WebClientNotificationParams webclientnotificationparams;
        public SAPbobsCOM.WebClientNotificationParams OriginalSapObject
        {
            get
            {
                return webclientnotificationparams;
            }
            private set
            {
                webclientnotificationparams = value;
            }
        }
        public WebClientNotificationParamsSap(SAPbobsCOM.WebClientNotificationParams __webclientnotificationparams)
        {
            webclientnotificationparams = __webclientnotificationparams;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never written to the COM object.
        /// </summary>
        string token;public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// Guid has no local copy: each read and write goes straight to the wrapped object.
        /// </summary>
        public string Guid
        {
            get
            {
                return webclientnotificationparams.Guid;
            }
            set
            {
                webclientnotificationparams.Guid = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            webclientnotificationparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if that call throws.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var retVal = webclientnotificationparams.ToXMLString();
            return retVal;
        }
        public string GetXMLSchema()
        {
            var retVal = webclientnotificationparams.GetXMLSchema();
            return retVal;
        }
        public void FromXMLFile(string bstrFileName)
        {
            webclientnotificationparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            webclientnotificationparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The field is set to null after the release, so later forwarding calls on this
            // instance throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientnotificationparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked at runtime, so an object that cannot convert to
            // WebClientNotificationParams throws here.
            webclientnotificationparams = (dynamic)newObject;
        }
    }
}

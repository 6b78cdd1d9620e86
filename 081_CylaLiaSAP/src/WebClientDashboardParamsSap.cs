/*
 * Wraps a SAP Business One COM WebClientDashboardParams object behind the WebClientDashboardParams
 * interface, forwarding Guid and the XML methods to the one held COM field. XML file export, file
 * import and string import hand the wrapped object to the base Execute after the COM call.
 * DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboardParams))]
    class WebClientDashboardParamsSap : BaseCOMBridge, WebClientDashboardParams
    {
        private SAPbobsCOM.WebClientDashboardParams webclientdashboardparams;
        /// <summary>
        /// Held only in this wrapper; reading or writing Token never touches the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// The private setter casts with as, so assigning a value that is not the COM type stores
        /// null.
        /// </summary>
        new public SAPbobsCOM.WebClientDashboardParams OriginalSapObject { get { return webclientdashboardparams; } private set { webclientdashboardparams = value as SAPbobsCOM.WebClientDashboardParams; } }

        public WebClientDashboardParamsSap(SAPbobsCOM.WebClientDashboardParams __webclientdashboardparams)
        {
            webclientdashboardparams = __webclientdashboardparams;
        }

        public String Token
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

        public String Guid
        {
            get
            {
                return webclientdashboardparams.Guid;
            }
            set
            {
                webclientdashboardparams.Guid = value;
            }
        }
        public void ToXMLFile(String bstrFileName)
        {
            webclientdashboardparams.ToXMLFile(bstrFileName);
            // Execute is reached only if the COM export returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public String ToXMLString()
        {
            var returnValue = webclientdashboardparams.ToXMLString();
            return returnValue;
        }

        public String GetXMLSchema()
        {
            var returnValue = webclientdashboardparams.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(String bstrFileName)
        {
            webclientdashboardparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(String bstrXML)
        {
            webclientdashboardparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is cleared, any later Guid or XML call throws NullReferenceException
            // rather than reaching a released object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientdashboardparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
           // The dynamic cast converts at runtime, so an argument of the wrong type throws here
           // rather than failing at compile time.
           webclientdashboardparams = (dynamic)newObject;
        }
    }
}

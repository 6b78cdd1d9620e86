/*
 * Wraps an SAPbobsCOM.WebClientDashboard COM object behind the WebClientDashboard interface,
 * forwarding most properties and methods straight to the held COM instance. Enum values cross
 * between the local and COM BoYesNoEnum through Wrapper.ConvertEnum. The card collection is
 * wrapped on first use and registered in disposables. DisposeImp releases the COM object and nulls
 * the field every forwarding member reads, so the wrapper must not be used afterwards.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboard))]
    class WebClientDashboardSap : BaseCOMBridge, WebClientDashboard
    {
        private SAPbobsCOM.WebClientDashboard webclientdashboard;

        public SAPbobsCOM.WebClientDashboard OriginalSapObject
        {
            get { return this.webclientdashboard; }
private set {
 this.webclientdashboard = value;
 }
        }

        public WebClientDashboardSap(SAPbobsCOM.WebClientDashboard __webclientdashboard)
        {
            webclientdashboard = __webclientdashboard;
        }

        /// <summary>
        /// Kept only in this wrapper; unlike the other properties it is never read from or written
        /// to the COM object.
        /// </summary>
        private string token;

        public string Token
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
 
        public string Guid
        {
            get
            {
                return webclientdashboard.Guid;
            }
            set
            {
 webclientdashboard.Guid = value;
 }
        }
 
        public int UserID
        {
            get
            {
                return webclientdashboard.UserID;
            }
            set
            {
 webclientdashboard.UserID = value;
 }
        }
 
        public string Content
        {
            get
            {
                return webclientdashboard.Content;
            }
            set
            {
 webclientdashboard.Content = value;
 }
        }
 
        public BoYesNoEnum Sys
        {
            get
            {
                    // The COM enum is converted to the local BoYesNoEnum on read, and the setter
                    // below converts the other way.
                    return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(webclientdashboard.Sys);
            }
            set
            {
                    webclientdashboard.Sys =Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
 
private WebClientDashboardCards webclientdashboardcards;
        public WebClientDashboardCards WebClientDashboardCards
        {
            get
            {
                // Caches the wrapper, so each later call returns the same instance rather than
                // wrapping the COM collection again.
                if (webclientdashboardcards == null )
                {
                    webclientdashboardcards = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientDashboardCards>(webclientdashboard.WebClientDashboardCards,this);
                    // The lambda re-reads the COM property when invoked, giving the base class
                    // access to the current collection instead of the value captured here.
                    disposables.Add(new DisposeDecriptor { BaseObject = webclientdashboardcards, GetOriginSAPValueMethod = () => { return webclientdashboard.WebClientDashboardCards; }, NameProperty = "WebClientDashboardCards" });
                }
                return webclientdashboardcards;
            }
        }
 
        public void ToXMLFile(string bstrFileName)
        {
            webclientdashboard.ToXMLFile( bstrFileName);
 // Execute gets the original object and method name only after the COM call returns; ToXMLString
 // and GetXMLSchema skip this step.
 Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var returnValue = webclientdashboard.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            var returnValue = webclientdashboard.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientdashboard.FromXMLFile( bstrFileName);
 Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientdashboard.FromXMLString( bstrXML);
 Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientdashboard;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a
            // WebClientDashboard fails here rather than at compile time.
            webclientdashboard = (dynamic)newObject;
        }
    }
}

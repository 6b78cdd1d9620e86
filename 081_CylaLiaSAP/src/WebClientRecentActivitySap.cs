/*
 * Wraps a SAPbobsCOM WebClientRecentActivity COM object behind the WebClientRecentActivity
 * interface. Nearly every property and XML method forwards straight to the wrapped object, which
 * is held in one field that the constructor, GetOriginalSapObject and SetOriginalSapObject read or
 * replace. Token is the exception and is kept only in this wrapper. ToXMLFile, FromXMLFile and
 * FromXMLString also pass the wrapped object and their own name to the inherited Execute once the
 * COM call returns. DisposeImp releases the COM object and clears the field, so any forwarding
 * member used afterward hits a null reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientRecentActivity))]
    internal class WebClientRecentActivitySap : BaseCOMBridge, WebClientRecentActivity
    {
        /// <summary>
        /// This single reference is what every forwarding member reads, and OriginalSapObject and
        /// both override methods read or replace this same field.
        /// </summary>
        private SAPbobsCOM.WebClientRecentActivity webclientrecentactivity;
        
        public SAPbobsCOM.WebClientRecentActivity OriginalSapObject
        {
            get => webclientrecentactivity;
            private set => webclientrecentactivity = value;
        }

        public WebClientRecentActivitySap(SAPbobsCOM.WebClientRecentActivity __webclientrecentactivity)
        {
            OriginalSapObject = __webclientrecentactivity;
        }
        /// <summary>
        /// Token is stored only in this wrapper and is never passed to the wrapped COM object.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }

        public string Guid { get => webclientrecentactivity.Guid; set => webclientrecentactivity.Guid = value; }

        public string AppId { get => webclientrecentactivity.AppId; set => webclientrecentactivity.AppId = value; }

        public string AppType { get => webclientrecentactivity.AppType; set => webclientrecentactivity.AppType = value; }

        public int Count { get => webclientrecentactivity.Count; set => webclientrecentactivity.Count = value; }

        public string Timestamp { get => webclientrecentactivity.Timestamp; set => webclientrecentactivity.Timestamp = value; }

        public string Title { get => webclientrecentactivity.Title; set => webclientrecentactivity.Title = value; }

        public string Url { get => webclientrecentactivity.Url; set => webclientrecentactivity.Url = value; }

        public string UsageArray { get => webclientrecentactivity.UsageArray; set => webclientrecentactivity.UsageArray = value; }

        public int UserID { get => webclientrecentactivity.UserID; set => webclientrecentactivity.UserID = value; }

        public string RecentDay { get => webclientrecentactivity.RecentDay; set => webclientrecentactivity.RecentDay = value; }

        public void ToXMLFile(string bstrFileName)
        {
            webclientrecentactivity.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so if ToXMLFile throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientrecentactivity.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientrecentactivity.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientrecentactivity.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientrecentactivity.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Once the field is null, the forwarding properties and methods throw
            // NullReferenceException if they are called again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientrecentactivity;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast puts off the type check until run time, so an object that is not a
            // WebClientRecentActivity throws on assignment, while null is accepted.
            webclientrecentactivity = (dynamic)newObject;
        }
    }
}

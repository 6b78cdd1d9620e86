/*
 * Wraps one SAPbobsCOM WebClientDashboardCard COM object behind the CylaLia.BaseLayer.DI
 * interface, forwarding each property and XML method to that object. Sys is the one property that
 * converts values, mapping between the two BoYesNoEnum types in both directions. FromXMLFile,
 * FromXMLString and ToXMLFile also pass the COM object and the method's name to the inherited
 * Execute once the COM call returns. DisposeImp releases the COM object and clears the reference.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.CSharp;
using System.Data.SqlClient;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System.Runtime.InteropServices;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboardCard))]
    class WebClientDashboardCardSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientDashboardCard, System.IDisposable, BaseLayer.IBaseSap
    {
        /// <summary>
        /// The single COM instance every member below reads and writes; it is set by the
        /// constructor or SetOriginalSapObject and nulled by DisposeImp.
        /// </summary>
        private SAPbobsCOM.WebClientDashboardCard webclientdashboardcard;
        public SAPbobsCOM.WebClientDashboardCard OriginalSapObject { get { return webclientdashboardcard; } private set { webclientdashboardcard = value; } }
        public WebClientDashboardCardSap(SAPbobsCOM.WebClientDashboardCard __webclientdashboardcard)
        {
            webclientdashboardcard = __webclientdashboardcard;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }

        public string Guid { get => webclientdashboardcard.Guid; set => webclientdashboardcard.Guid = value; }
        public int UserID { get => webclientdashboardcard.UserID; set => webclientdashboardcard.UserID = value; }
        public string Content { get => webclientdashboardcard.Content; set => webclientdashboardcard.Content = value; }
        public CylaLia.BaseLayer.DI.BoYesNoEnum Sys { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(webclientdashboardcard.Sys); set => webclientdashboardcard.Sys = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string Version { get => webclientdashboardcard.Version; set => webclientdashboardcard.Version = value; }
        public void ToXMLFile(string bstrFileName)
        {
            webclientdashboardcard.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing; the two
            // string-returning methods below skip it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return webclientdashboardcard.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return webclientdashboardcard.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            webclientdashboardcard.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            webclientdashboardcard.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release keeps GetOriginalSapObject from handing out the
            // released object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientdashboardcard;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // fails at this assignment.
            webclientdashboardcard = (dynamic)newObject;
        }
    }
}

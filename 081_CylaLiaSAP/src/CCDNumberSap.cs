/*
 * Wraps a SAPbobsCOM CCDNumber COM object behind the CylaLia CCDNumber interface, forwarding every
 * data property and XML method to the held object. The ccdnumber field is the single shared state:
 * OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace it, so
 * swapping it redirects every later call. DisposeImp releases and clears it, so other calls must
 * come before disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CCDNumber))]
    internal class CCDNumberSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CCDNumber
    {
        private SAPbobsCOM.CCDNumber ccdnumber;
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private String token;

        public SAPbobsCOM.CCDNumber OriginalSapObject
        {
            get { return ccdnumber; }
            private set { ccdnumber = value; }
        }

        public CCDNumberSap(SAPbobsCOM.CCDNumber __ccdnumber) { ccdnumber = __ccdnumber; }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int TrackingNote
        {
            get { return ccdnumber.TrackingNote; }
            set { ccdnumber.TrackingNote = value; }

        }

        public int TrackingNoteLine
        {
            get { return ccdnumber.TrackingNoteLine; }
            set { ccdnumber.TrackingNoteLine = value; }

        }

        public string CCDNumber
        {
            get { return ccdnumber.CCDNumber; }
            set { ccdnumber.CCDNumber = value; }

        }

        public double Quantity
        {
            get { return ccdnumber.Quantity; }
            set { ccdnumber.Quantity = value; }

        }

        public string CountryOfOrigin
        {
            get { return ccdnumber.CountryOfOrigin; }
            set { ccdnumber.CountryOfOrigin = value; }

        }

        public int SubLineNumber
        {
            get { return ccdnumber.SubLineNumber; }
            set { ccdnumber.SubLineNumber = value; }

        }

        public void ToXMLFile(string bstrFileName)
        {
            ccdnumber.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, with the raw object and the method
            // name. ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return ccdnumber.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ccdnumber.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            ccdnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            ccdnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }



        public override void DisposeImp()
        {
            // The release has to happen while OriginalSapObject still holds the reference, and it
            // is cleared only afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)ccdnumber;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast throws InvalidCastException if newObject is not a CCDNumber. Token is
            // left as it was.
            ccdnumber = (SAPbobsCOM.CCDNumber)newObject;
        }
    }
}

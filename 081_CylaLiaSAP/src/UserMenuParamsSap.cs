/*
 * Exposes a SAPbobsCOM.UserMenuParams COM object through the CylaLia UserMenuParams interface by
 * forwarding each property and XML call to the held object. The XML load and save methods also
 * pass that object and the method name to the base bridge's Execute after the direct call.
 * DisposeImp releases the COM object and nulls the reference, so later calls have nothing to
 * forward to.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserMenuParams))]
    [Log]
    internal class UserMenuParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UserMenuParams
    {
        private SAPbobsCOM.UserMenuParams usermenuparams;
        /// <summary>
        /// Backs Token and is kept only on this wrapper, never passed to the SAP object.
        /// </summary>
        private string sid;
        public SAPbobsCOM.UserMenuParams OriginalSapObject { get { return usermenuparams; } private set { usermenuparams = value; } }

        public UserMenuParamsSap(SAPbobsCOM.UserMenuParams __usermenuparams)
        {
            usermenuparams = __usermenuparams;
        }

        public string Token { get { return sid; } set => sid = value; }

        public int UserID { get => usermenuparams.UserID; set => usermenuparams.UserID = value; }

        public void ToXMLFile(string bstrFileName)
        {
            usermenuparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return usermenuparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return usermenuparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            usermenuparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            usermenuparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return usermenuparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an incompatible object throws here.
            usermenuparams = (dynamic)newObject;
        }

    }
}

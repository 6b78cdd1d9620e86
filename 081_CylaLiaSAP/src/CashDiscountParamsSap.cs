/*
 * Adapts a COM CashDiscountParams object to the BaseLayer.DI.CashDiscountParams interface by
 * forwarding properties and XML calls to the one wrapped instance held in a field. File exports,
 * file imports and string imports pass the wrapped object to the base Execute afterward, while the
 * XML string and schema reads do not. Disposal releases the COM object and clears the field, so
 * later forwarding calls on this wrapper throw NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CashDiscountParams))]
    internal class CashDiscountParamsSap : BaseCOMBridge, BaseLayer.DI.CashDiscountParams
    {
        private SAPbobsCOM.CashDiscountParams cashdiscountparams;
        /// <summary>
        /// Held only by this wrapper; unlike Code, it is never forwarded to the COM object.
        /// </summary>
        private string token;

        public CashDiscountParamsSap(SAPbobsCOM.CashDiscountParams __cashdiscountparams)
        {
            cashdiscountparams = __cashdiscountparams;
        }

        public SAPbobsCOM.CashDiscountParams OriginalSapObject { get => cashdiscountparams; private set => cashdiscountparams = value; }
        public string Token { get => token; set => token = value; }
        public string Code { get => cashdiscountparams.Code; set => cashdiscountparams.Code = value; }
        /// <summary>
        /// Read-only here because the wrapper exposes no setter for Name.
        /// </summary>
        public string Name { get => cashdiscountparams.Name; }

        public void ToXMLFile(string bstrFileName)
        {
            cashdiscountparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string out_xmlstr = cashdiscountparams.ToXMLString();
            return out_xmlstr;
        }
        public string GetXMLSchema()
        {
            string out_xmlstr = cashdiscountparams.GetXMLSchema();
            return out_xmlstr;
        }
        public void FromXMLFile(string bstrFileName)
        {
            cashdiscountparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            cashdiscountparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return cashdiscountparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning from dynamic converts at run time, so an object not convertible to
            // CashDiscountParams throws here instead of being rejected by the compiler.
            cashdiscountparams = (dynamic)newObject;
        }

    }
}

/*
 * Wraps an SAP DI CustomsDeclarationParams COM object behind the BaseLayer.DI interface by
 * forwarding CCDNum and the XML methods to it. The XML file export and both imports also pass the
 * wrapped object and the method name to the inherited Execute after the COM call returns. Token is
 * kept only in this wrapper. DisposeImp releases the COM object, and the base class can read or
 * replace it through the get and set overrides.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CustomsDeclarationParams))]
    internal class CustomsDeclarationParamsSap : BaseCOMBridge, BaseLayer.DI.CustomsDeclarationParams
    {
        SAPbobsCOM.CustomsDeclarationParams customsdeclarationparams;
        /// <summary>
        /// Held only here and never written to the wrapped COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.CustomsDeclarationParams OriginalSapObject { get => customsdeclarationparams; private set => customsdeclarationparams = value; }

        public CustomsDeclarationParamsSap(SAPbobsCOM.CustomsDeclarationParams __customsdeclarationparams)
        {
            customsdeclarationparams = __customsdeclarationparams;
        }

        public string Token { get => token; set => token = value; }
        public string CCDNum { get => customsdeclarationparams.CCDNum; set => customsdeclarationparams.CCDNum = value; }
        public void ToXMLFile(string bstrFileName)
        {
            customsdeclarationparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var _result = customsdeclarationparams.ToXMLString();
            return _result;
        }
        public string GetXMLSchema()
        {
            var _result = customsdeclarationparams.GetXMLSchema();
            return _result;
        }
        public void FromXMLFile(string bstrFileName)
        {
            customsdeclarationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            customsdeclarationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any member that reaches the field throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return customsdeclarationparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here rather than at compile time.
            customsdeclarationparams = (dynamic)newObject;
        }
    }
}

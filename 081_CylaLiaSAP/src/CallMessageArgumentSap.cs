/*
 * Adapts an SAP DI API CallMessageArgument COM object to the CylaLia CallMessageArgument
 * interface. Name, Value and the XML methods forward to the wrapped object, while Token lives only
 * in this wrapper. The XML methods that return nothing also pass the wrapped object and method
 * name to Execute after the COM call. After DisposeImp, members reading the wrapped object find
 * null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CallMessageArgument))]
    [Log]
    internal class CallMessageArgumentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CallMessageArgument
    {
        private SAPbobsCOM.CallMessageArgument callmessageargument;

        /// <summary>
        /// Shares its field with the constructor and SetOriginalSapObject, so clearing it here also
        /// makes GetOriginalSapObject return null.
        /// </summary>
        public new SAPbobsCOM.CallMessageArgument OriginalSapObject { get => callmessageargument; private set => callmessageargument = value; }

        public CallMessageArgumentSap(SAPbobsCOM.CallMessageArgument __callmessageargument)
        {
            callmessageargument = __callmessageargument;
        }

        /// <summary>
        /// Never passed to the COM object, so XML import leaves it unchanged.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }

        public string Name { get => callmessageargument.Name; set => callmessageargument.Name = value; }

        public string Value { get => callmessageargument.Value; set => callmessageargument.Value = value; }

        public void ToXMLFile(string bstrFileName)
        {
            callmessageargument.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() { return callmessageargument.ToXMLString(); }

        public string GetXMLSchema() { return callmessageargument.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName)
        {
            callmessageargument.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            callmessageargument.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return callmessageargument;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion happens at run time, so an object of another type throws a
            // RuntimeBinderException here.
            callmessageargument = (dynamic)newObject;
        }
    }
}

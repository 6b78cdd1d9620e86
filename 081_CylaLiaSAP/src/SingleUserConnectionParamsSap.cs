/*
 * Adapts an SAP DI API SingleUserConnectionParams COM object to the library's
 * SingleUserConnectionParams interface. Code and the XML import and export calls go straight to
 * the wrapped object, and the void calls then pass that object and the method name to the
 * inherited Execute. Token is kept only in this wrapper. The wrapped object is set by the
 * constructor or SetOriginalSapObject and released by DisposeImp, after which the forwarding
 * members fail on the null reference.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SingleUserConnectionParams))]
    class SingleUserConnectionParamsSap : BaseCOMBridge, SingleUserConnectionParams
    {
        SAPbobsCOM.SingleUserConnectionParams singleuserconnectionparams;
        /// <summary>
        /// Sap Native Orignal Object
        /// </summary>
        public SAPbobsCOM.SingleUserConnectionParams OriginalSapObject
        {
            get { return singleuserconnectionparams; }
            private set
            {
                singleuserconnectionparams = value;
            }
        }

        public SingleUserConnectionParamsSap(SAPbobsCOM.SingleUserConnectionParams __singleuserconnectionparams)
        {
            OriginalSapObject = __singleuserconnectionparams;
        }


        /// <summary>
        /// Held only here, so reading or writing Token never touches the native object.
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
        public int Code
        {
            get
            {
                return singleuserconnectionparams.Code;
            }
            set
            {
                singleuserconnectionparams.Code = value;
            }


        }
        public void ToXMLFile(string bstrFileName)
        {
            singleuserconnectionparams.ToXMLFile(bstrFileName);
            // Runs after the native call, so an exception from ToXMLFile skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string __xmlString;
            // Returned directly, without the Execute step the void methods use.
            __xmlString = singleuserconnectionparams.ToXMLString();
            return __xmlString;

        }
        public string GetXMLSchema()
        {
            string __xmlString;
            __xmlString = singleuserconnectionparams.GetXMLSchema();
            return __xmlString;

        }
        public void FromXMLFile(string bstrFileName)
        {
            singleuserconnectionparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            singleuserconnectionparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes any later forwarding call throw NullReferenceException
            // rather than reach a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return singleuserconnectionparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that is not a
            // SingleUserConnectionParams fails here, not at compile time.
            singleuserconnectionparams = (dynamic)newObject;
        }

    }
}

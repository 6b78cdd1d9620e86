/*
 * Adapts an SAP Business One SerialNumberDetailParams COM object to the CylaLia
 * SerialNumberDetailParams interface by forwarding each member to the wrapped object. The XML load
 * and file-save calls also pass the wrapped object and the method name to Execute, while the
 * string-returning XML calls do not.
 */
#pragma warning disable CS1591
using System;

using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SerialNumberDetailParams))]
    class SerialNumberDetailParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SerialNumberDetailParams
    {
        public SerialNumberDetailParamsSap(SAPbobsCOM.SerialNumberDetailParams __serialnumberdetailparams)
        {
            serialnumberdetailparams = __serialnumberdetailparams;
        }
        public SAPbobsCOM.SerialNumberDetailParams OriginalSapObject { get { return serialnumberdetailparams; } private set { serialnumberdetailparams = value;} }
        private SAPbobsCOM.SerialNumberDetailParams serialnumberdetailparams;
        /// <summary>
        /// Held only by this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token { get { return token;} set { token = value;} }

        /// <summary>
        /// Reads and writes go straight to the COM object, so the value is not cached here.
        /// </summary>
        public int DocEntry { get { return serialnumberdetailparams.DocEntry;} set { serialnumberdetailparams.DocEntry = value;} }


        public void ToXMLFile(string bstrFileName)
        {
            serialnumberdetailparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return serialnumberdetailparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return serialnumberdetailparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            serialnumberdetailparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            serialnumberdetailparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM reference and clears the field, so later forwarding calls have no
        /// object to reach.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return serialnumberdetailparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            serialnumberdetailparams = (dynamic)newObject;
        }
    }
}

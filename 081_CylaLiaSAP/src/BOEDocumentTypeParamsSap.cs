/*
 * Wraps an SAP Business One COM BOEDocumentTypeParams object, forwarding its DocEntry and DocType
 * properties and its XML import and export methods straight to the wrapped instance. After each
 * call that writes a file or loads XML, it passes the wrapped object and the method name to the
 * inherited Execute. The read-only calls, ToXMLString and GetXMLSchema, skip Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using NLog;
using PostSharp.Extensibility;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEDocumentTypeParams))]
    class BOEDocumentTypeParamsSap : BaseCOMBridge,BOEDocumentTypeParams
    {
        private SAPbobsCOM.BOEDocumentTypeParams boedocumenttypeparams;
        public SAPbobsCOM.BOEDocumentTypeParams OriginalSapObject { get => boedocumenttypeparams; private set => boedocumenttypeparams = value; }
        public BOEDocumentTypeParamsSap(SAPbobsCOM.BOEDocumentTypeParams __boedocumenttypeparams)
        {
            boedocumenttypeparams = __boedocumenttypeparams;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;

        public string Token { get => token; set => token = value; }

        public int DocEntry { get => boedocumenttypeparams.DocEntry; set => boedocumenttypeparams.DocEntry = value; }
        /// <summary>
        /// The wrapper offers no setter, so DocType can only be read.
        /// </summary>
        public string DocType { get => boedocumenttypeparams.DocType; }

        public void ToXMLFile(string bstrFileName)
        {
            boedocumenttypeparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string  tmp0 = boedocumenttypeparams.ToXMLString();
            return tmp0;
        }
        public string GetXMLSchema()
        {
            string  tmp0 = boedocumenttypeparams.GetXMLSchema();
            return tmp0;
        }
        public void FromXMLFile(string bstrFileName)
        {
            boedocumenttypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            boedocumenttypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM object and clears the field. After this, any member that reads the
        /// field throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object tmp0 = boedocumenttypeparams;
            return tmp0;
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other type. A null argument passes and
        /// leaves the wrapper empty.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            boedocumenttypeparams = (SAPbobsCOM.BOEDocumentTypeParams)newObject;
        }
    }
}

/*
 * Adapts a SAPbobsCOM TerminationReasonParams COM object to the CylaLia DI interface of the same
 * name. Every member except Token reads or writes straight through to the wrapped object. The
 * constructor receives that object, and DisposeImp hands it to Memory.ReleaseCOMObject and then
 * clears it. The XML load and save methods call the COM method first, then pass the wrapped object
 * and the method's name to the inherited Execute.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using Wrapper;
    [Wraps(WrapperType = typeof(SAPbobsCOM.TerminationReasonParams))]
    class TerminationReasonParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TerminationReasonParams
    {
        private SAPbobsCOM.TerminationReasonParams terminationreasonparams;

        public SAPbobsCOM.TerminationReasonParams OriginalSapObject
        {
            get { return terminationreasonparams; }
            private set { terminationreasonparams = value; }
        }

        public TerminationReasonParamsSap(SAPbobsCOM.TerminationReasonParams __terminationreasonparams)
        {
            // Null is not checked, so a null object makes each pass-through member throw on first
            // use.
            terminationreasonparams = __terminationreasonparams;
        }

        public override void DisposeImp()
        {
            SAPbobsCOM.TerminationReasonParams __terminationreasonparams = OriginalSapObject;
            Memory.ReleaseCOMObject(__terminationreasonparams);
            // Once the field is cleared, any member used after disposal throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return terminationreasonparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds at run time, so an object of another type throws here rather
            // than failing to compile.
            terminationreasonparams = (dynamic)newObject;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never written to the COM object.
        /// </summary>
        string token;

        public int ReasonID
        {
            get => terminationreasonparams.ReasonID;
            set => terminationreasonparams.ReasonID = value;
        }

        public string Name => terminationreasonparams.Name;

        public string Description => terminationreasonparams.Description;

        public void ToXMLFile(string bstrFileName)
        {
            terminationreasonparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike the XML file and string methods, this and GetXMLSchema return the COM result
            // directly without calling Execute.
            return terminationreasonparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return terminationreasonparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            terminationreasonparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            terminationreasonparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

    }
}

/*
 * Wraps a SAPbobsCOM.TerminationReason COM object behind the
 * CylaLia.BaseLayer.DI.TerminationReason interface, forwarding ReasonID, Name, Description and the
 * XML import and export calls to it. The three calls that write a file or load XML then pass the
 * object and operation name to the base Execute. DisposeImp releases the COM object, after which
 * the wrapper must not be used.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TerminationReason))]
    [Log]
    internal class TerminationReasonSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TerminationReason
    {


        /// <summary>
        /// Every member reads or writes through this field; it is set by the constructor or
        /// SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.TerminationReason terminationreason;

        public SAPbobsCOM.TerminationReason OriginalSapObject { get => terminationreason; private set => terminationreason = value; }

        public TerminationReasonSap(SAPbobsCOM.TerminationReason __terminationreason)
        {
            terminationreason = __terminationreason;
        }
        /// <summary>
        /// Kept only in the wrapper; the COM object never sees it.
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
        public int ReasonID { get { return terminationreason.ReasonID; } }
        public string Name { get { return terminationreason.Name; } set { terminationreason.Name = value; } }
        public string Description { get { return terminationreason.Description; } set { terminationreason.Description = value; } }
        public void ToXMLFile(string bstrFileName)
        {

            terminationreason.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so a thrown COM error skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {

            string R = terminationreason.ToXMLString();

            return R;
        }
        public string GetXMLSchema()
        {

            string R = terminationreason.GetXMLSchema();

            return R;
        }
        public void FromXMLFile(string bstrFileName)
        {
            terminationreason.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            terminationreason.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared so later member calls throw NullReferenceException instead of touching a
            // released COM object.
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {

            return terminationreason;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion checks the type only at run time, so an object of the wrong
            // type throws here.
            terminationreason = (dynamic)newObject;
        }
    }
}

/*
 * Wraps a SAPbobsCOM POSDailySummaryParams COM object behind the POSDailySummaryParams interface,
 * forwarding AbsEntry and the XML import and export calls to it. After forwarding, the file and
 * string loading and file writing calls pass the wrapped object and method name to Execute.
 * DisposeImp clears the field that every forwarding member reads.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
   
    [Wraps(WrapperType =typeof(SAPbobsCOM.POSDailySummaryParams))]
    internal class POSDailySummaryParamsSap : BaseCOMBridge, POSDailySummaryParams, CylaLia.BaseLayer.IBaseSap

    {
        private SAPbobsCOM.POSDailySummaryParams posdailysummaryparams;

        public SAPbobsCOM.POSDailySummaryParams OriginalSapObject { get => posdailysummaryparams; private set => posdailysummaryparams=value; }

        public POSDailySummaryParamsSap(SAPbobsCOM.POSDailySummaryParams __posdailysummaryparams)

        {
            posdailysummaryparams = __posdailysummaryparams;
        }

        /// <summary>
        /// Token is held only by this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }
        public int AbsEntry { get => posdailysummaryparams.AbsEntry; set => posdailysummaryparams.AbsEntry = value; }

        public void ToXMLFile(string bstrFileName)
        {
            posdailysummaryparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if that call throws.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return posdailysummaryparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return posdailysummaryparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            posdailysummaryparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }


        public void FromXMLString(string bstrXML)
        {
            posdailysummaryparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any forwarding member throws NullReferenceException until
            // SetOriginalSapObject supplies another object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return posdailysummaryparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an incompatible object fails
            // here rather than at compile time.
            posdailysummaryparams = (dynamic)newObject;
        }
    }
}

/*
 * Wraps a SAPbobsCOM RclRecurringExecutionParams COM object behind the BaseLayer.DI interface,
 * forwarding each call to the wrapped object held in one private field. OnError is mapped between
 * the two enum types on every read and write, and the XML import and export calls pass straight
 * through. Disposal releases the COM object and clears the field, so the wrapper cannot be used
 * afterwards.
 */
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RclRecurringExecutionParams))]
    internal class RclRecurringExecutionParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.RclRecurringExecutionParams
    {
        public SAPbobsCOM.RclRecurringExecutionParams OriginalSapObject
        {
            get => rclrecurringexecutionparams; private set => rclrecurringexecutionparams = value;
        }

        private SAPbobsCOM.RclRecurringExecutionParams rclrecurringexecutionparams;
        public RclRecurringExecutionParamsSap(SAPbobsCOM.RclRecurringExecutionParams __rclrecurringexecutionparams)
        {
            this.rclrecurringexecutionparams = __rclrecurringexecutionparams;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object, so setting it
        /// leaves the SAP object unchanged.
        /// </summary>
        private string token;
        public string Token
        {
            get => token; set => token = value;
        }
        public BaseLayer.DI.RclRecurringExecutionHandlingEnum OnError
        {
            // Both directions go through ConvertEnum, so reads and writes reach the COM object's
            // OnError without being cached here.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.RclRecurringExecutionHandlingEnum>(rclrecurringexecutionparams.OnError); set => rclrecurringexecutionparams.OnError = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RclRecurringExecutionHandlingEnum>(value);
        }
        public void ToXMLFile(string bstrFileName)
        {
            rclrecurringexecutionparams.ToXMLFile(bstrFileName);
            // After the COM call, the base Execute is given the wrapped object and the method
            // name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var ret = rclrecurringexecutionparams.ToXMLString();

            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = rclrecurringexecutionparams.GetXMLSchema();

            return ret;
        }

        public void FromXMLFile(string bstrFileName)
        {
            rclrecurringexecutionparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            rclrecurringexecutionparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releasing the COM object and then nulling the field means any later member call
            // finds null rather than a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return rclrecurringexecutionparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an
            // RclRecurringExecutionParams.
            rclrecurringexecutionparams = (SAPbobsCOM.RclRecurringExecutionParams)newObject;
        }
    }
}

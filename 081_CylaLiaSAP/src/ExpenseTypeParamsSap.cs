/*
 * Wraps an SAPbobsCOM.ExpenseTypeParams COM object behind the ExpenseTypeParams interface,
 * forwarding ExpenseType and the XML import and export calls to it. The held object comes from the
 * constructor or SetOriginalSapObject, and DisposeImp releases and clears it, so no member may be
 * used afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExpenseTypeParams))]
    class ExpenseTypeParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ExpenseTypeParams
    {
        private SAPbobsCOM.ExpenseTypeParams expensetypeparams = null;
        public SAPbobsCOM.ExpenseTypeParams OriginalSapObject { get => expensetypeparams; private set => expensetypeparams = value; }
        public ExpenseTypeParamsSap(SAPbobsCOM.ExpenseTypeParams __expensetypeparams) {expensetypeparams=__expensetypeparams;}
        private string token ;
        public string Token { get => token; set => token = value; }
        public string ExpenseType { get => expensetypeparams.ExpenseType; set => expensetypeparams.ExpenseType = value; }
        public void ToXMLFile(string bstrFileName)
        {
            expensetypeparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if that call throws;
            // ToXMLString and GetXMLSchema never reach it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return expensetypeparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return expensetypeparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            expensetypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            expensetypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Released before the field is cleared, since the release needs the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return (object)expensetypeparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an
            // SAPbobsCOM.ExpenseTypeParams; null passes through.
            expensetypeparams = (SAPbobsCOM.ExpenseTypeParams)newObject;
        }
    }
}

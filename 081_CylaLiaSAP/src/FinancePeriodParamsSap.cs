/*
 * Wraps a SAPbobsCOM.FinancePeriodParams COM object behind the FinancePeriodParams interface and
 * forwards its properties and XML methods to it. The wrapped object is held in one field, which
 * the constructor sets, SetOriginalSapObject can replace, and DisposeImp releases and clears.
 * Token lives only in this wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FinancePeriodParams))]
    [Log]
    internal class FinancePeriodParamsSap : BaseCOMBridge, FinancePeriodParams
    {
        /// <summary>
        /// After DisposeImp nulls this, any forwarding member throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.FinancePeriodParams financeperiodparams;

        private string mod;

        public SAPbobsCOM.FinancePeriodParams OriginalSapObject
        {
            get => financeperiodparams;
            private set => financeperiodparams = value;
        }

        public FinancePeriodParamsSap(SAPbobsCOM.FinancePeriodParams __financeperiodparams)
        {
            financeperiodparams = __financeperiodparams;
        }

        /// <summary>
        /// Not passed to the SAP object; the value stays in this wrapper.
        /// </summary>
        public string Token
        {
            get => mod;
            set => mod = value;
        }


        public int AbsoluteEntry
        {
            get => financeperiodparams.AbsoluteEntry;
            set =>  financeperiodparams.AbsoluteEntry = value;
        }

        public string PeriodIndicator
        {
            get => financeperiodparams.PeriodIndicator;
            set => financeperiodparams.PeriodIndicator = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            // Execute runs after the forwarded call, with the wrapped object and the method name;
            // ToXMLString and GetXMLSchema skip it.
            financeperiodparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return financeperiodparams.ToXMLString();
        }

        public string GetXMLSchema() { return financeperiodparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName) { financeperiodparams.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }

        public void FromXMLString(string bstrXML) { financeperiodparams.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }


        public override void DisposeImp()
        {
            // The release must come before nulling, since the reference is needed to release it.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return financeperiodparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, but null passes.
            financeperiodparams = (SAPbobsCOM.FinancePeriodParams)newObject;
        }
    }

}

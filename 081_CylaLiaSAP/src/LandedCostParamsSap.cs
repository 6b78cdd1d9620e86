/*
 * Adapts a SAPbobsCOM.LandedCostParams COM object to the LandedCostParams interface by forwarding
 * property and XML calls to it. The base bridge can fetch, replace or release that object through
 * the overrides at the end.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LandedCostParams))]
    internal class LandedCostParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, LandedCostParams
    {
        private SAPbobsCOM.LandedCostParams landedcostparams;
        public SAPbobsCOM.LandedCostParams OriginalSapObject { get => landedcostparams; private set => landedcostparams = value; }

        public LandedCostParamsSap(SAPbobsCOM.LandedCostParams __landedcostparams) { this.landedcostparams = __landedcostparams; }

        /// <summary>
        /// Held only in this wrapper; unlike LandedCostNumber, it is never read from or written to
        /// the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        public int LandedCostNumber { get => landedcostparams.LandedCostNumber; set => landedcostparams.LandedCostNumber = value; }
        /// <summary>
        /// The file methods and FromXMLString pass their own name to Execute after the COM call
        /// returns; ToXMLString and GetXMLSchema do not.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { landedcostparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        public string ToXMLString() { return landedcostparams.ToXMLString(); }
        public string GetXMLSchema() { return landedcostparams.GetXMLSchema(); }
        public void FromXMLFile(string bstrFileName) { landedcostparams.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }
        public void FromXMLString(string bstrXML) { landedcostparams.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }
        public override void DisposeImp() { Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() { return landedcostparams; }
        /// <summary>
        /// The dynamic conversion checks the type only at run time, so an incompatible object fails
        /// here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { landedcostparams = (dynamic)newObject; }
    }
}

/*
 * Wraps an SAP Business One WTDValueRange COM object behind the base-layer interface, forwarding
 * each property and XML method to the wrapped instance. The XML file load, file save and string
 * load calls also pass the wrapped object and the method name to the inherited Execute. Disposal
 * releases the COM object, and the Get/SetOriginalSapObject overrides let the base bridge read or
 * swap the instance.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(WTDValueRange))]
    class WTDValueRangeSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WTDValueRange
    {
        public WTDValueRange OriginalSapObject
        {
            get => wtdvaluerange; [Log("detailed")] private set => wtdvaluerange = value;
        }
        WTDValueRange wtdvaluerange;
        /// <summary>
        /// The token lives only in this wrapper and is never written to the SAP object.
        /// </summary>
        private string token;

        [Log("detailed")]
        public WTDValueRangeSap(WTDValueRange __wtdvaluerange)
        {

            wtdvaluerange = __wtdvaluerange;
        }

        public string Token { get => token; [Log("detailed")] set => token = value; }

        /// <summary>
        /// LineNumber and SeqNum are read-only here and come straight from the wrapped object on
        /// each read.
        /// </summary>
        public int LineNumber => wtdvaluerange.LineNumber;

        public int SeqNum => wtdvaluerange.SeqNum;

        public System.DateTime Effectivefrom { get => wtdvaluerange.Effectivefrom; [Log("detailed")] set => wtdvaluerange.Effectivefrom = value; }

        public double ValueFrom { get => wtdvaluerange.ValueFrom; [Log("detailed")] set => wtdvaluerange.ValueFrom = value; }

        public double Rate { get => wtdvaluerange.Rate; [Log("detailed")] set => wtdvaluerange.Rate = value; }

        [Log("detailed")]
        public void ToXMLFile(string bstrFileName)
        {
            wtdvaluerange.ToXMLFile(bstrFileName);
            // Execute runs after the SAP call with the same object and this method's name;
            // ToXMLString and GetXMLSchema do not call it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log("detailed")]
        public string ToXMLString()
        {
            return wtdvaluerange.ToXMLString();
        }

        [Log("detailed")]
        public string GetXMLSchema()
        {
            return wtdvaluerange.GetXMLSchema();
        }

        [Log("detailed")]
        public void FromXMLFile(string bstrFileName)
        {
            wtdvaluerange.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        [Log("detailed")]
        public void FromXMLString(string bstrXML)
        {
            wtdvaluerange.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log("detailed")]
        public override void DisposeImp()
        {
            // After release the field is null, so every forwarding member would dereference null
            // and the wrapper must not be used again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return wtdvaluerange;
        }

        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at runtime, so an object that cannot convert to
            // WTDValueRange throws here rather than failing at compile time.
            wtdvaluerange = (dynamic)newObject;
        }
    }
}

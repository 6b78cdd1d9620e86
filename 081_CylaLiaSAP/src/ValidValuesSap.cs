/*
 * Adapts an SAPbobsCOM.ValidValues COM object to the ValidValues interface by passing Count
 * through and wrapping each item Item returns. Each wrapped item is recorded in disposables, and
 * DisposeImp releases the wrapped COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ValidValues))]
    class ValidValuesSap : BaseCOMBridge, ValidValues
    {
        private SAPbobsCOM.ValidValues validvalues;
        public SAPbobsCOM.ValidValues OriginalSapObject { get => validvalues; private set => validvalues = value; }

        public ValidValuesSap(SAPbobsCOM.ValidValues __validvalues)
        {
            OriginalSapObject = __validvalues;
        }
        private string sms;

        public string Token { get => sms; set => sms = value; }

        public int Count => OriginalSapObject.Count;

        public ValidValue Item(object Index)
        {
            var guid = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ValidValue>(OriginalSapObject.Item(Index), this);
            // The descriptor keeps a lambda that calls Item again with the same Index, so the
            // underlying COM value can be fetched again later.
            disposables.Add(new DisposeDecriptor{BaseObject = guid, GetOriginSAPValueMethod = () => { return OriginalSapObject.Item(Index); }, NameMethod= "Item" });
            Execute(OriginalSapObject, "Item");
            return guid;
        }
        public override void DisposeImp()
        {
            // After release the reference is null, so later Count or Item calls throw.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers type checking, so an object of the wrong type fails only at
            // run time.
            OriginalSapObject = (dynamic)newObject;
        }
    }

}

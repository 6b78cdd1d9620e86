/*
 * Wraps a SAPbobsCOM BPCodes collection behind the CylaLia.BaseLayer.DI.BPCodes interface and
 * forwards count, item access, add and XML calls to the held COM object. Item and Add wrap each
 * returned BPCode through Wrapper.GetWrapper with this object as parent, record a descriptor that
 * can fetch the value again, and then call Execute with the method name. SetOriginalSapObject
 * swaps the held object, and DisposeImp releases it and clears the field.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPCodes))]
    class BPCodesSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BPCodes
    {
        private SAPbobsCOM.BPCodes bpcodes;
        public SAPbobsCOM.BPCodes OriginalSapObject { get {
                return bpcodes;
            }
            private set {
                bpcodes = value; 
            } }

        public BPCodesSap(SAPbobsCOM.BPCodes __bpcodes)
        {
            bpcodes = __bpcodes;
        }
        private String token;
        public String Token
        { 
            get{
                return token;
            }
            set{
                token=value;
            } 
        }

        public int Count
        {
            get
            {
                return bpcodes.Count;
            }
            
        }

        public BaseLayer.DI.BPCode Item(object vtIndex)
        {
            var p = (object)vtIndex;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPCode>(bpcodes.Item(p),this);
            // The descriptor stores a lambda instead of the COM value, so the item is fetched
            // again by the same index from whatever bpcodes holds when the lambda runs.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
                { 
                    BaseObject=result,
                    GetOriginSAPValueMethod=()=>{return bpcodes.Item(p);},
                    NameMethod="Item"
                });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public BaseLayer.DI.BPCode Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPCode>(bpcodes.Add(),this);
            // Unlike in Item, this lambda calls Add again each time it runs instead of reading an
            // existing line.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return bpcodes.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            bpcodes.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return SAP's string directly without calling Execute,
            // unlike ToXMLFile.
            var result = bpcodes.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = bpcodes.GetXMLSchema();
            return result;
        }
        public override void DisposeImp()
        {
            // After the field is cleared, Count and the other forwarding members throw
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            bpcodes = null;
        }
        public override object GetOriginalSapObject()
        {
            var result = bpcodes;
            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not a BPCodes, and null
            // is accepted.
            bpcodes = (SAPbobsCOM.BPCodes)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper throws, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Wraps an SAP Business One inventory counting parameters collection in the library's own
 * collection interface. Count and the XML export methods pass straight through to the COM
 * collection. Item and Add wrap the element the COM collection returns, using this wrapper as the
 * parent. They record that element in the base class's disposables along with a callback that can
 * fetch the raw element again, then call Execute with the method name. DisposeImp releases the COM
 * reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingParamsCollection))]
    partial class InventoryCountingParamsCollectionSap : BaseCOMBridge, InventoryCountingParamsCollection
    {
        /// <summary>
        /// Every member forwards to this raw COM collection. The constructor sets it,
        /// SetOriginalSapObject replaces it and DisposeImp clears it.
        /// </summary>
        SAPbobsCOM.InventoryCountingParamsCollection inventorycountingparamscollection;
        public SAPbobsCOM.InventoryCountingParamsCollection OriginalSapObject
        {
            get { return inventorycountingparamscollection; }
            private set { inventorycountingparamscollection = value; }
        }
        public InventoryCountingParamsCollectionSap(SAPbobsCOM.InventoryCountingParamsCollection __inventorycountingparamscollection)
        {
            inventorycountingparamscollection = __inventorycountingparamscollection;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return inventorycountingparamscollection.Count; }
        }
        public InventoryCountingParams Item(object vtIndex)
        {
            {
                var owner = this;
                var item = owner.inventorycountingparamscollection.Item(vtIndex);
                dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingParams>(item, this);
                // The descriptor pairs the wrapper with a callback that re-reads the same vtIndex,
                // so the base class can get the raw element again later under the name "Item".
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = result,
                    GetOriginSAPValueMethod = () =>
                    {
                        return owner.inventorycountingparamscollection.Item(vtIndex);
                    },
                    NameMethod = "Item"
                });
                // Execute runs only after the wrapper has been registered in disposables.
                Execute(OriginalSapObject, "Item");
                return result;
            }
        }
        public InventoryCountingParams Add()
        {
            {
                var owner = this;
                var item = owner.inventorycountingparamscollection.Add();
                // As in Item, the new raw element is wrapped with this collection as the parent
                // argument.
                dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingParams>(item, this);
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = result,
                    GetOriginSAPValueMethod = () =>
                    {
                        return owner.inventorycountingparamscollection.Add();
                    },
                    NameMethod = "Add"
                });
                Execute(OriginalSapObject, "Add");
                return result;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            inventorycountingparamscollection.ToXMLFile(bstrFileName);
            // ToXMLFile reports to Execute, while ToXMLString and GetXMLSchema return the COM
            // result without calling it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return inventorycountingparamscollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventorycountingparamscollection.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is set to null through the private
            // setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return inventorycountingparamscollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // throws here rather than failing at compile time.
            inventorycountingparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so a foreach over this wrapper throws. Use Count and
            // Item to walk the elements instead.
            throw new System.NotSupportedException();
        }
    }
}

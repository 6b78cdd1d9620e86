/*
 * Wraps an SAP Business One DI API inventory posting params collection behind the library's own
 * InventoryPostingParamsCollection interface, forwarding each call to the held COM object. Item
 * and Add return wrappers made by Wrapper.GetWrapper and record them in the base class's
 * disposables list. Item, Add and ToXMLFile then pass the COM object and the method name to
 * Execute. DisposeImp releases the COM object and clears the reference, leaving nothing to forward
 * to.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingParamsCollection))]
    internal class InventoryPostingParamsCollectionSap : BaseCOMBridge, InventoryPostingParamsCollection
    {
        private SAPbobsCOM.InventoryPostingParamsCollection inventorypostingparamscollection;
        private string token;

        public SAPbobsCOM.InventoryPostingParamsCollection OriginalSapObject
        {
            get => inventorypostingparamscollection;
            private set => inventorypostingparamscollection = value;
        }

        public InventoryPostingParamsCollectionSap(SAPbobsCOM.InventoryPostingParamsCollection __inventorypostingparamscollection)
        {
            inventorypostingparamscollection = __inventorypostingparamscollection;
        }


        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count
        {
            get
            {
                return inventorypostingparamscollection.Count;
            }
        }

        /// <summary>
        /// vtIndex goes unchanged to the SAP Item call; the dynamic wrapper is returned as the
        /// interface type.
        /// </summary>
        public InventoryPostingParams Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingParams>(inventorypostingparamscollection.Item(vtIndex), this);
            // The descriptor holds a delegate that repeats the Item call with the same vtIndex,
            // plus the method name.
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => inventorypostingparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return wrapper;
        }

        public InventoryPostingParams Add()
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingParams>(inventorypostingparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => inventorypostingparamscollection.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingparamscollection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            // Returns the XML text straight from the wrapped object, without calling Execute.
            string result = inventorypostingparamscollection.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = inventorypostingparamscollection.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // After release the field is set to null, so later calls that touch the collection
            // throw.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.inventorypostingparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here with a binder exception.
            this.inventorypostingparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; callers iterate by index with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}

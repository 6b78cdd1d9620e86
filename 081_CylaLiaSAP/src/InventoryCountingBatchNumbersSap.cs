/*
 * Puts the SAPbobsCOM InventoryCountingBatchNumbers COM collection behind the CylaLia DI interface
 * by forwarding each call to the held COM object. Item and Add wrap the returned element with this
 * object as parent. They then record a dispose descriptor and pass the method name to Execute.
 * Remove and ToXMLFile also call Execute. DisposeImp releases the COM object, and the override
 * pair lets the base class read or replace it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(InventoryCountingBatchNumbers))]
    class InventoryCountingBatchNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingBatchNumbers
    {
        private InventoryCountingBatchNumbers inventorycountingbatchnumbers;

        public InventoryCountingBatchNumbers OriginalSapObject
        {
            get { return inventorycountingbatchnumbers; }
            private set { inventorycountingbatchnumbers = value; }
        }

        public InventoryCountingBatchNumbersSap(InventoryCountingBatchNumbers __inventorycountingbatchnumbers)
        {
            this.inventorycountingbatchnumbers = __inventorycountingbatchnumbers;
        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
           public int Count
        { get {return inventorycountingbatchnumbers.Count; } }
        public CylaLia.BaseLayer.DI.InventoryCountingBatchNumber Item(object vtIndex)
        {
            // The lambda captures vtIndex, so the descriptor can fetch the same element again by
            // the same index. The wrapper is registered in disposables before Execute runs.
            CylaLia.BaseLayer.DI.InventoryCountingBatchNumber _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingBatchNumber>(inventorycountingbatchnumbers.Item(vtIndex), this); disposables.Add(new DisposeDecriptor() { BaseObject = _result, GetOriginSAPValueMethod = () => { return inventorycountingbatchnumbers.Item(vtIndex); }, NameMethod = "Item" }); Execute(OriginalSapObject, "Item"); return _result;
        }
        public CylaLia.BaseLayer.DI.InventoryCountingBatchNumber Add()
        {
            // Follows the same order as Item: wrap, register a descriptor named "Add", then call
            // Execute.
            CylaLia.BaseLayer.DI.InventoryCountingBatchNumber _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingBatchNumber>(inventorycountingbatchnumbers.Add(), this); disposables.Add(new DisposeDecriptor() { BaseObject = _result, GetOriginSAPValueMethod = () => { return inventorycountingbatchnumbers.Add(); }, NameMethod = "Add" }); Execute(OriginalSapObject, "Add"); return _result;
        }
        public void ToXMLFile(string bstrFileName)
        {
            inventorycountingbatchnumbers.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the mutating calls and ToXMLFile, the XML string and schema getters return
            // without calling Execute.
            string _result = inventorycountingbatchnumbers.ToXMLString();
            return _result;
        }
        public string GetXMLSchema()
        {
            string _result = inventorycountingbatchnumbers.GetXMLSchema();
            return _result;
        }
        public void Remove(object vtIndex)
        {
            inventorycountingbatchnumbers.Remove(vtIndex); Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The field is set to null after the release, so OriginalSapObject and
            // GetOriginalSapObject return null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        #region overrides

        public override object GetOriginalSapObject()
        {
            return inventorycountingbatchnumbers;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an
            // InventoryCountingBatchNumbers.
            this.inventorycountingbatchnumbers = (SAPbobsCOM.InventoryCountingBatchNumbers)newObject;
        }
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Wraps a SAP Business One DI API InventoryOpeningBalanceParamsCollection COM object behind the
 * CylaLia interface and forwards each call to it. Item and Add wrap the returned element through
 * Wrapper.GetWrapper, passing this collection as the second argument. They then record a
 * descriptor in disposables holding the method name and a lambda that re-reads the element from
 * the SAP object, and finally call Execute with that name. DisposeImp releases the COM object and
 * clears the reference, while Get/SetOriginalSapObject read or replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceParamsCollection))]
    partial class InventoryOpeningBalanceParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceParamsCollection {
        private SAPbobsCOM.InventoryOpeningBalanceParamsCollection inventoryopeningbalanceparamscollection;
        /// <summary>
        /// The property and the field share one store; the setter is private, so outside code can
        /// swap the object only through SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.InventoryOpeningBalanceParamsCollection OriginalSapObject { get { return inventoryopeningbalanceparamscollection; } private set { inventoryopeningbalanceparamscollection = value; } }

        public InventoryOpeningBalanceParamsCollectionSap(SAPbobsCOM.InventoryOpeningBalanceParamsCollection  __inventoryopeningbalanceparamscollection) { inventoryopeningbalanceparamscollection = __inventoryopeningbalanceparamscollection; }
        
		private string token;
        public string Token {get { return token; }set { token = value; } }
		/// <summary>
		/// Read from the COM object on each access, so it reflects the current SAP collection with
		/// nothing cached.
		/// </summary>
		public int Count{get { return inventoryopeningbalanceparamscollection.Count; }}
        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceParams Item(object vtIndex) {
            object obj= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceParams>(inventoryopeningbalanceparamscollection.Item(vtIndex),this);
			// The lambda captures vtIndex, so it re-fetches the same element from whichever SAP
			// object the field holds when it is invoked.
			disposables.Add(new DisposeDecriptor{ BaseObject=obj, GetOriginSAPValueMethod=()=>inventoryopeningbalanceparamscollection.Item(vtIndex), NameMethod="Item"});

            Execute(OriginalSapObject, "Item");
            return (CylaLia.BaseLayer.DI.InventoryOpeningBalanceParams)obj;
        }
        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceParams Add() {
            object obj= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceParams>(inventoryopeningbalanceparamscollection.Add(),this);
			disposables.Add(new DisposeDecriptor{ BaseObject=obj, GetOriginSAPValueMethod=()=>inventoryopeningbalanceparamscollection.Add(), NameMethod="Add"});

            Execute(OriginalSapObject, "Add");
            return (CylaLia.BaseLayer.DI.InventoryOpeningBalanceParams)obj;
        }
        /// <summary>
        /// This is the only XML method that calls Execute; ToXMLString and GetXMLSchema return the
        /// SAP result directly.
        /// </summary>
        public void ToXMLFile(string bstrFileName) {
            inventoryopeningbalanceparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString() {
            string __ret = inventoryopeningbalanceparamscollection.ToXMLString();
            return  __ret;
        }
        public string GetXMLSchema() {
            string __ret = inventoryopeningbalanceparamscollection.GetXMLSchema();
            return  __ret;
        }
        public override void DisposeImp(){
            // Clearing the field after release makes later member calls fail with a
            // NullReferenceException instead of touching a released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject=null;
        }
        public override object GetOriginalSapObject(){
            return inventoryopeningbalanceparamscollection;
        }
        public override void SetOriginalSapObject(object newObject) {
            // The cast throws InvalidCastException for any other type, while a null value passes
            // through and clears the field.
            inventoryopeningbalanceparamscollection = (SAPbobsCOM.InventoryOpeningBalanceParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Adapts an SAP Business One DI API opening-balance lines collection to the CylaLia interface by
 * forwarding each call to the wrapped COM object. Item and Add wrap the returned COM line with
 * this as parent. They register it in disposables with a lambda that repeats the COM call. Then
 * they call Execute with the method name.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceLines))]
    class InventoryOpeningBalanceLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceLines
    {
        /// <summary>
        /// The wrapped COM collection. It is set by the constructor and SetOriginalSapObject, and
        /// nulled by DisposeImp.
        /// </summary>
        SAPbobsCOM.InventoryOpeningBalanceLines inventoryopeningbalancelines;

        public SAPbobsCOM.InventoryOpeningBalanceLines OriginalSapObject
        {
            get
            {
                return inventoryopeningbalancelines;
            }
            private set
            {
                inventoryopeningbalancelines = value;
            }
        }

        public InventoryOpeningBalanceLinesSap(SAPbobsCOM.InventoryOpeningBalanceLines __inventoryopeningbalancelines)
        {
            inventoryopeningbalancelines = __inventoryopeningbalancelines;
        }

        string token;
        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                return inventoryopeningbalancelines.Count;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceLine Item(object vtIndex)
        {

            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceLine>(inventoryopeningbalancelines.Item(vtIndex), this);
            // The lambda reads the field when invoked, not when created, so it uses whatever
            // object SetOriginalSapObject last stored. It reuses the same captured vtIndex.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => inventoryopeningbalancelines.Item(vtIndex), NameMethod = "Item" });
            // Execute runs only after the wrapped line is registered, and receives the raw COM
            // collection plus the method name.
            Execute(this.OriginalSapObject, "Item");
            return result;
        }

        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceLine Add()
        {

            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceLine>(inventoryopeningbalancelines.Add(), this);
            // As in Item, the descriptor's lambda calls Add on the collection again whenever it is
            // invoked.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => inventoryopeningbalancelines.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalancelines.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return directly without calling Execute.
            return inventoryopeningbalancelines.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventoryopeningbalancelines.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, members that use the field, such as Count, throw NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalancelines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at runtime. An object of another COM type fails
            // when assigned.
            inventoryopeningbalancelines = (dynamic)newObject;
        }


        /// <summary>
        /// Enumeration is unsupported. Iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

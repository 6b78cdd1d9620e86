/*
 * Adapts an SAP Business One DI API collection of inventory posting line units of measure to the
 * CylaLia.BaseLayer.DI interface, forwarding each call to the held COM object. Item and Add wrap
 * the returned element through Wrapper.GetWrapper with this collection as parent, record a
 * descriptor in disposables, and then call Execute. DisposeImp releases the COM collection and
 * clears the reference, so any later member call dereferences null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using InventoryPostingLineUoMs = SAPbobsCOM.InventoryPostingLineUoMs;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(InventoryPostingLineUoMs))]
    internal class InventoryPostingLineUoMsSap:CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.InventoryPostingLineUoMs,IDisposable, IBaseSap
    {
        /// <summary>
        /// The wrapped COM collection that every member forwards to; it is set by the constructor
        /// or SetOriginalSapObject and cleared by DisposeImp.
        /// </summary>
        InventoryPostingLineUoMs inventorypostinglineuoms;
        private string token;

        public InventoryPostingLineUoMs OriginalSapObject
        {
            get
            {
                return inventorypostinglineuoms;
            }
            private set
            {
                inventorypostinglineuoms = value;
            }
        }

        public InventoryPostingLineUoMsSap(InventoryPostingLineUoMs __inventorypostinglineuoms)
        {
            inventorypostinglineuoms = __inventorypostinglineuoms; 				 
        }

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

        /// <summary>
        /// Each read goes to the COM object, so the count reflects lines added through Add right
        /// away.
        /// </summary>
        public int Count
        {
            get
            {
                return inventorypostinglineuoms.Count;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryPostingLineUoM Item(object vtIndex)
        {
            var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLineUoM>(inventorypostinglineuoms.Item(vtIndex), this);
            // The descriptor's lambda calls Item again with the same vtIndex, so it returns a
            // fresh COM reference to that element rather than the one wrapped above.
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => { return inventorypostinglineuoms.Item(vtIndex); },NameMethod="Item" });
			
            Execute(OriginalSapObject,"Item");
            
            return (CylaLia.BaseLayer.DI.InventoryPostingLineUoM)retVal;
        }

        public CylaLia.BaseLayer.DI.InventoryPostingLineUoM Add()
        {
            // The new line is created by the COM call, and the wrapper only adapts the object it
            // returns.
            var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLineUoM>(inventorypostinglineuoms.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => {return inventorypostinglineuoms.Add();},NameMethod="Add" });
			
            Execute(OriginalSapObject,"Add");
            
            return (CylaLia.BaseLayer.DI.InventoryPostingLineUoM)retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventorypostinglineuoms.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject,"ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema return the COM result without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            string retVal = inventorypostinglineuoms.ToXMLString();
            

            return retVal;
        }

        public string GetXMLSchema()
        {
            string retVal = inventorypostinglineuoms.GetXMLSchema();
            

            return retVal;
        }
        public override void DisposeImp()
        {
            try
            {
                // If the release throws, the rethrow skips the next line and the field keeps its
                // reference.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            object retVal = inventorypostinglineuoms;
            return retVal;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not an SDK
            // InventoryPostingLineUoMs.
            inventorypostinglineuoms = (InventoryPostingLineUoMs)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}

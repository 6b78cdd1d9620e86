/*
 * Exposes an SAP Business One DI collection of opening-balance CCD-number entries through the
 * DI.InventoryOpeningBalanceCCDNumbers interface by forwarding calls to the wrapped COM object.
 * Item and Add wrap the returned COM element with this object as parent, record a descriptor for
 * later disposal, then report the call through Execute. The XML members pass straight through, and
 * DisposeImp releases the COM reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceCCDNumbers))]
    class InventoryOpeningBalanceCCDNumbersSap : BaseCOMBridge, DI.InventoryOpeningBalanceCCDNumbers
    {
        /// <summary>
        /// Wrapped COM collection; it is null after DisposeImp, so any later call through this
        /// wrapper fails.
        /// </summary>
        SAPbobsCOM.InventoryOpeningBalanceCCDNumbers inventoryopeningbalanceccdnumbers;

        public SAPbobsCOM.InventoryOpeningBalanceCCDNumbers OriginalSapObject
        {
            get {
                return inventoryopeningbalanceccdnumbers;
            }

            private set {
                inventoryopeningbalanceccdnumbers = (value);
            }
        }

        public InventoryOpeningBalanceCCDNumbersSap(SAPbobsCOM.InventoryOpeningBalanceCCDNumbers __inventoryopeningbalanceccdnumbers)
        {
            inventoryopeningbalanceccdnumbers = (__inventoryopeningbalanceccdnumbers);
        }

        /// <summary>
        /// Kept only on the wrapper and never passed to the COM object.
        /// </summary>
        string token;

        public String Token
        {
            get {
                return token;
            }

            set {
                token = value;
            }
        }

        /// <summary>
        /// Read live from the COM collection on every access, so it reflects entries added through
        /// Add.
        /// </summary>
        public int Count
        {
            get
            {
                return inventoryopeningbalanceccdnumbers.Count;
            }
        }

        public DI.InventoryOpeningBalanceCCDNumber Item(object vtIndex)
        {
            // Each call creates a new wrapper and adds one more entry to disposables, so repeated
            // lookups of the same index add up.
            Object tmpValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceCCDNumber>(inventoryopeningbalanceccdnumbers.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = tmpValue
            , GetOriginSAPValueMethod= () => inventoryopeningbalanceccdnumbers.Item(vtIndex), NameMethod="Item" });
            Execute(OriginalSapObject, "Item");
            return (DI.InventoryOpeningBalanceCCDNumber) (tmpValue);

        }
        
        public DI.InventoryOpeningBalanceCCDNumber Add()
        {
            // The new COM element is wrapped and tracked the same way as in Item.
            Object tmpValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceCCDNumber>(inventoryopeningbalanceccdnumbers.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = tmpValue
            , GetOriginSAPValueMethod=()=> inventoryopeningbalanceccdnumbers.Add()
            , NameMethod="Add" });
            Execute(OriginalSapObject, "Add");
            return (DI.InventoryOpeningBalanceCCDNumber) (tmpValue);

        }

        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalanceccdnumbers.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            var retValue = inventoryopeningbalanceccdnumbers.ToXMLString();

            return retValue;

        }

        public string GetXMLSchema()
        {
            var retValue = inventoryopeningbalanceccdnumbers.GetXMLSchema();

            return retValue;

        }

        public override void DisposeImp()
        {
            // The COM reference is released first, then cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalanceccdnumbers;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A cast failure throws InvalidCastException if the object is not this COM type.
            inventoryopeningbalanceccdnumbers = ((SAPbobsCOM.InventoryOpeningBalanceCCDNumbers)newObject);
        }


        /// <summary>
        /// foreach over this collection throws, so callers loop over Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

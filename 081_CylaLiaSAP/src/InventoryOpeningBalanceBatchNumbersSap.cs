/*
 * Wraps an SAP DI API collection of inventory opening balance batch numbers behind the
 * BaseLayer.DI interface. Item and Add get a child COM object, wrap it through Wrapper.GetWrapper
 * with this object as parent, and record it in the inherited disposables list before calling
 * Execute. XML schema and string export pass straight through. DisposeImp releases the COM object,
 * and the base bridge reads or swaps it through GetOriginalSapObject and SetOriginalSapObject.
 */
namespace CylaLia.SAP
{
    using System;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceBatchNumbers))]
    internal class InventoryOpeningBalanceBatchNumbersSap : BaseCom.BaseCOMBridge, BaseLayer.DI.InventoryOpeningBalanceBatchNumbers
    {
        /// <summary>
        /// Every member reads this field, so once DisposeImp sets it to null, any later call throws
        /// a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.InventoryOpeningBalanceBatchNumbers inventoryopeningbalancebatchnumbers;
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.InventoryOpeningBalanceBatchNumbers OriginalSapObject
        {
            get
            {
                return this.inventoryopeningbalancebatchnumbers;
            }
            private set
            {
                this.inventoryopeningbalancebatchnumbers = value;
            }
        }
        public InventoryOpeningBalanceBatchNumbersSap(SAPbobsCOM.InventoryOpeningBalanceBatchNumbers __inventoryopeningbalancebatchnumbers)
        {
            this.inventoryopeningbalancebatchnumbers = __inventoryopeningbalancebatchnumbers;
        }
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public int Count
        {
            get
            {
                return this.inventoryopeningbalancebatchnumbers.Count;
            }
        }
        public BaseLayer.DI.InventoryOpeningBalanceBatchNumber Item(object vtIndex)
        {
            // The wrapper is typed dynamic, so its conversion to the interface return type happens
            // at run time.
            dynamic @this = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceBatchNumber>(this.inventoryopeningbalancebatchnumbers.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a delegate that gets the child again using the
            // same captured vtIndex, tagged with the method name.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = @this,
                GetOriginSAPValueMethod = () => this.inventoryopeningbalancebatchnumbers.Item(vtIndex),
                NameMethod = "Item"
            });
            this.Execute(this.OriginalSapObject, "Item");
            return @this;
        }
        public BaseLayer.DI.InventoryOpeningBalanceBatchNumber Add()
        {
            // Each call to the SAP Add appends a new batch number line to the collection.
            dynamic @this = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceBatchNumber>(this.inventoryopeningbalancebatchnumbers.Add(), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = @this,
                GetOriginSAPValueMethod = () => this.inventoryopeningbalancebatchnumbers.Add(),
                NameMethod = "Add"
            });
            this.Execute(this.OriginalSapObject, "Add");
            return @this;
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.inventoryopeningbalancebatchnumbers.ToXMLFile(bstrFileName);
            // Runs only if the file write did not throw.
            this.Execute(this.OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {
            return this.inventoryopeningbalancebatchnumbers.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.inventoryopeningbalancebatchnumbers.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared, while it is still
            // reachable.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.inventoryopeningbalancebatchnumbers;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws an InvalidCastException for any object that is not this SAP
            // collection type.
            this.inventoryopeningbalancebatchnumbers = ((SAPbobsCOM.InventoryOpeningBalanceBatchNumbers)(newObject));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Exposes a SAP Business One DI API ResourceWarehouses COM collection through the base-layer
 * interface by forwarding each call to the held COM object. Item and Add fetch a COM element and
 * wrap it through the wrapper factory, with this bridge as its parent. They then record a dispose
 * descriptor holding a lambda that reaches the collection again, and pass their method name to
 * Execute. DisposeImp releases the COM collection, and Get/SetOriginalSapObject let the base
 * bridge read or replace it.
 */
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
 
namespace CylaLia.SAP
{
    using BaseLayer = CylaLia.BaseLayer.DI;

    [Wraps(WrapperType = typeof(ResourceWarehouses))]
    class ResourceWarehousesSap : BaseCOMBridge, BaseLayer.ResourceWarehouses, IBaseSap
    {
        #region Properties
        /// <summary>
        /// The COM collection that every member delegates to; it is null after DisposeImp runs.
        /// </summary>
        ResourceWarehouses resourcewarehouses;
        public ResourceWarehouses OriginalSapObject { get => resourcewarehouses; private set => resourcewarehouses = value; }

        #endregion
 
        #region Constructors
 
        public ResourceWarehousesSap(ResourceWarehouses __resourcewarehouses) : base()
        {
            resourcewarehouses = __resourcewarehouses;
        }

         #endregion
        #region Public Methods and Functions
        string token;
        public int Count
        {
            get { return resourcewarehouses.Count; }
                 
        }
 
        public BaseLayer.ResourceWarehouse Item(object vtIndex)
        { 
            var soResourceWarehouse = resourcewarehouses.Item(vtIndex);
            var oResourceWarehouse = Wrapper.Wrapper.GetWrapper<ResourceWarehouse>(soResourceWarehouse, this);
            // The lambda reads the field when it is invoked, so after SetOriginalSapObject it
            // calls Item with the same index on the replacement collection.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = oResourceWarehouse,
                GetOriginSAPValueMethod = () => { return resourcewarehouses.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");           
            return oResourceWarehouse;
             
        }

        public string Token
        {
            get => token;

            set => token = value;

                 
        }

        public BaseLayer.ResourceWarehouse Add()
        {
            var soResourceWarehouse = resourcewarehouses.Add();
            var oResourceWarehouse = Wrapper.Wrapper.GetWrapper<ResourceWarehouse>(soResourceWarehouse, this);
            // Invoking this lambda calls Add on the collection again rather than returning the
            // element created above.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = oResourceWarehouse,
                GetOriginSAPValueMethod = () => { return resourcewarehouses.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return oResourceWarehouse;
        }
 
        public void ToXMLFile(string bstrFileName)
        {
            resourcewarehouses.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
 
        public string ToXMLString()
        {
            return resourcewarehouses.ToXMLString();
                 
        }
 
        public string GetXMLSchema()
        {
            return resourcewarehouses.GetXMLSchema();
                 
        }
 
        public void Remove(object vtIndex)
        {
            resourcewarehouses.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
             
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared; members called after
            // this dereference null and throw NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return this.resourcewarehouses;

        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an argument that is not a
            // ResourceWarehouses throws during the assignment.
            this.resourcewarehouses = (dynamic)newObject;

        }
        #endregion

        /// <summary>
        /// Enumeration always throws, so iterate by index with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Wraps an SAP Business One DI API InventoryCountingLineUoMs COM collection behind the
 * CylaLia.BaseLayer.DI interface. Most members forward straight to the wrapped COM object. Item
 * and Add also wrap the returned element and register a dispose descriptor for it, then report the
 * call by name to Execute. DisposeImp releases the COM object, and SetOriginalSapObject can swap
 * it for another.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingLineUoMs))]
    class InventoryCountingLineUoMsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingLineUoMs
    {
        /// <summary>
        /// The wrapped COM collection. It is set by the constructor and SetOriginalSapObject and
        /// nulled by DisposeImp, so members that use it throw NullReferenceException after
        /// disposal.
        /// </summary>
        SAPbobsCOM.InventoryCountingLineUoMs inventorycountinglineuoms;
        
        public SAPbobsCOM.InventoryCountingLineUoMs OriginalSapObject
        {
            get { return inventorycountinglineuoms; }
            private set { inventorycountinglineuoms = value; }
        }
        public InventoryCountingLineUoMsSap(SAPbobsCOM.InventoryCountingLineUoMs __inventorycountinglineuoms)
        {
            inventorycountinglineuoms=__inventorycountinglineuoms;
        }

    
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
        public String Token
        {
            get {
                    return token;
            }
            set {
                    token = value;
            }
        }
        public int Count
        {
            get
            {
                return inventorycountinglineuoms.Count;
            }
        }
        public CylaLia.BaseLayer.DI.InventoryCountingLineUoM Item(Object vtIndex)
        {
            // The element is wrapped with this object as its parent. The descriptor's lambda reads
            // the current field, not a captured reference, so after SetOriginalSapObject the same
            // vtIndex resolves against the new collection.
            var temp=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLineUoM>(inventorycountinglineuoms.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = temp,
                GetOriginSAPValueMethod = () => { return this.inventorycountinglineuoms.Item(vtIndex); },
                NameMethod = "Item"

            });
            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
            return temp;
        }
        public CylaLia.BaseLayer.DI.InventoryCountingLineUoM Add()
        {
            // Same wrap-and-register pattern as Item, with the element produced by the COM Add
            // call.
            var temp=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLineUoM>(inventorycountinglineuoms.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = temp,
                GetOriginSAPValueMethod = () => { return this.inventorycountinglineuoms.Add(); },
                NameMethod = "Add"

            });
            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
            return temp;
        }
        public void ToXMLFile(String bstrFileName)
        {
            inventorycountinglineuoms.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Unlike ToXMLFile and Remove, this method and GetXMLSchema skip the Execute call.
        /// </summary>
        public String ToXMLString()
        {
            return inventorycountinglineuoms.ToXMLString();
        }
        public String GetXMLSchema()
        {
            return inventorycountinglineuoms.GetXMLSchema();
        }
        public void Remove(Object vtIndex)
        {
            inventorycountinglineuoms.Remove(vtIndex);
            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return inventorycountinglineuoms;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so an object of another type throws InvalidCastException.
            inventorycountinglineuoms = (SAPbobsCOM.InventoryCountingLineUoMs)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so a foreach over this wrapper throws at its first
            // step.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Wraps an SAPbobsCOM AccrualTypes COM collection behind the AccrualTypes interface, forwarding
 * each call to the held COM object. Item and Add wrap the returned COM element through
 * Wrapper.GetWrapper with this object as parent. Each then records a descriptor in disposables and
 * passes the COM object and method name to Execute. DisposeImp releases the COM object and nulls
 * the field, so later calls through this wrapper would dereference null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccrualTypes))]
    class AccrualTypesSap : BaseCom.BaseCOMBridge, AccrualTypes, IBaseSap
    {
        private SAPbobsCOM.AccrualTypes accrualtypes;
        public SAPbobsCOM.AccrualTypes OriginalSapObject
        {
            get => accrualtypes;
            private set => accrualtypes = value;
        }
        public AccrualTypesSap(SAPbobsCOM.AccrualTypes __accrualtypes)
        {
            accrualtypes = __accrualtypes;
        }

        #region UserProperties
        #endregion

        #region WrapInterface
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        #endregion
        #region ProceduresDefinition
        #endregion
        #region WrapPublic
        public int Count => accrualtypes.Count;
        public AccrualType Item(object vtIndex)
        {
            object reval = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.AccrualType>(accrualtypes.Item(vtIndex), this); 


            // The lambda captures vtIndex, so invoking it repeats accrualtypes.Item with the same
            // index to fetch that element from the COM collection again.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = reval, GetOriginSAPValueMethod = () => accrualtypes.Item(vtIndex), NameMethod = "Item" });

            Execute(OriginalSapObject, "Item");
            
            
            return (AccrualType)reval;
        }


        public AccrualType Add()
        {
            object reval = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.AccrualType>(accrualtypes.Add(), this);
            


            // Invoking this lambda repeats the Add call on the COM collection rather than
            // returning the element wrapped above.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = reval, GetOriginSAPValueMethod = () => accrualtypes.Add(), NameMethod = "Add" });

            Execute(OriginalSapObject, "Add");
            
            
            return (AccrualType)reval;
        }
        public void ToXMLFile(string bstrFileName)
        {
            accrualtypes.ToXMLFile(bstrFileName);

            Execute(OriginalSapObject, "ToXMLFile");
            
        }
        public string ToXMLString()
        {
            string reval = accrualtypes.ToXMLString();
            
            
            return reval;
        }
        public string GetXMLSchema()
        {
            string reval = accrualtypes.GetXMLSchema();
            
            
            return reval;
        }
        #endregion
        #region WrapPublicInterface
        #endregion
        public override void DisposeImp()
        {
            // Only the collection object is released here; wrappers recorded in disposables are
            // not touched by this method.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject()
        {
            return accrualtypes;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Replaces the held COM object without releasing the previous one; the cast throws
            // InvalidCastException if newObject is not an AccrualTypes.
            accrualtypes = (SAPbobsCOM.AccrualTypes)(newObject);

        }
        #region UserEvents
        #endregion

        /// <summary>
        /// Enumeration is unsupported, so a foreach over this wrapper throws; callers iterate with
        /// Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

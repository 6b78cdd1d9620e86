/*
 * Adapts a SAPbobsCOM CostCenterTypes COM collection to the BaseLayer.DI.CostCenterTypes interface
 * by forwarding each call to the held COM object. Item and Add wrap the returned element, register
 * it in the inherited disposables list with a callback that repeats the originating COM call, then
 * call Execute with the operation name. All members share the one COM reference, set by the
 * constructor or SetOriginalSapObject; DisposeImp releases and clears it, so members that touch it
 * throw NullReferenceException afterwards.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CostCenterTypes))]

    class CostCenterTypesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.CostCenterTypes
    {
        SAPbobsCOM.CostCenterTypes costcentertypes;

        #region BaseCost

        public SAPbobsCOM.CostCenterTypes OriginalSapObject
        {
            get => costcentertypes;
            private set => costcentertypes = value;
        }

        public CostCenterTypesSap(SAPbobsCOM.CostCenterTypes __costcentertypes)
        {
            costcentertypes = __costcentertypes;
        }

        #endregion BaseCost

        #region CostCenterTypes

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count => costcentertypes.Count;

        public BaseLayer.DI.CostCenterType Item(object vtIndex)
        {
            var wrapper = costcentertypes.Item(vtIndex).GetWrapper<SAPbobsCOM.CostCenterType>(this);

            // The descriptor keeps the wrapper together with a lambda that calls Item again with
            // the same captured vtIndex, re-reading that element from the collection.
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => costcentertypes.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public BaseLayer.DI.CostCenterType Add()
        {
            var wrapper = costcentertypes.Add().GetWrapper<SAPbobsCOM.CostCenterType>(this);

            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => costcentertypes.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");

            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            costcentertypes.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var wrapper = costcentertypes.ToXMLString();
            return wrapper;
        }

        public string GetXMLSchema()
        {
            var wrapper = costcentertypes.GetXMLSchema();
            return wrapper;
        }

        #endregion CostCenterTypes

        #region DiBaseSpa

        public override void DisposeImp()
        {

            // Release happens before the field is cleared through the private setter, because
            // clearing first would leave nothing to release.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return costcentertypes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a
            // CostCenterTypes fails here rather than at compile time.
            this.costcentertypes = (dynamic)newObject;
        }

        #endregion DiBaseSpa

        /// <summary>
        /// Enumeration always throws, so callers must loop with Count and Item instead of foreach.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

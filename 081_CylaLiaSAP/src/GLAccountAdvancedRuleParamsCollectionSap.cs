/*
 * Wraps a SAP Business One DI COM collection of GL account advanced rule parameters behind the
 * BaseLayer.DI interface, forwarding each call to the held COM object. Item and Add wrap the
 * returned element with this instance as owner and record it in the inherited disposables list,
 * then pass the member name to Execute. DisposeImp releases the COM collection, and
 * SetOriginalSapObject can swap in another one.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GLAccountAdvancedRuleParamsCollection))]
    class GLAccountAdvancedRuleParamsCollectionSap : BaseCOMBridge, BaseLayer.DI.GLAccountAdvancedRuleParamsCollection
    {
        /// <summary>
        /// Every member reads through this field, and DisposeImp sets it to null, so any call after
        /// disposal throws NullReferenceException.
        /// </summary>
        public SAPbobsCOM.GLAccountAdvancedRuleParamsCollection OriginalSapObject { get; private set; }
        public GLAccountAdvancedRuleParamsCollectionSap(SAPbobsCOM.GLAccountAdvancedRuleParamsCollection __glaccountadvancedruleparamscollection) : base()
        {
            OriginalSapObject = __glaccountadvancedruleparamscollection;
        }
        public string Token { get; set; }
        public Int32 Count { get { return OriginalSapObject.Count; } }

        /// <summary>
        /// The descriptor's lambda calls Item with the same vtIndex on whatever OriginalSapObject
        /// holds when it runs, so the raw element can be fetched again, for example after
        /// SetOriginalSapObject replaces the collection.
        /// </summary>
        public BaseLayer.DI.GLAccountAdvancedRuleParams Item(object vtIndex)
        {
            var owner = this;
            dynamic wrapped;
            var sapObject = owner.OriginalSapObject.Item(vtIndex);
            wrapped = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GLAccountAdvancedRuleParams>(sapObject,owner);
            owner.disposables.Add(new DisposeDecriptor() { BaseObject = wrapped, GetOriginSAPValueMethod = () => {
                    return owner.OriginalSapObject.Item(vtIndex);
                }, NameMethod = "Item" });
            Execute(owner.OriginalSapObject, "Item");
            return wrapped;
        }

        /// <summary>
        /// This follows the same wrap, register and Execute steps as Item, with the descriptor
        /// named "Add".
        /// </summary>
        public BaseLayer.DI.GLAccountAdvancedRuleParams Add()
        {
            var owner = this;
            dynamic wrapped;
            var sapObject = owner.OriginalSapObject.Add();
            wrapped = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GLAccountAdvancedRuleParams>(sapObject,owner);
            owner.disposables.Add(new DisposeDecriptor() { BaseObject = wrapped, GetOriginSAPValueMethod = () => {
                    return owner.OriginalSapObject.Add();
                }, NameMethod = "Add" });
            Execute(owner.OriginalSapObject, "Add");
            return wrapped;
        }

        public void ToXMLFile(string bstrFileName)
        {
            var owner = this;
            owner.OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(owner.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema return the COM result directly without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var owner = this;
            return owner.OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            var owner = this;
            return owner.OriginalSapObject.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            var owner = this;
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(owner.OriginalSapObject);
            owner.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var owner = this;
            return owner.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            var owner = this;
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // throws RuntimeBinderException here.
            owner.OriginalSapObject = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerating always throws, so callers must loop from Item over Count instead.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Adapts a SAPbobsCOM AttributeGroupParamsCollection to the CylaLia AttributeGroupParamsCollection
 * interface by forwarding each member to the wrapped COM object. Item and Add wrap each returned
 * element with Wrapper.GetWrapper, passing this instance as parent. Each wrapped element is also
 * recorded in the inherited disposables list, along with a lambda that repeats the SAP call and
 * the method name. Item, Add and ToXMLFile then pass the wrapped object to the inherited Execute,
 * while the XML getters return without it. DisposeImp releases the COM object and clears the
 * reference.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using SAPbobsCOM;
    using SAPbobsCOM = global::SAPbobsCOM;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AttributeGroupParamsCollection))]
    class AttributeGroupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AttributeGroupParamsCollection
    {
        /// <summary>
        /// The wrapped COM collection. Every member reads through this field, and
        /// SetOriginalSapObject can swap it for another instance.
        /// </summary>
        private SAPbobsCOM.AttributeGroupParamsCollection attributegroupparamscollection;
        private string token;
        public SAPbobsCOM.AttributeGroupParamsCollection OriginalSapObject
        {
            get { return attributegroupparamscollection; }
            private set { attributegroupparamscollection = value; }
        }
        public AttributeGroupParamsCollectionSap(SAPbobsCOM.AttributeGroupParamsCollection __attributegroupparamscollection)
        {
            attributegroupparamscollection = __attributegroupparamscollection;
        }
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        public int Count { get { return attributegroupparamscollection.Count; } }
        public CylaLia.BaseLayer.DI.AttributeGroupParams Item(object vtIndex)
        {
            object sapItem = attributegroupparamscollection.Item(vtIndex);
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(sapItem, this);
            // The lambda captures vtIndex, so invoking it later fetches the same position again.
            // For example, a descriptor from Item(2) re-reads index 2.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => attributegroupparamscollection.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject);
            return wrapper;
        }
        public CylaLia.BaseLayer.DI.AttributeGroupParams Add()
        {
            object sapItem = attributegroupparamscollection.Add();
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(sapItem, this);
            // Invoking this lambda calls Add again rather than returning the element created on
            // the line above.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => attributegroupparamscollection.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject);
            return wrapper;
        }
        public void ToXMLFile(string bstrFileName)
        {
            attributegroupparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject);
        }
        public string ToXMLString()
        {
            // Returns the COM result directly without calling Execute, unlike ToXMLFile.
            var xml = attributegroupparamscollection.ToXMLString();
            return xml;
        }
        public string GetXMLSchema()
        {
            var schema = attributegroupparamscollection.GetXMLSchema();
            return schema;
        }
        public override void DisposeImp()
        {
            // The COM object is released while the reference is still set, and only then cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = default(SAPbobsCOM.AttributeGroupParamsCollection);
        }
        public override object GetOriginalSapObject()
        {
            object sapObject = OriginalSapObject;
            return sapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is a different type, while null is
            // accepted and stored.
            OriginalSapObject = (SAPbobsCOM.AttributeGroupParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered, so a foreach over this object throws. Iterate with Count
            // and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
